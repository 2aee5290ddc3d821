/*
 * Shows the damage-report step that collects the accident place, description, date and time, then
 * sends the whole report as a ticket. The constructor builds the form and stores the input
 * controls in fields that sendReport reads later. When the send button is tapped, sendReport turns
 * the photos and sketches held in the shared GlobaleVariablen.dr into PNG attachments. It then
 * copies the form values into that same report object, builds an HTML body and fills in a new
 * ticket on App.ViewModel.Tickets. sendTicket submits the ticket on a background task and reports
 * failures through an alert on the main thread.
 */
using DriverDS;
using PortableApp.Resources;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;

namespace PortableApp
{
    public class SendReport : ContentPage
    {
        /// <summary>
        /// fourCirclesNeeded only selects which progress image appears between the back and forward
        /// buttons.
        /// </summary>
        public SendReport(bool fourCirclesNeeded)
        {
            image = new Image
            {                
                Source = ImageSource.FromFile("Kreise33.png")
            };


            imageButtonBackward = new Image()
            {
                Source = ImageSource.FromFile("BackButton_small.png")
            };

            // With Opacity 0 the forward image is invisible but still takes its slot in the row.
            // It has no tap handler.
            imageButtonForward = new Image()
            {
                Source = ImageSource.FromFile("ForwardButton_small.png"),
                Opacity = 0
            };

            // Adds one to the shared counter each time this page is constructed.
            GlobaleVariablen.damageReportClose += 1;
            // With the navigation bar hidden, the tap recognizer on imageButtonBackward is this
            // page's way back.
            NavigationPage.SetHasNavigationBar(this, false);

            // Setting BackgroundImage on the main thread means it may be applied after the
            // constructor returns.
            Device.BeginInvokeOnMainThread(() => { BackgroundImage = "back2.png"; });           

            adress_ed = new Editor
            {
                BackgroundColor = Color.FromHex("BDBDBD"),
                HeightRequest = 60
            };

            accident_ed = new Editor
            {
                BackgroundColor = Color.FromHex("BDBDBD"),
                HeightRequest = 100
            };

            datePicker = new DatePicker
            {
                BackgroundColor = Color.FromHex("BDBDBD")
            };

            timePicker = new TimePicker
            {
                BackgroundColor = Color.FromHex("BDBDBD"),
            };

            // The page is its own binding context, so the activity indicator's "IsBusy" binding
            // resolves to this page's IsBusy property.
            BindingContext = this;
            if (fourCirclesNeeded)
            {
                image.Source = ImageSource.FromFile("Kreise44.png");
            }
            else
            {
                image.Source = ImageSource.FromFile("Kreise33.png");
            }

            var headline = new Label()
            {
                Text =  AppResources._fliapp__MenuItem_DamageReport,
                TextColor = Color.Black
            };

            var pageHeadline = new Label()
            {
                Text = AppResources._fliapp_DamageReport_Page4_Headline,
                TextColor = Color.White,
                Font = Font.SystemFontOfSize(25)
            };

            var adress_label = new Label()
            {
                Text = AppResources._fliapp_DamageReport_Page4_AccidentPlace,
                TextColor = Color.Black
            };

            var accident_label = new Label()
            {
                Text = AppResources._fliapp_DamageReport_Page4_AccidentDescription,
                TextColor = Color.Black
            };

            var datePicker_label = new Label()
            {
                Text = AppResources._fliapp_DamageReport_Page4_AccidentDateTime,
                TextColor = Color.Black
            };

            // Both the date and the time below are local, so they fall on the same day.
            datePicker.Date = DateTime.Now;
            // Converts the current UTC instant to local time and keeps only the time of day for
            // the picker.
            timePicker.Time = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Utc).ToLocalTime().TimeOfDay;

            var sb = new Button()
            {
                Text = AppResources._fliapp_DamageReport_Page4_Button_SendReport,
                TextColor = Color.Black,
                BorderColor = Color.Black,
                BackgroundColor = Color.FromHex("BDBDBD"),
                HorizontalOptions = LayoutOptions.Start
            };

            // Reads GlobaleVariablen.isConnected right after calling isConnected() on the platform
            // picture service. sendReport runs only when that flag is true; otherwise an error
            // alert is shown.
            sb.Clicked += (sender, e) =>
            {
                DependencyService.Get<ITakePictures>().isConnected();

                if (GlobaleVariablen.isConnected)
                {
                    sendReport();
                }
                else
                {
                    DisplayAlert(AppResources.Error, AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, AppResources.OK);
                }
            };


            StackLayout SL = new StackLayout
            {
                Padding = 25,
                Spacing = 20
            };

