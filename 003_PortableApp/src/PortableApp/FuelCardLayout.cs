/*
 * DoubleCell builds a list row of four labels laid out side by side with no spacing. The two
 * header labels are blue. FuelCardLayout is an empty content view whose constructor only sets the
 * navigation-bar attached property to false on itself.
 */
using Xamarin.Forms;

namespace PortableApp
{
    public class DoubleCell : ViewCell
    {
        public DoubleCell(string header, string information, string header2, string information2)
        {
            Label headerLabel = new Label();
            Label informationLabel = new Label();
            Label headerLabel2 = new Label();
            Label informationLabel2 = new Label();

            // header, information and information2 are property paths resolved against the cell's
            // BindingContext, so each list item supplies those texts; header2 is shown exactly as
            // passed.
            headerLabel.SetBinding(Label.TextProperty, header);
            informationLabel.SetBinding(Label.TextProperty, information);
            headerLabel2.Text = header2;
            informationLabel2.SetBinding(Label.TextProperty, information2);

            headerLabel.TextColor = Color.FromHex("#0c8cd0");
            headerLabel2.TextColor = Color.FromHex("#0c8cd0");

            StackLayout verticalStackLayout = new StackLayout();
            verticalStackLayout.Padding = new Thickness(0, 0, 0, 0);
            verticalStackLayout.Orientation = StackOrientation.Horizontal;
            verticalStackLayout.Spacing = 0;
            verticalStackLayout.Children.Add(headerLabel);
            verticalStackLayout.Children.Add(informationLabel);
            verticalStackLayout.Children.Add(headerLabel2);
            verticalStackLayout.Children.Add(informationLabel2);
            this.View = verticalStackLayout;
        }
    }
    public class FuelCardLayout : ContentView
    {
        public FuelCardLayout()
        {

            NavigationPage.SetHasNavigationBar(this, false);

        }
    }
}
