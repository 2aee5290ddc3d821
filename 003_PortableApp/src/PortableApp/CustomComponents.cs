/*
 * Defines the custom list and cell types used to show bound rows. CustomViewCell lays out a
 * headline, an active headline, text, email and phone values in a single row of seven columns.
 * ActiveTextCell places a header to the left of an information value and an active information
 * value. Each value is bound by property name to the item the cell displays. CustomListView,
 * CustomTextCell and LinkLabel have empty constructors, so they only provide distinct types with
 * their base behaviour.
 */
using DriverDS;
using PortableApp.Resources;
using Xamarin.Forms;

namespace PortableApp
{
    public class CustomListView : ListView
    {
        public CustomListView()
        {

        }
    }

    public class CustomTextCell : TextCell
    {
        public CustomTextCell()
        {

        }
    }

    /// <summary>
    /// Each binding below resolves against the cell's BindingContext, which a ListView sets to the
    /// item for that row.
    /// </summary>
    public class CustomViewCell : ViewCell
    {
        public CustomViewCell()
        {
            // Column 0 (28 wide) and column 3 (12 wide) receive no child and act as fixed gaps.
            // The other five columns use the default star width, so they share the remaining width
            // equally.
            Grid grid = new Grid
            {
                Padding = new Thickness(0, 0, 0, 0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                ColumnDefinitions =
				{
					new ColumnDefinition { Width=  new GridLength(28)  },
					new ColumnDefinition { },
                    new ColumnDefinition { },
                    new ColumnDefinition { Width=  new GridLength(12)  },
                    new ColumnDefinition { },
                    new ColumnDefinition { },
                    new ColumnDefinition { },
				}
            };

            Label headline = new Label
            {
                YAlign = TextAlignment.Center,
            };
            headline.SetBinding(Label.TextProperty, "HeadlineValue");

            LinkLabel activeHeadline = new LinkLabel
            {
                YAlign = TextAlignment.Center,
            };
            activeHeadline.SetBinding(Label.TextProperty, "ActiveHeadlineValue");

            Label text = new Label
            {
                YAlign = TextAlignment.Center,
            };
            text.SetBinding(Label.TextProperty, "TextValue");

            LinkLabel email = new LinkLabel
            {
                YAlign = TextAlignment.Center,
            };
            email.SetBinding(Label.TextProperty, "EmailValue");

            LinkLabel fon = new LinkLabel
            {
                YAlign = TextAlignment.Center,
            };
            fon.SetBinding(Label.TextProperty, "FonValue");

            // Children.Add(view, column, row) places every label in row 0. Skipping columns 0 and
            // 3 leaves them as the spacing defined above.
            grid.Children.Add(headline, 1, 0);
            grid.Children.Add(activeHeadline, 2, 0);
            grid.Children.Add(text, 4, 0);
            grid.Children.Add(email, 5, 0);
            grid.Children.Add(fon, 6, 0);

            // Only the two headline labels get the colour and the bold 14-point font. Text, email
            // and phone keep the default label styling.
            headline.TextColor = Color.FromHex("2D79BA");
            headline.Font = Font.SystemFontOfSize(14, FontAttributes.Bold);
            
            activeHeadline.TextColor = Color.FromHex("2D79BA");
            activeHeadline.Font = Font.SystemFontOfSize(14, FontAttributes.Bold);

            View = grid;
        }
    }

    public class LinkLabel : Label
    {
        public LinkLabel()
        { }
    }

    /// <summary>
    /// Binds Header, Information and ActiveInformation from the row item. Only the third value is a
    /// LinkLabel with its own text colour.
    /// </summary>
    public class ActiveTextCell : ViewCell
    {
        public ActiveTextCell()
        {
            var firstCell = new Label();
            firstCell.SetBinding(Label.TextProperty, "Header");

            var secondCell = new Label();
            secondCell.SetBinding(Label.TextProperty, "Information");

            var thirdCell = new LinkLabel();
            thirdCell.SetBinding(Label.TextProperty, "ActiveInformation");
            thirdCell.TextColor = Color.FromHex("#0c8cd0");

            // The two default star columns split the grid's width evenly between Information and
            // ActiveInformation.
            var secondGrid = new Grid
            {
                Padding = new Thickness(0, 0, 0, 0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                ColumnDefinitions =
				{
					new ColumnDefinition { },
					new ColumnDefinition { }
				}
            };

            secondGrid.Children.Add(secondCell, 0, 0);
            secondGrid.Children.Add(thirdCell, 1, 0);

            // A horizontal stack with zero spacing and padding puts the header label directly left
            // of the two-column grid.
            StackLayout stack = new StackLayout
            {
                Padding = 0,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Children =
                {
                    firstCell,
                    secondGrid
                }
            };

            View = stack;
        }
    }

}
