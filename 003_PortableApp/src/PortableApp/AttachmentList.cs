/*
 * Builds a modal page that lists a ticket's attachments by document name, one label per grid row.
 * Tapping a name opens a file-handler link built from that attachment's document ID, its source
 * and the current server global. A cancel button below the grid closes the modal and clears the
 * shared modal flag.
 */
using System;
using DriverDS;
using Xamarin.Forms;
using PortableApp.Resources;

namespace PortableApp
{

	public class AttachmentList : ContentPage
    {
		public AttachmentList(Ticket ticket)
		{

			Padding = new Thickness(15, 15, 15, 80);
			BackgroundColor = Color.Transparent;
			RelativeLayout rootLayout = new RelativeLayout();
			rootLayout.BackgroundColor = Color.Transparent;

			StackLayout main = new StackLayout
			{
				Padding = 5,
				BackgroundColor = Color.White
			};

			Label header = new Label
			{
				Text = AppResources.AttachmentViewerPage,
				TextColor = Color.Black,
				Font = Font.SystemFontOfSize(18)
			};

			Grid grid = new Grid { 
			RowSpacing = 5,
			VerticalOptions = LayoutOptions.End,
			WidthRequest = GlobaleVariablen.screensizeWidth - 50
			};

			// Fourteen fixed rows of height 17 are always present, so the grid reserves that
			// height even when the ticket has no attachments.
			grid.RowDefinitions = new RowDefinitionCollection
			{
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17},
				new RowDefinition {Height = 17}
			};

			grid.ColumnDefinitions = new ColumnDefinitionCollection
			{
				new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)}
			};

			// With an empty Attachments list the loop body never runs, and the page shows only the
			// header, the empty grid and the button.
			for (int i = 0; i < ticket.Attachments.Count; i++){
				Label label = new Label()
				{
					TextColor = Color.Black,
					Font = Font.SystemFontOfSize(12)
				};
				label.Text = ticket.Attachments[i].DocumentName;
                // The link is declared inside the loop, so each tap handler captures its own
                // attachment's link. The server global is read when the page is built, not when
                // the label is tapped.
                string url = string.Format("https://appws.example/FileHandler.ashx?documentID={0}&documentSource={1}&database={2}", ticket.Attachments[i].DocumentId, ticket.Attachments[i].DocumentSource, GlobaleVariablen.server);
				var tapGestureRecognizer = new TapGestureRecognizer();
				tapGestureRecognizer.Tapped += (sender, e) =>
				{
					// A malformed link makes the Uri constructor throw here, and that failure,
					// like any failure to open the link, is shown as an alert instead of leaving
					// the handler.
					try
					{
						Device.OpenUri(new Uri(url));
					}
					catch (Exception ex)
					{
						
                        DisplayAlert(AppResources.Error, ex.Message, AppResources.Cancel);
					}
				};
				label.GestureRecognizers.Add(tapGestureRecognizer);
				// Attachment i goes into row i, and every attachment after the first also appends
				// one star-sized row after the fourteen fixed rows.
				if (i == 0)
				{
					grid.Children.Add(label, 0, 0);
				}
				else
				{
					grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
					grid.Children.Add(label, 0, i);
				}
			}

			var button = new Button()
			{
				Text = AppResources.Cancel,
				Opacity = 1,
				BackgroundColor = Color.FromHex("005eac"),
				HeightRequest = 50,
				TextColor = Color.White
			};

			// The pop is not awaited, so modalActive is cleared as soon as the pop has started.
			button.Clicked += (sender, e) =>
			{
				App.Navigation.PopModalAsync();
				GlobaleVariablen.modalActive = false;
			};


			main.Children.Add(header);
			main.Children.Add(grid);
            main.Children.Add(button);
			Content = main;		
            

		}
	}
}
