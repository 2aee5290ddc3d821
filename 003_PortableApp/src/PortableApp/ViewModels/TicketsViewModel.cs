/*
 * Creates support tickets on a server, uploads their attachments in parts, and loads tickets page
 * by page for the conversation list. Each Client call returns its reply, which is passed straight
 * to the matching ...Completed method. A submission runs CreateNewTicket, SubmitNewTicket and
 * SubmitTicketCompleted, then for each attachment a chain of UploadFilePart calls ending in
 * SaveAttachment, and finally LoadTickets. Loading requests the range after the tickets already
 * held, or falls back to the local database when offline, and then rebuilds ConversationItems. The
 * upload fields hold the position of a single upload chain.
 */
using DriverDS;
using PortableApp.ViewModels.Conversation;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using PortableApp.ViewModels;
using System.IO;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Xml;

namespace PortableApp.ViewModels
{
    public class TicketsViewModel : AbstractWCFViewModel
    {
        /// <summary>
        /// Page size for ticket requests, and also the total at which AddTicketsData appends a
        /// "more messages" cell.
        /// </summary>
        private const int NUMBER_OF_TICKETS_TO_LOAD = 30;
        /// <summary>
        /// Index into NewTicket_AttachmentsToSend of the file being uploaded.
        /// </summary>
        private int _currentUploadFileNo;
        /// <summary>
        /// Zero-based index of the next part to send; UploadFilePartCompleted increments it after
        /// each accepted part.
        /// </summary>
        private int _currentUploadPart;
        private int _uploadPartsCount;
        /// <summary>
        /// Offset in the current file's DocumentData where the next part starts; it is reset to 0
        /// for each file.
        /// </summary>
        private int _uploadPartBytePosition;
        private int _uploadPartBytesRemaining;
        /// <summary>
        /// Part size of 15 * 1024 = 15360 bytes. A 40000-byte file gives 40000 / 15360 = 2 with
        /// remainder 9280, so it is sent as 3 parts of 15360, 15360 and 9280 bytes; a 30720-byte
        /// file splits into exactly 2.
        /// </summary>
        private const int _uploadFileSplitRange = 15 * 0x400;

        public TicketsViewModel()
        {
            Tickets = new List<Ticket>();
            ConversationItems = new ObservableCollection<ConversationObject>();
            ConversationItemsTemp = new ObservableCollection<ConversationObject>();
            // Stays null until CreateNewTicket runs, and SubmitNewTicket does nothing while it is
            // null.
            NewTicket = null;
            NewTicket_AttachmentsToSend = null;
        }

        /// <summary>
        /// Must run before SubmitNewTicket, because it also creates the attachment list whose Count
        /// SubmitTicketCompleted reads.
        /// </summary>
        public void CreateNewTicket()
        {
            NewTicket = new Ticket();
            NewTicket_AttachmentsToSend = new List<DocumentFile>();
        }

        public Ticket NewTicket { get; set; }

        public List<DocumentFile> NewTicket_AttachmentsToSend { get; set; }

        public List<Ticket> Tickets { get; private set; }

        public ObservableCollection<ConversationObject> ConversationItems { get; private set; }
        public ObservableCollection<ConversationObject> ConversationItemsTemp { get; private set; }

        /// <summary>
        /// Set to true once tickets have been shown, from the server or from the local store;
        /// nothing in this class sets it back to false.
        /// </summary>
        public bool IsTicketsLoaded { get; private set; }

        public void SubmitNewTicket()
        {
            if (NewTicket == null)
            {
                return;
            }
            var userName = AbstractWCFViewModel.GetUsername();
            var password = AbstractWCFViewModel.GetPassword();

            this.SendSubmitNewTicket(userName, password, GlobaleVariablen.cultureCode);
        }

        private void SendSubmitNewTicket(string userName, string password, string cultureCode)
        {
            // The client is created lazily with the current credentials and reused for every later
            // call.
            if (Client == null)
            {
                this.CreateDriverWCFClient(userName, password);
            }
            var subject = NewTicket.SubjectTitle;
            var text = NewTicket.Body;
            var type = NewTicket.Compliment;
            // ParentTicketId and PurposeId must have values, because .Value on an empty nullable
            // throws InvalidOperationException and nothing here catches it.
            var parentTicketId = NewTicket.ParentTicketId.Value;
            var purposeType = NewTicket.PurposeId.Value;


            // The reply is handled on the calling thread; the UI work later in the chain is queued
            // through Device.BeginInvokeOnMainThread.
            SubmitTicketCompleted(Client.SubmitTicket(AbstractWCFViewModel.GetServer(), userName, password, subject, text, type, cultureCode, parentTicketId, purposeType, "Android"));
        }


