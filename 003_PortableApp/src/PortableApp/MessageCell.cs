/*
 * Builds a list cell that can show a message summary or a load-more image, depending on the bound
 * item. The upper row stacks the title and the last received message's sender, status and update
 * time. The lower row holds the image in a padded grid. The IsNormalDataCell and
 * IsMoreMessagesButtonCell flags set which part is visible, so one cell type can serve both kinds
 * of rows.
 */
using Xamarin.Forms;

namespace PortableApp
{
	public class MessageCell : ViewCell
	{
		public MessageCell ()
		{
		
			var Title = new Label { TextColor = Color.Black, Font = Font.SystemFontOfSize (18)};
			var Sender = new Label { TextColor = Color.Blue, Font = Font.SystemFontOfSize (14) };
			var Receive = new Label { TextColor = Color.Blue, Font = Font.SystemFontOfSize (14) };
			var Zeit = new Label { TextColor = Color.Gray, Font = Font.SystemFontOfSize (14) };

			// Paths are resolved against the cell's BindingContext, and dotted paths read through
			// LastMessageReceived.
			Title.SetBinding(Label.TextProperty, "Title");
			Sender.SetBinding(Label.TextProperty, "LastMessageReceived.From");
			Receive.SetBinding(Label.TextProperty, "LastMessageReceived.Status");
			Zeit.SetBinding(Label.TextProperty, "LastMessageReceived.LastUpdated");


			var cell = new Grid() { Padding = 0, RowSpacing = 0};
			// Both rows size to their content, and the single star column takes the full cell
			// width.
			cell.RowDefinitions.Add( new RowDefinition{Height = new GridLength (1, GridUnitType.Auto)});
			cell.RowDefinitions.Add( new RowDefinition{Height = new GridLength (1, GridUnitType.Auto)});
			cell.ColumnDefinitions.Add( new ColumnDefinition{Width = new GridLength (1, GridUnitType.Star)});

			var contentcell = new StackLayout (){Padding = 0, Orientation = StackOrientation.Vertical, Spacing = 0};
			contentcell.Children.Add (Title);
			contentcell.Children.Add (Sender);
			contentcell.Children.Add (Receive);
			contentcell.Children.Add (Zeit);

			// Label.IsVisibleProperty is the inherited visual element property, so it applies to
			// the stack layout as well.
			contentcell.SetBinding(Label.IsVisibleProperty, "IsNormalDataCell");
			var more = new Image (){ Source = "android_loadMore.png"};
			more.SetBinding (Image.IsVisibleProperty, "IsMoreMessagesButtonCell");

			var morecell = new Grid() { Padding = 20, RowSpacing = 0};
			morecell.RowDefinitions.Add (new RowDefinition{ Height = new GridLength (1, GridUnitType.Auto)});
			morecell.ColumnDefinitions.Add (new ColumnDefinition{ Width = new GridLength (1, GridUnitType.Star)});
			morecell.Children.Add (more, 0, 0);

			cell.Children.Add(contentcell ,0, 0);
			cell.Children.Add (morecell, 0, 1);
			View = cell;

		}
	}
}