            StackLayout bl = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };

            // The 0.6 opacity applies to the white panel and to every control placed inside it.
            StackLayout background = new StackLayout
            {
                Padding = 10,
                Spacing = 20,
                BackgroundColor = Color.White,
                Opacity = 0.6
            };

            StackLayout circlesAndButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 25
            };

            // The indicator runs while IsBusy is set in sendReport.
            var activityMonitor = new ActivityIndicator
            {
                Color = Color.Black,
                IsEnabled = true,
                MinimumHeightRequest = 200,
                MinimumWidthRequest = 200
            };
            activityMonitor.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");

            // Tapping the back image pops this page off App.Navigation.
            imageButtonBackward.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { App.Navigation.PopAsync(); }) });

            bl.Children.Add(datePicker);
            bl.Children.Add(timePicker);

            
            circlesAndButtons.Children.Add(imageButtonBackward);
            circlesAndButtons.Children.Add(image);
            circlesAndButtons.Children.Add(imageButtonForward);

            // The order of adding sets the vertical order: progress row, both headlines, busy
            // indicator, then the form panel.
            SL.Children.Add(circlesAndButtons);
            SL.Children.Add(headline);
            SL.Children.Add(pageHeadline);
            SL.Children.Add(activityMonitor);
            SL.Children.Add(background);

            background.Children.Add(adress_label);
            background.Children.Add(adress_ed);

            background.Children.Add(accident_label);
            background.Children.Add(accident_ed);

            background.Children.Add(datePicker_label);
            background.Children.Add(bl);

            background.Children.Add(sb);

            // Wrapping the layout in a ScrollView lets the form scroll when the editors and
            // pickers exceed the screen height.
            Content = new ScrollView
            {
                Content = SL
            };
        }

        /// <summary>
        /// set the atchment
        /// creat the message
        /// </summary>
        /// <returns></returns>
        public async Task sendReport()
        {
            // IsBusy is cleared after the try/catch, so the indicator also stops when an exception
            // is caught.
            IsBusy = true;

            try
            {
                // Attachments are collected in a fixed order: your-car photos, other-car photos,
                // your-car sketch, then other-car sketch.
                List<DocumentFile> attachments = new List<DocumentFile>();

                // Photo numbers start at 1 for each car. For example, three own photos become
                // DamagePic_YourCar_1.png to DamagePic_YourCar_3.png, and the reset below restarts
                // the other car's photos at 1.
                int picNo = 0;
                foreach (Image bmp in GlobaleVariablen.dr.YourCarFotos)
                {
                    picNo++;
                    // The platform service converts each Image to bytes. DocumentSize is the byte
                    // count, and the pixel fields are the Image's Height and Width truncated to
                    // int.
                    byte[] resultArray = await DependencyService.Get<ITakePictures>().createArrayfromImage(bmp);
                    DocumentFile resultDoc = new DocumentFile();
                    resultDoc.DocumentData = resultArray;
                    resultDoc.DocumentName = "DamagePic_YourCar_" + picNo + ".png";
                    resultDoc.DocumentSize = resultArray.Length;
                    resultDoc.MimeType = "image/png";
                    resultDoc.PixelHeight = (int)bmp.Height;
                    resultDoc.PixelWidth = (int)bmp.Width;

                    attachments.Add(resultDoc);
                }

                picNo = 0;
                foreach (Image bmp in GlobaleVariablen.dr.OtherCarFotos)
                {
                    picNo++;
                    byte[] resultArray = await DependencyService.Get<ITakePictures>().createArrayfromImage(bmp);
                    DocumentFile resultDoc = new DocumentFile();
                    resultDoc.DocumentData = resultArray;
                    resultDoc.DocumentName = "DamagePic_OtherCar_" + picNo + ".png";
                    resultDoc.DocumentSize = resultArray.Length;
                    resultDoc.MimeType = "image/png";
                    resultDoc.PixelHeight = (int)bmp.Height;
                    resultDoc.PixelWidth = (int)bmp.Width;

                    attachments.Add(resultDoc);
                }

                // A sketch is attached only when at least one damage point is recorded and a
                // sketch image exists.
                if (GlobaleVariablen.dr.DamagePointsYourCar.Count > 0 && GlobaleVariablen.dr.YourCarDamageSketchImage != null)
                {
                    byte[] resultArray = await DependencyService.Get<ITakePictures>().createArrayfromImage(GlobaleVariablen.dr.YourCarDamageSketchImage);
                    DocumentFile resultDoc = new DocumentFile();
                    resultDoc.DocumentData = resultArray;
                    resultDoc.DocumentName = "DamageSketch_YourCar.png";
                    resultDoc.DocumentSize = resultArray.Length;
                    resultDoc.MimeType = "image/png";
                    resultDoc.PixelHeight = (int)GlobaleVariablen.dr.YourCarDamageSketchImage.Height;
                    resultDoc.PixelWidth = (int)GlobaleVariablen.dr.YourCarDamageSketchImage.Width;

                    attachments.Add(resultDoc);
                }

                if (GlobaleVariablen.dr.DamagePointsOtherCar.Count > 0 && GlobaleVariablen.dr.OtherCarDamageSketchImage != null)
                {
                    byte[] resultArray = await DependencyService.Get<ITakePictures>().createArrayfromImage(GlobaleVariablen.dr.OtherCarDamageSketchImage);
                    DocumentFile resultDoc = new DocumentFile();
                    resultDoc.DocumentData = resultArray;
                    resultDoc.DocumentName = "DamageSketch_OtherCar.png";
                    resultDoc.DocumentSize = resultArray.Length;
                    resultDoc.MimeType = "image/png";
                    resultDoc.PixelHeight = (int)GlobaleVariablen.dr.OtherCarDamageSketchImage.Height;
                    resultDoc.PixelWidth = (int)GlobaleVariablen.dr.OtherCarDamageSketchImage.Width;

                    attachments.Add(resultDoc);
                }

                // The editor texts are written into the shared report before getHTMLReport runs
                // further down.
                GlobaleVariablen.dr.AccidentAddress = adress_ed.Text;
                GlobaleVariablen.dr.AccidentDescription = accident_ed.Text;

                // Builds text such as "2016/3/7 14:5:0", which DateTime.Parse reads as the picked
                // local date and time.
                string valueToConvert = datePicker.Date.Year + "/" + datePicker.Date.Month + "/" + datePicker.Date.Day + " " + timePicker.Time.Hours + ":" + timePicker.Time.Minutes + ":" + timePicker.Time.Seconds;
                GlobaleVariablen.dr.AccidentDateTime = DateTime.Parse(valueToConvert);

                string Body = GlobaleVariablen.dr.getHTMLReport(App.ViewModel.CurrentVehicle);

                // CreateNewTicket is called first, and its result is then read from
                // Tickets.NewTicket and filled in field by field.
                App.ViewModel.Tickets.CreateNewTicket();
                var NewTicket = App.ViewModel.Tickets.NewTicket;

                // Subject uses day/month/year of the picked date.
                NewTicket.SubjectTitle = AppResources._fliapp__MenuItem_DamageReport + " " + GlobaleVariablen.dr.AccidentDateTime.Day + "/" + GlobaleVariablen.dr.AccidentDateTime.Month + "/" + GlobaleVariablen.dr.AccidentDateTime.Year;
                NewTicket.Body = Body;
                // ParentTicketId and PurposeId are fixed values set on every ticket sent from this
                // page.
                NewTicket.ParentTicketId = 0;
                NewTicket.PurposeId = 1156;

                // The attachment list is handed to the view model before submission, so sendTicket
                // needs no arguments.
                App.ViewModel.Tickets.NewTicket_AttachmentsToSend = attachments;

                // Runs sendTicket on a thread-pool task, so SubmitNewTicket is not started from
                // the UI thread.
                await Task.Factory.StartNew(() =>
                {
                    sendTicket();
                }
                );
                

            }
            catch (Exception ex)
            {
                // Any exception while building the attachments, report or ticket is shown with its
                // message.
                DisplayAlert("Error", ex.Message, "Cancel");
            }
            IsBusy = false;
        }

        /// <summary>
        /// If SubmitNewTicket throws, the user is told that the server is not reachable.
        /// </summary>
        public async Task sendTicket()
        {
            // Called from a background task by sendReport, so it must not touch UI elements
            // directly.
            try
            {
                App.ViewModel.Tickets.SubmitNewTicket();                
            }
            catch(Exception)
            {
                // The alert is marshalled to the main thread because this catch runs on the
                // background task.
                Device.BeginInvokeOnMainThread(() => DisplayAlert(AppResources.Error, AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, AppResources.OK));
            }
        }

        #region -----Variables-----

        /// <summary>
        /// These controls are created in the constructor and read again by sendReport when the
        /// report is sent.
        /// </summary>
        Editor adress_ed;
        Editor accident_ed;
        DatePicker datePicker;
        TimePicker timePicker;
        Image image;
        Image imageButtonBackward;
        Image imageButtonForward;
        #endregion
    }
}