        private void SubmitTicketCompleted(string s)
        {
            // An empty reply ends the submission here, with no upload and no reload.
            if (s != string.Empty)
            {
                int id = 0;
                try
                {
                    // A reply that is not an integer leaves id at 0, and a non-positive id leaves
                    // NewTicket.TicketId unchanged; SaveAttachment later sends whatever TicketId
                    // holds.
                    id = Convert.ToInt32(s);
                }
                catch
                {
                }
                if (id > 0)
                {
                    NewTicket.TicketId = id;
                }
                if (NewTicket_AttachmentsToSend.Count > 0)
                {
                    // The overlay is created on the main thread, and the progress updates queued
                    // below are queued after this.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        GlobaleVariablen.overlay = new FileUploadOverlay();
                        App.Navigation.PushAsync(GlobaleVariablen.overlay);
                    });

                    _currentUploadFileNo = 0;
                    DocumentFile file = NewTicket_AttachmentsToSend[_currentUploadFileNo];
                    string name = file.DocumentName;
                    // Keeps only the file name from a path that uses either separator, e.g.
                    // C:\docs\scan.pdf becomes scan.pdf; the same trimming is repeated for each
                    // later file and before SaveAttachment.
                    name = name.Replace('\\', '/');
                    string[] parts = name.Split('/');
                    name = parts[parts.Length - 1];
                    file.DocumentName = name;
                    _uploadPartBytePosition = 0;
                    _currentUploadPart = 0;

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        GlobaleVariablen.overlay._fileCount = NewTicket_AttachmentsToSend.Count;
                        GlobaleVariablen.overlay._currentFile = _currentUploadFileNo + 1;
                        GlobaleVariablen.overlay.reload();
                    });

                    // Ceiling division of the file length by the part size, as in the example on
                    // _uploadFileSplitRange.
                    _uploadPartsCount = file.DocumentData.Count() / _uploadFileSplitRange;
                    if ((file.DocumentData.Count() % _uploadFileSplitRange) > 0)
                    {
                        _uploadPartsCount++;
                    }

