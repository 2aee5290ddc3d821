/*
 * Shows a full-page copy of a given image, fitted without cropping and without a navigation bar;
 * tapping the picture pops the page from the app-wide App.Navigation stack.
 */
using Xamarin.Forms;

namespace PortableApp
{
	public class PictureZoomed : ContentPage
    {

		StackLayout underground;

		public PictureZoomed(Image image)
		{
			
			underground = new StackLayout
			{
				Padding = 10,
				Spacing = 20,
                HorizontalOptions = LayoutOptions.Fill,
			};

            NavigationPage.SetHasNavigationBar(this, false);

			var photo = new Image
			{
				Aspect = Aspect.AspectFit,
			};
			TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.Tapped += (s, e) =>
			{
                App.Navigation.PopAsync();
			};
			photo.GestureRecognizers.Add(tapGestureRecognizer);

			// Only the source is taken from the passed image, so this copy keeps its own fit mode
			// and its own tap gesture.
			photo.Source = image.Source;

			var layout_photo = new StackLayout
			{
				Children =
				{
						photo,
				},
				Padding = new Thickness(0, 0, 0, 0),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			Content = layout_photo;

          


            BackgroundImage = "back2.png";

		}

	}
}
