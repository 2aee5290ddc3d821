/*
 * Builds a read-only page for one ticket: a header with a heading, an image and a Respond button,
 * then the subject, a two-column grid of field names and values, and the ticket's HTML body in a
 * scrollable web view. The constructor does all the work and assigns Content once, at the end. It
 * shares state through GlobaleVariablen: it raises a back-close counter, stores a single NewTicket
 * for replies, clears pending attachment bytes, and sets a modal flag before it opens the
 * attachment list.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

using DriverDS;
using PortableApp.Resources;
namespace PortableApp
{
    public class TicketDetails : ContentPage
    {

        public TicketDetails(Ticket ticket)
        {
            
            // Each construction of this page raises the counter by one, and nothing in this class
            // lowers it.
            GlobaleVariablen.onBackClose++;
            NavigationPage.SetHasNavigationBar(this, false);
            // The background image is queued to the main thread, so it is applied after the
            // constructor has returned.
            Device.BeginInvokeOnMainThread(() => { this.BackgroundImage = "back2.png"; });
             Label Heading = new Label() { Text = "FL Mobility Control", TextColor = Color.Black, };
            Label lbl_Head = new Label() { Text = AppResources._fliapp__PageTitle_TicketDetails, TextColor = Color.White, Font = Font.SystemFontOfSize(25) };
               Label subject = new Label() { Text = ticket.SubjectTitle, TextColor = Color.Black, Font = Font.SystemFontOfSize(18)};

            Label lbl_messageId = new Label() { Text = AppResources.MessageId, TextColor = Color.FromHex("2D79BA"), Font = Font.SystemFontOfSize(12) };
            Label messageId = new Label() { Text = ticket.TicketId.ToString(), TextColor = Color.Black, Font = Font.SystemFontOfSize(12)};
               Label lbl_from = new Label() { Text = AppResources.From, TextColor = Color.FromHex("2D79BA"), Font = Font.SystemFontOfSize(12)};
               Label from = new Label() { Text = ticket.From, TextColor = Color.Black, Font = Font.SystemFontOfSize(12)};
            Label lbl_to = new Label() { Text = AppResources.To, TextColor = Color.FromHex("2D79BA"), Font = Font.SystemFontOfSize(12)};
               Label to = new Label() { Text = ticket.To, TextColor = Color.Black, Font = Font.SystemFontOfSize(12)};
              Label lbl_cc = new Label() { Text = AppResources.CC, TextColor =Color.FromHex( "2D79BA"), Font = Font.SystemFontOfSize(12)};
               Label cc = new Label() { Text = ticket.CC, TextColor = Color.Black, Font = Font.SystemFontOfSize(12)};
               Label lbl_Status = new Label() { Text = AppResources.Status, TextColor = Color.FromHex("2D79BA"), Font = Font.SystemFontOfSize(12)};
               Label Status = new Label() { Text = ticket.Status, TextColor = Color.Black, Font = Font.SystemFontOfSize(12)};
              Label lbl_attachments = new Label() { Text = AppResources.Attachments, TextColor = Color.FromHex("2D79BA"), Font = Font.SystemFontOfSize(12)};
            
              Button Respond = new Button(){ Text= AppResources.Respond,HorizontalOptions=LayoutOptions.Center,TextColor=Color.White,BackgroundColor=Color.FromHex("005eac") ,Scale=0.7};
              // Every tap creates a new NewTicket from this ticket and replaces the one held in
              // GlobaleVariablen. If an attachments view exists, its stored bytes are cleared and
              // its grid is reloaded, so the reply starts with no attachment. PushAsync is not
              // awaited.
              Respond.Clicked += (e, f) =>
              {
                  GlobaleVariablen.nt = new NewTicket(ticket);
                  if (GlobaleVariablen.attachments != null)
                  {
                      GlobaleVariablen.attachmentBytes = null;
                      GlobaleVariablen.attachments.reloadGrid();
                  }
                  App.Navigation.PushAsync( GlobaleVariablen.nt);
              };

            
              Image Ticket = new Image { Source = "Tickets_small_small" };

            // The ticket body is rendered as raw HTML. The height is twice the stored screen
            // height, so the page needs the outer scroll view to show all of it.
            WebView body = new WebView() {WidthRequest=GlobaleVariablen.screensizeWidth,HeightRequest=GlobaleVariablen.screensizeHeigh*2, Source = new HtmlWebViewSource { Html = ticket.Body } };
            
            // There are six rows: five star-sized rows for message id, from, to, cc and status,
            // plus a fixed 17-unit row for attachments. Column 0 holds the blue field names and
            // column 1 holds the values.
            Grid details = new Grid() { WidthRequest = GlobaleVariablen.screensizeWidth, RowSpacing=10,VerticalOptions=LayoutOptions.End,
                                 RowDefinitions = {
                                      
                                                     new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },//1
                                                     new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },//2 
                                                     new RowDefinition { Height =  new GridLength(1, GridUnitType.Star) },//3 
                                                     new RowDefinition { Height =  new GridLength(1, GridUnitType.Star) },//4
                                                     new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },//5
                                                     new RowDefinition { Height = 17 }                               
                },
                                 ColumnDefinitions = {
                                          new ColumnDefinition { Width = new GridLength(1,GridUnitType.Star) },//1
                                          new ColumnDefinition { Width = new GridLength(1,GridUnitType.Star) }//2 
                                        
                }
            };

                StackLayout MessageId = new StackLayout() { Orientation = StackOrientation.Vertical,VerticalOptions=LayoutOptions.Start, };
                 // The header row is 60 units high and its columns split 3:1, with the heading
                 // text on the left and the ticket image on the right.
                 Grid Message = new Grid() { VerticalOptions =LayoutOptions.Start, RowDefinitions = { new RowDefinition { Height = 60 }}, ColumnDefinitions = { new ColumnDefinition {Width=new GridLength(3,GridUnitType.Star)},new ColumnDefinition {Width=new GridLength(1,GridUnitType.Star)} },
                   
                 };
                        Message.Children.Add(Heading,0,0);
                        Message.Children.Add(Ticket,1,0);
                 MessageId.Children.Add(Message);

                 StackLayout DetailsMessageId = new StackLayout() { Orientation = StackOrientation.Vertical };

                 DetailsMessageId.Children.Add(MessageId);
                 DetailsMessageId.Children.Add(lbl_Head );
                 DetailsMessageId.Children.Add(Respond);
                    
            // This one-unit-high blue layout acts as a divider line between the subject and the
            // details grid.
            StackLayout empty = new StackLayout() { HeightRequest = 1, BackgroundColor = Color.Blue };
            StackLayout bodylayout = new StackLayout() { Padding = 10, Spacing=10 };


            details.Children.Add(lbl_messageId, 0, 0);
            details.Children.Add(lbl_from, 0, 1);
            details.Children.Add(lbl_to, 0, 2);
            details.Children.Add(lbl_cc, 0, 3);
            details.Children.Add(lbl_Status, 0, 4);
            // The attachments caption is always shown in row 5. A value is placed next to it only
            // when the ticket has attachments.
            details.Children.Add(lbl_attachments, 0, 5);
           

            

            details.Children.Add(messageId, 1, 0);
            details.Children.Add(from, 1, 1);
            details.Children.Add(to, 1, 2);
            details.Children.Add(cc, 1, 3);
            details.Children.Add(Status, 1, 4);
            

        
            bodylayout.Children.Add(DetailsMessageId);
            bodylayout.Children.Add(subject);
            bodylayout.Children.Add(empty);
            bodylayout.Children.Add(details);

            // With attachments, a seventh star row is added and the tappable count label goes into
            // row 5. The extra row only raises the grid height computed below.
            if (ticket.Attachments.Count != 0) {
                details.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                LinkLabel attach = new LinkLabel() { Text = ticket.Attachments.Count +" "+ AppResources.Attachments, Font = Font.SystemFontOfSize(12), TextColor = Color.Black };

                var tapGestureRecognizer = new TapGestureRecognizer();

                tapGestureRecognizer.Tapped += (sender, e) =>
                {
                    // The flag is set before the modal is pushed. The push is not awaited.
                    GlobaleVariablen.modalActive = true;
                    Navigation.PushModalAsync(new AttachmentList(ticket));
                    
                };

                attach.GestureRecognizers.Add(tapGestureRecognizer);

                details.Children.Add(attach, 1, 5);
            }
            // The grid height is 115 per row: 6 rows give 690, and 7 rows with attachments give
            // 805.
            details.HeightRequest = details.RowDefinitions.Count * (115);
            
          




            // The web view is wrapped in a clipping scroll view so its tall content scrolls within
            // its own bounds.
            ScrollView bodyscoll = new ScrollView() { IsClippedToBounds=true};
            bodyscoll.Content = body;
            bodylayout.Children.Add(bodyscoll);
            // The page layout has five children (header, subject, divider, details grid, body
            // scroll view), so its requested height is 5 × 260 = 1300.
            bodylayout.HeightRequest = bodylayout.Children.Count * 260;
            Content = bodylayout;
         
        }
    }
}