                    // Only the first part is sent here; each later part is sent from
                    // UploadFilePartCompleted. The assignment also stores the bytes still left to
                    // send.
                    if ((_uploadPartBytesRemaining = (file.DocumentData.Length - _uploadPartBytePosition)) > 0)
                    {
                        // The last part is shorter when the length is not a multiple of 15360,
                        // e.g. 9280 bytes in the 40000-byte case.
                        byte[] uploadPartBytes = new byte[Math.Min(_uploadPartBytesRemaining, _uploadFileSplitRange)];
                        Array.Copy(file.DocumentData, _uploadPartBytePosition, uploadPartBytes, 0, uploadPartBytes.Length);
                        _uploadPartBytePosition += uploadPartBytes.Length;

                        try
                        {
                            // Each part carries its zero-based index, the total part count and
                            // DocumentSize.
                            UploadFilePartCompleted(Client.UploadFilePart(
                                AbstractWCFViewModel.GetUsername(),
                                file.DocumentName,
                                _currentUploadPart,
                                _uploadPartsCount,
                                file.DocumentSize,
                                uploadPartBytes));
                        }
                        catch (Exception ex)
                        {
                            UploadFailed();
                        }
                    }
                }
                else
                {
                    // Without attachments the ticket list reloads at once, which also pushes the
                    // Messages page.
                    LoadTickets(true);
                }
            }
        }


        /// <summary>
        /// Runs after a file's last part has been saved; it starts the next file with the same
        /// steps as SubmitTicketCompleted, or ends the upload when no file is left.
        /// </summary>
        private void SaveAttachmentCompleted(string s)
        {
            // An empty reply shows an error and starts no further file.
            if (s == string.Empty)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await GlobaleVariablen.login.DisplayAlert(PortableApp.Resources.AppResources.Error, PortableApp.Resources.AppResources.EmptyAttachmentError, PortableApp.Resources.AppResources.OK);
                });
            }
            else
            {
                // Moves to the next attachment; with 3 files, indexes 0, 1 and 2 are uploaded, and
                // reaching 3 takes the else branch.
                _currentUploadFileNo++;
                if (_currentUploadFileNo < NewTicket_AttachmentsToSend.Count)
                {
                    DocumentFile file = NewTicket_AttachmentsToSend[_currentUploadFileNo];
                    string name = file.DocumentName;
                    name = name.Replace('\\', '/');
                    string[] parts = name.Split('/');
                    name = parts[parts.Length - 1];
                    file.DocumentName = name;
                    _uploadPartBytePosition = 0;
                    _currentUploadPart = 0;

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        GlobaleVariablen.overlay._fileCount = NewTicket_AttachmentsToSend.Count;
                        GlobaleVariablen.overlay._currentFile = _currentUploadFileNo + 1;
                        GlobaleVariablen.overlay.reload();
                    });
                    
                    _uploadPartsCount = file.DocumentData.Count() / _uploadFileSplitRange;
                    if ((file.DocumentData.Count() % _uploadFileSplitRange) > 0)
                    {
                        _uploadPartsCount++;
                    }

                    if ((_uploadPartBytesRemaining = (file.DocumentData.Length - _uploadPartBytePosition)) > 0)
                    {
                        byte[] uploadPartBytes = new byte[Math.Min(_uploadPartBytesRemaining, _uploadFileSplitRange)];
                        Array.Copy(file.DocumentData, _uploadPartBytePosition, uploadPartBytes, 0, uploadPartBytes.Length);
                        _uploadPartBytePosition += uploadPartBytes.Length;

                        try
                        {
                            UploadFilePartCompleted(Client.UploadFilePart(
                            AbstractWCFViewModel.GetUsername(),
                            file.DocumentName,
                            _currentUploadPart,
                            _uploadPartsCount,
                            file.DocumentSize,
                            uploadPartBytes));
                        }
                        catch (Exception ex)
                        {
                            UploadFailed();
                        }
                    }
                }
                else
                {
                    // Every file is done: the overlay is closed and the shared attachment state is
                    // cleared before the tickets reload.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        GlobaleVariablen.overlay.Navigation.PopAsync();
                    });
                    GlobaleVariablen.attachmentBytes = null;
                    // The attachments page may not exist; only when it does is its grid reloaded
                    // and nt.count decremented.
                    if(GlobaleVariablen.attachments != null){
                        GlobaleVariablen.attachments.reloadGrid();
                        GlobaleVariablen.nt.count--;
                    }
                    LoadTickets(true);
                }
            }
        }

        /// <summary>
        /// Each successful part sends the next one from inside this call, so one file's parts nest
        /// as recursive calls, and a failed call reaches the catch around the call that started it.
        /// </summary>
        private void UploadFilePartCompleted(string s)
        {
            if (s != string.Empty)
            {
                // The accepted part is counted before the comparison, so after part index 2 of 3
                // the count is 3 and the file is complete.
                _currentUploadPart++;
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Fraction of the file sent, e.g. 2 of 3 parts gives about 0.67; the lambda
                    // reads the fields when it runs, not when it is queued.
                    GlobaleVariablen.overlay._uploadProgress = (double)_currentUploadPart / (double)_uploadPartsCount;
                    GlobaleVariablen.overlay.reload();
                });

                if (_currentUploadPart == _uploadPartsCount)
                {
                    //finished
                    var userName = AbstractWCFViewModel.GetUsername();
                    var password = AbstractWCFViewModel.GetPassword();

                    DocumentFile file = NewTicket_AttachmentsToSend[_currentUploadFileNo];
                    string name = file.DocumentName;
                    name = name.Replace('\\', '/');
                    string[] parts = name.Split('/');
                    name = parts[parts.Length - 1];
                    file.DocumentName = name;

                    // Registers the uploaded file with the ticket, using the TicketId set from the
                    // submission reply.
                    var saveAttachmentResult = Client.SaveAttachment(
                        AbstractWCFViewModel.GetServer(),
                        userName,
                        password,
                        NewTicket.TicketId,
                        file.DocumentName,
                        file.DocumentSize,
                        file.MimeType,
                        "Android");
                    this.SaveAttachmentCompleted(saveAttachmentResult);
                }
                else
                {
                    // Sends the next slice starting at _uploadPartBytePosition, recursing through
                    // this method until the part count is reached.
                    DocumentFile file = NewTicket_AttachmentsToSend[_currentUploadFileNo];
                    if ((_uploadPartBytesRemaining = (file.DocumentData.Length - _uploadPartBytePosition)) > 0)
                    {
                        byte[] uploadPartBytes = new byte[Math.Min(_uploadPartBytesRemaining, _uploadFileSplitRange)];
                        Array.Copy(file.DocumentData, _uploadPartBytePosition, uploadPartBytes, 0, uploadPartBytes.Length);
                        _uploadPartBytePosition += uploadPartBytes.Length;

                        try
                        {
                            UploadFilePartCompleted(Client.UploadFilePart(
                                AbstractWCFViewModel.GetUsername(),
                                file.DocumentName,
                                _currentUploadPart,
                                _uploadPartsCount,
                                file.DocumentSize,
                                uploadPartBytes));
                        }
                        catch (Exception ex)
                        {
                            UploadFailed();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A failed upload call ends the upload: the overlay closes and the user is told.
        /// </summary>
        private void UploadFailed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await GlobaleVariablen.overlay.Navigation.PopAsync();
                await GlobaleVariablen.login.DisplayAlert(PortableApp.Resources.AppResources.Error, PortableApp.Resources.AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, PortableApp.Resources.AppResources.OK);
            });
        }

        /// <summary>
        /// Shows the busy indicator and then always does a full reload, which clears Tickets and
        /// requests from 1.
        /// </summary>
        internal void LoadTickets(bool reloadPage){
            Device.BeginInvokeOnMainThread(async () =>
            {
                GlobaleVariablen.activityPage.IsBusy = true;
            });
            
            LoadTickets(true, reloadPage);
        }

        internal void LoadTickets(bool fullReload, bool reloadPage)
        {
            // Reading credentials can throw; any exception here only clears the busy flag.
            try
            {
                var userName = AbstractWCFViewModel.GetUsername();
                var password = AbstractWCFViewModel.GetPassword();

                this.SendTicketsRequest(userName, password, GlobaleVariablen.cultureCode, fullReload, reloadPage);
            }
            catch (Exception ex)
            {
                GlobaleVariablen.activityPage.IsBusy = false;
            }
        }

        /// <summary>
        /// Registers nothing, because every reply arrives as the return value of a Client call.
        /// </summary>
        protected override void AddWebServiceEventListener() { }

        private void SendTicketsRequest(string username, string password, string cultureCode, bool fullReload, bool reloadPage)
        {
            try
            {
                if (Client == null)
                {
                    this.CreateDriverWCFClient(username, password);
                }
                if (fullReload)
                {
                    // A full reload empties Tickets so that the range below starts at 1; otherwise
                    // the range continues after the tickets already held.
                    Tickets.Clear();
                }
                var checkConnection = DependencyService.Get<ITakePictures>().isConnected();
                // When offline, an empty reply makes TicketsCompleted fall back to the locally
                // saved tickets.
                if (GlobaleVariablen.isConnected)
                {
                    // Requests Count+1 to Count+30, so with 30 tickets held the range is 31 to 60.
                    TicketsCompleted(Client.GetTicketRange(AbstractWCFViewModel.GetServer(), username, password, 0, cultureCode, "en", Tickets.Count() + 1, Tickets.Count() + NUMBER_OF_TICKETS_TO_LOAD, "Android"), reloadPage);
                }
                else
                {
                    TicketsCompleted("", reloadPage);
                }
            }
            catch (Exception ex)
            {
                GlobaleVariablen.activityPage.IsBusy = false;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await GlobaleVariablen.login.DisplayAlert(PortableApp.Resources.AppResources.Error, PortableApp.Resources.AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, PortableApp.Resources.AppResources.OK);
                });
            }
        }

        private void TicketsCompleted(string s, bool reloadPage)
        {
            try
            {
                if (s != string.Empty)
                {
                    XmlSerializer x = new XmlSerializer(typeof(List<Ticket>));
                    XmlReader reader = XmlReader.Create(new StringReader(s));
                    reader.Read();
                    List<Ticket> ticketList = (List<Ticket>)x.Deserialize(reader);
                    ticketList.Sort(delegate(Ticket ticket1, Ticket ticket2)
                     {
                        // Sorts newest first by LastUpdated; a ticket with no LastUpdated sorts last.
                        return ticket2.LastUpdated.GetValueOrDefault().CompareTo(ticket1.LastUpdated.GetValueOrDefault());
                     });
                    // For a page load, the list view's source is cleared here and set again in
                    // AddTicketsData.
                    if (!reloadPage)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            GlobaleVariablen.MessagesListView.ItemsSource = null;
                        });
                    }
                    // Only the new page is sorted, and appending keeps the earlier pages ahead of
                    // it in Tickets.
                    Tickets.AddRange(ticketList);
                    AddTicketsData(Tickets, reloadPage);
                    // The whole accumulated list is saved, so a later offline load shows every
                    // page fetched so far.
                    GlobaleVariablen.db.saveTickets(Tickets);
                    IsTicketsLoaded = true;
                    if (reloadPage)
                    {
                        loadContent();
                    }
                }
                else
                {
                    // Empty reply or offline: the stored list replaces Tickets instead of being
                    // appended to it.
                    Tickets = GlobaleVariablen.db.loadTickets();
                    if (Tickets != null)
                    {
                        AddTicketsData(Tickets, reloadPage);
                        IsTicketsLoaded = true;

                        if (reloadPage)
                        {
                            loadContent();
                        }
                    }
                    else
                    {
                        // Nothing stored: the list stays empty, not null, for the next load.
                        Tickets = new List<Ticket>();
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await GlobaleVariablen.login.DisplayAlert(PortableApp.Resources.AppResources.Error, PortableApp.Resources.AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, PortableApp.Resources.AppResources.OK);
                        });
                    }
                }
                // Cleared on both paths, including the one that shows the error alert.
                GlobaleVariablen.activityPage.IsBusy = false;
            }
            catch (Exception ex)
            {
                GlobaleVariablen.activityPage.IsBusy = false;
            }
        }

        private void loadContent()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // A new ListView is assigned to the shared field before the Messages page is
                    // pushed inside a new NavigationPage.
                    GlobaleVariablen.MessagesListView = new ListView();
                    GlobaleVariablen.activityPage.IsBusy = true;
                    App.Navigation.PushAsync(new NavigationPage(new Messages()));
                });
            }
            catch (Exception ex)
            {
                GlobaleVariablen.activityPage.IsBusy = false;
            }
        }

        private void AddTicketsData(List<Ticket> tickets, bool reloadPage)
        {
            try
            {
                // ConversationItems is rebuilt from the full list each time rather than appended
                // to.
                ConversationItems.Clear();
                foreach (Ticket ticket in tickets)
                {

                    // A ticket joins an existing item whose ContentInfo equals its ParentTicketId
                    // as text; otherwise a new item is made from its TicketId and subject. A null
                    // ParentTicketId gives an empty string here.
                    var convItem = ConversationItems.Where(x => x.ContentInfo.Equals(ticket.ParentTicketId.ToString())).FirstOrDefault();
                    if (convItem == null)
                    {
                        convItem = new ConversationObject(ticket.TicketId.ToString(), ticket.SubjectTitle);
                        ConversationItems.Add(convItem);
                    }
                    convItem.Add(ticket);
                }
                // Counts every ticket held, not just the last page, so 30 or more adds the cell
                // and 29 does not.
                if (tickets.Count >= NUMBER_OF_TICKETS_TO_LOAD)
                {
                    ConversationObject moreMessagesBtnCell = new ConversationObject("", "")
                     {
                         IsMoreMessagesButtonCell = true
                     };
                    // The button cell gets an empty Ticket as LastMessageReceived instead of null.
                    moreMessagesBtnCell.LastMessageReceived = new Ticket();
                    ConversationItems.Add(moreMessagesBtnCell);
                }

                base.NotifyPropertyChanged("ConversationItems");
                // When no page is being pushed, the existing list view is pointed at the rebuilt
                // collection.
                if (!reloadPage)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        GlobaleVariablen.MessagesListView.ItemsSource = ConversationItems;
                    });
                }
            }
            catch (Exception ex)
            {
                GlobaleVariablen.activityPage.IsBusy = false;
            }
        }

        /// <summary>
        /// Appends the next 30 tickets without clearing the list and without pushing a page; unlike
        /// LoadTickets(bool), it does not set IsBusy first.
        /// </summary>
        internal void LoadNextPage()
        {
            try
            {
                LoadTickets(false, false);
            }
            catch (Exception ex)
            {
                GlobaleVariablen.activityPage.IsBusy = false;
            }
        }
    }
}
