/*
 * Builds a page whose only content is a stack holding one purple, half-transparent grid with no
 * row spacing. Six buttons showing the same image fill that grid as two rows of three.
 */
using Xamarin.Forms;

namespace GridLayoutDemo
{
    public class GridLayoutPage : ContentPage
    {
		int count = 1;

        public GridLayoutPage()
        {
			StackLayout s = new StackLayout();
			Grid grid = new Grid
			{
				BackgroundColor = Color.Purple,
				RowSpacing = 0,
				Opacity = 0.5,
				Scale = 1

			};

	
			var one = new Button{ Image = new FileImageSource { File = "test.png"}  };
			var two = new Button { Image = new FileImageSource { File = "test.png" } };
			var three = new Button { Image = new FileImageSource { File = "test.png" } };
			var four = new Button { Image = new FileImageSource { File = "test.png" } };
			var five = new Button { Image = new FileImageSource { File = "test.png" } };
			var sixth = new Button { Image = new FileImageSource { File = "test.png" } };
			// Children.Add takes the column first and then the row, so one to three fill row 0 and
			// four to sixth fill row 1.
			grid.Children.Add (one, 0, 0);
			grid.Children.Add (two, 1, 0);
			grid.Children.Add (three, 2, 0);
			grid.Children.Add (four, 0, 1);
			grid.Children.Add (five, 1, 1);
			grid.Children.Add (sixth, 2, 1);
			s.Children.Add (grid);
			Content = s;
        }
    }
}
