/*
 * Builds a page for writing a new ticket or a reply to an existing one. The page has a subject
 * entry, a message editor, a tappable attachment count that opens the shared attachments page, and
 * a submit button. The constructor also touches shared global state: it bumps the onBackClose
 * counter, creates a fresh Attachments page and binds to the shared activity page. On submit, the
 * global isConnected flag decides between an error alert and sendClicked. sendClicked fills the
 * view model's new ticket from the fields and the queued picture bytes, then hands off to
 * sendTicket on a background task, which clears the busy flag whether submission succeeds or
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;
using DriverDS;

namespace PortableApp
{
	public class NewTicket : ContentPage
    {
        // Inside a page, Resources is VisualElement.Resources; this names the strings class again.
        new class Resources { internal class AppResources : PortableApp.Resources.AppResources { } }
        StackLayout topright;
        public NewTicket(Ticket ticket)
		{
            topright = new StackLayout() {Orientation= StackOrientation.Horizontal };
            topright.HorizontalOptions = LayoutOptions.EndAndExpand;
            
            // These fields are created before reloadAttachments runs further down, because that
            // method writes attachments_lbl.Text and would hit a null label otherwise.
            attachments_lbl = new LinkLabel() { TextColor = Color.Black, BackgroundColor=Color.Transparent, Font=Font.SystemFontOfSize(20) };
            subject_ent = new Entry() { TextColor = Color.Black,BackgroundColor=Color.Gray };
            text_editor = new Editor() { BackgroundColor=Color.Gray, HeightRequest=200 };

            GlobaleVariablen.onBackClose++;

            // Binding to the shared activity page ties this page to the same object whose IsBusy
            // flag sendClicked sets and sendTicket clears.
            BindingContext = GlobaleVariablen.activityPage;
            // Each construction replaces the global Attachments page, so the tap handler below
            // opens this page's instance rather than one left over from an earlier ticket.
            GlobaleVariablen.attachments = new Attachments();

            NavigationPage.SetHasNavigationBar(this, false);

            var indi = new ActivityIndicator() { Color = Color.Black, IsEnabled = true, MinimumHeightRequest = 200, MinimumWidthRequest = 200 };
            var backnavigationbtn = new Button { Opacity = 0.1 };
            var backnavigationimg = new Image() { Source = (ImageSource)"BackButton_small.png" };
            var stack2 = new StackLayout() { HorizontalOptions = LayoutOptions.Start, BackgroundColor=Color.Transparent, VerticalOptions=LayoutOptions.Start };

            var grid2 = new Grid()
            {
                BackgroundColor=Color.Transparent
            };
            // The back image and a nearly transparent button share cell 0,0 so the button catches
            // taps over the image; on other platforms grid2 stays empty.
            if (Device.OS == TargetPlatform.Android)
            {
                grid2.Children.Add(backnavigationimg, 0, 0);
                grid2.Children.Add(backnavigationbtn, 0, 0);
            }
            backnavigationbtn.Clicked += (object e, EventArgs f) =>
            {
                App.Navigation.PopAsync();


            };
            stack2.Children.Add(grid2);
            BackgroundImage = "back2.png";

            // count is still 0 here, so the label starts as "0 " followed by the localized
            // Attachments text.
            reloadAttachments();

            NavigationPage.SetHasNavigationBar(this, false);
            var image_2 = new Image() { Source = (ImageSource)"Tickets_small_small.png" };


            var lbl_flmobility_control = new Label() { Text="FL Mobility Control", TextColor=Color.Black };
            var lbl_new_title = new Label() { Text = Resources.AppResources._fliapp__PageTitle_TicketAdd, TextColor = Color.White, Font = Font.SystemFontOfSize(25) };

            var lbl_subject = new Label() { Text = Resources.AppResources.Subject, TextColor=Color.Black };
            var lbl_attachments = new Label() { Text = Resources.AppResources.Attachments, TextColor = Color.FromHex("2D79BA"), Font = Font.SystemFontOfSize(20) };
            var lbl_messages = new Label() { Text = Resources.AppResources.MessagesPage, TextColor = Color.Black };

            if (ticket != null)
            {
                // Replying to a ticket titled "Brake" pre-fills "Re: Brake"; with a null ticket
                // the subject starts empty.
                subject_ent.Text = "Re: " + ticket.SubjectTitle;
            }
      
            var submit_btn = new Button() { Text= Resources.AppResources.Submit, BackgroundColor = Color.Blue, TextColor=Color.White };
            
            submit_btn.Clicked += (object e, EventArgs f) =>
            {
                // The call's return value is discarded; the branch below depends only on the
                // global isConnected flag.
                DependencyService.Get<ITakePictures>().isConnected();

                if (GlobaleVariablen.isConnected == true)
                {
                    sendClicked(ticket);
                }
                else
                {
                    DisplayAlert(Resources.AppResources.Error, Resources.AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, Resources.AppResources.OK);
                }
            };
            var greenline = new StackLayout() { HeightRequest=1, BackgroundColor=Color.Blue };
            var stack3 = new StackLayout() { Orientation=StackOrientation.Vertical, Padding=5, Spacing=35 };
            var stack5 = new StackLayout() { Orientation=StackOrientation.Horizontal };

            var grid4 = new Grid() { ColumnSpacing=40 };
            var stack4 = new StackLayout() { Padding=5, Spacing=30 };
            var stack1 = new StackLayout() { Padding=10, Spacing=30 };

            var stackpic = new StackLayout() { Orientation=StackOrientation.Vertical, VerticalOptions=LayoutOptions.Start };

            var stackpic3 = new StackLayout() { Orientation=StackOrientation.Vertical };

            // One 60-unit row with star columns 3 and 1 gives the caption three quarters of the
            // width and the icon one quarter.
            var grid5 = new Grid() { VerticalOptions=LayoutOptions.Start, RowDefinitions = new RowDefinitionCollection()
            {new RowDefinition() { Height = new GridLength(60, GridUnitType.Absolute) }
            }, 
            ColumnDefinitions = new ColumnDefinitionCollection()
            {new ColumnDefinition() { Width=new GridLength(3, GridUnitType.Star)},
            new ColumnDefinition() { Width= new GridLength(1, GridUnitType.Star)}}
            };

            grid5.Children.Add(lbl_flmobility_control, 0, 0);
            grid5.Children.Add(image_2, 1, 0);

            stackpic.Children.Add(grid5);
            stackpic3.Children.Add(stackpic);
            stackpic3.Children.Add(lbl_new_title);
            stack1.Children.Add(stackpic3);
            
            grid4.Children.Add(lbl_attachments, 0, 0);
            grid4.Children.Add(attachments_lbl, 1, 0);


   
            #region whiteback
            // Only the form fields in stack4 scroll; the title block added to stack1 earlier stays
            // fixed above them.
            var sv = new ScrollView() { IsClippedToBounds=true };
            
            var whiteback = new StackLayout();


            var imagesender = new TapGestureRecognizer();
            imagesender.Tapped += (object sender, EventArgs e)=> 
            {
                // The grid is refreshed before the modal is pushed, so it shows the current
                // attachments when it appears.
                GlobaleVariablen.attachments.reloadGrid();

                Navigation.PushModalAsync(GlobaleVariablen.attachments);
            };
            
            attachments_lbl.GestureRecognizers.Add(imagesender);
            stack1.Children.Add(stack5);
            stack1.Children.Add(indi);
            stack4.Children.Add(lbl_subject);
            stack4.Children.Add(subject_ent);
            stack4.Children.Add(greenline);
            stack4.Children.Add(grid4);
            stack4.Children.Add(lbl_messages);
            stack4.Children.Add(text_editor);
            stack4.Children.Add(submit_btn);
            sv.Content = stack4;
            whiteback.Children.Add(sv);
            #endregion

            stack1.Children.Add(whiteback);

            Content = stack1;
		}

        LinkLabel attachments_lbl;
        Entry subject_ent;
        Editor text_editor;
        /// <summary>
        /// Nothing in this class changes count; reloadAttachments renders whatever value callers
        /// have set.
        /// </summary>
        public int count;

        /// <summary>
        /// Sets IsBusy first, asks the view model to create a fresh NewTicket, and copies the
        /// subject and body into it. A reply inherits its parent's id and PurposeId, while a
        /// standalone ticket gets ParentTicketId 0.
        /// </summary>
        public async void sendClicked(Ticket ticket)
        {
            GlobaleVariablen.activityPage.IsBusy = true;
            App.ViewModel.Tickets.CreateNewTicket();
            var t = App.ViewModel.Tickets.NewTicket;
            t.SubjectTitle = subject_ent.Text;
            t.Body = text_editor.Text;
  
            if (ticket != null)
            {
                t.ParentTicketId = ticket.TicketId;
                t.PurposeId = ticket.PurposeId;
            }
            else
            {
                t.ParentTicketId = 0;
            }

            // A null list is replaced with an empty one, so the loop below simply runs zero times.
            if (GlobaleVariablen.attachmentBytes == null)
            {
                GlobaleVariablen.attachmentBytes = new List<byte[]>();
            }
            foreach (byte[] bytes in GlobaleVariablen.attachmentBytes)
            {
                var newAttachment = new DriverDS.DocumentFile();
                newAttachment.DocumentData = bytes;
                // The GUID suffix gives every attachment a distinct name. Every attachment is
                // labelled image/png, and its size is the byte array's length.
                newAttachment.DocumentName = String.Format("Picture{0}", Guid.NewGuid());
                newAttachment.DocumentSize = bytes.Length;
                newAttachment.MimeType = "image/png";
                App.ViewModel.Tickets.NewTicket_AttachmentsToSend.Add(newAttachment);

                newAttachment = null;
            }

            // The code waits 200 ms, then runs sendTicket on the thread pool instead of the UI
            // thread.
            await Task.Delay(200);
            await Task.Run(async () =>
            {
                await sendTicket();
            });
        }

        /// <summary>
        /// If submitting throws, IsBusy is reset as well and the user is told that the server is
        /// not reachable.
        /// </summary>
        async public Task sendTicket()
        {
            // SubmitNewTicket is called synchronously inside this task. On success IsBusy is
            // cleared from the background thread, with no marshalling to the UI thread.
            try
            {
                App.ViewModel.Tickets.SubmitNewTicket();
                GlobaleVariablen.activityPage.IsBusy = false;
            }
            catch(Exception)
            {
                GlobaleVariablen.activityPage.IsBusy = false;
                // The alert is marshalled to the main thread because this code runs inside
                // Task.Run.
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Resources.AppResources.Error, Resources.AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, Resources.AppResources.OK));
            }
        }

        public void reloadAttachments()
        {
            // With count 3 the label reads "3 " followed by the localized Attachments string.
            attachments_lbl.Text = count + " " + Resources.AppResources.Attachments;
        }
    }
}
