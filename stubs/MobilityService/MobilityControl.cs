// Stand-in for the fleet web service MultiMobilityControl: the operations of its contract,
// answered from the Store. Replies are the XML of the DriverDS objects as the app reads them,
// "0" for a done change and "" for a failure. Each change is printed as one line on the console.
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;
using DriverDS;

namespace MobilityService
{
    public class MobilityControl : MultiMobilityControl
    {
        private const string ServiceDesk = "Fleet service desk";
        private readonly Store store;
        // Attachment parts received so far, by user and file name.
        private readonly Dictionary<(string, string), Upload> uploads = new Dictionary<(string, string), Upload>();

        private class Upload
        {
            public MemoryStream Data = new MemoryStream();
            public int Parts;
            public int PartsCount;
        }

        public MobilityControl(Store store)
        {
            this.store = store;
        }

        private Driver Find(string username)
        {
            return store.Drivers.FirstOrDefault(d => string.Equals(d.UserName, username, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The driver when user and password match, else null.</summary>
        private Driver Check(string username, string password)
        {
            Driver driver = Find(username);
            return driver != null && driver.Password == password ? driver : null;
        }

        private static Vehicle Car(Driver driver, string vehicleId)
        {
            return driver?.Vehicles.FirstOrDefault(v => v.Info.VehicleId == vehicleId);
        }

        private static string Xml<T>(T value)
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            }
            return text.ToString();
        }

        private static string Rows<T>(IEnumerable<T> items, int rangeFrom, int rangeTo)
        {
            return Xml(items.Skip(rangeFrom - 1).Take(rangeTo - rangeFrom + 1).ToList());
        }

        public GetUserInfoResponse GetUserInfo(GetUserInfoRequest r)
        {
            Driver driver = Check(r.username, r.password);
            return new GetUserInfoResponse { GetUserInfoResult = driver == null ? "" : Xml(driver.User) };
        }

        public GetDriverInfoResponse GetDriverInfo(GetDriverInfoRequest r)
        {
            Driver driver = Check(r.username, r.password);
            return new GetDriverInfoResponse { GetDriverInfoResult = driver == null ? "" : Xml(driver.Info) };
        }

        public GetVehicleShortInfoResponse GetVehicleShortInfo(GetVehicleShortInfoRequest r)
        {
            var vehicles = Check(r.username, r.password)?.Vehicles.Select(v => v.Info).ToList();
            return new GetVehicleShortInfoResponse { GetVehicleShortInfoResult = Xml(vehicles ?? new List<VehicleInfo>()) };
        }

        public GetFuelcardsResponse GetFuelcards(GetFuelcardsRequest r)
        {
            var cards = Car(Check(r.username, r.password), r.vehicleId)?.Fuelcards;
            return new GetFuelcardsResponse { GetFuelcardsResult = Xml(cards ?? new List<Fuelcard>()) };
        }

        public GetContractServicesForVehicleResponse GetContractServicesForVehicle(GetContractServicesForVehicleRequest r)
        {
            var services = Car(Check(r.username, r.password), r.vehicleId)?.ContractServices;
            return new GetContractServicesForVehicleResponse { GetContractServicesForVehicleResult = Xml(services ?? new List<ContractServices>()) };
        }

        public GetDownloadableDocumentsResponse GetDownloadableDocuments(GetDownloadableDocumentsRequest r)
        {
            var documents = Check(r.username, r.password) == null ? new List<Document>() : store.Documents;
            return new GetDownloadableDocumentsResponse { GetDownloadableDocumentsResult = Xml(documents) };
        }

        public GetFAQQuestionsResponse GetFAQQuestions(GetFAQQuestionsRequest r)
        {
            var questions = Check(r.username, r.password) == null ? new List<FAQQuestion>() : store.FAQQuestions;
            return new GetFAQQuestionsResponse { GetFAQQuestionsResult = Xml(questions) };
        }

        /// <summary>The user's tickets newest first, rows rangeFrom..rangeTo counted from 1.</summary>
        public GetTicketRangeResponse GetTicketRange(GetTicketRangeRequest r)
        {
            var tickets = Check(r.username, r.password)?.Tickets ?? new List<Ticket>();
            var newestFirst = tickets.OrderByDescending(t => t.LastUpdated).ThenBy(t => t.TicketId);
            return new GetTicketRangeResponse { GetTicketRangeResult = Rows(newestFirst, r.rangeFrom, r.rangeTo) };
        }

        /// <summary>Stores a new ticket or a reply (parentTicketId above 0) and returns its id.</summary>
        public SubmitTicketResponse SubmitTicket(SubmitTicketRequest r)
        {
            Driver driver = Check(r.username, r.password);
            Ticket parent = driver?.Tickets.FirstOrDefault(t => t.TicketId == r.parentTicketId);
            if (driver == null || (r.parentTicketId > 0 && parent == null))
            {
                return new SubmitTicketResponse { SubmitTicketResult = "" };
            }
            if (parent?.ParentTicketId > 0)
            {
                // Threads are one level deep: a reply to a reply joins the conversation's first ticket.
                parent = driver.Tickets.First(t => t.TicketId == parent.ParentTicketId);
            }
            var ticket = new Ticket
            {
                TicketId = store.Drivers.SelectMany(d => d.Tickets).Select(t => t.TicketId).DefaultIfEmpty(1000).Max() + 1,
                Compliment = r.type,
                CultureCode = r.cultureCode,
                UserName = driver.UserName,
                ParentTicketId = parent?.TicketId ?? r.parentTicketId,
                PurposeId = r.purposeType,
                Status = "Open",
                StatusId = 1,
                SubjectTitle = r.subject,
                LastUpdated = DateTime.Now,
                From = driver.User.Name,
                To = ServiceDesk,
                Body = r.text
            };
            driver.Tickets.Add(ticket);
            if (parent != null)
            {
                parent.LastUpdated = ticket.LastUpdated;
            }
            Console.WriteLine($"TICKET {ticket.TicketId} user={driver.UserName} parent={ticket.ParentTicketId} subject={r.subject}");
            Console.WriteLine($"TEXT {ticket.TicketId}: {r.text}");
            return new SubmitTicketResponse { SubmitTicketResult = ticket.TicketId.ToString() };
        }

        /// <summary>Collects the parts of one file in order; part 0 starts it anew.</summary>
        public UploadFilePartResponse UploadFilePart(UploadFilePartRequest r)
        {
            var key = (r.username?.ToLowerInvariant(), r.fileName);
            if (Find(r.username) == null)
            {
                return new UploadFilePartResponse { UploadFilePartResult = "" };
            }
            if (r.partNumber == 0)
            {
                uploads[key] = new Upload { PartsCount = r.partsCount };
            }
            if (!uploads.TryGetValue(key, out Upload upload) || upload.Parts != r.partNumber)
            {
                return new UploadFilePartResponse { UploadFilePartResult = "" };
            }
            upload.Data.Write(r.data, 0, r.data.Length);
            upload.Parts++;
            return new UploadFilePartResponse { UploadFilePartResult = upload.Data.Length.ToString() };
        }

        /// <summary>Attaches the joined parts of documentName to the ticket when all came and the size matches.</summary>
        public SaveAttachmentResponse SaveAttachment(SaveAttachmentRequest r)
        {
            Ticket ticket = Check(r.username, r.password)?.Tickets.FirstOrDefault(t => t.TicketId == r.ticketId);
            var key = (r.username?.ToLowerInvariant(), r.documentName);
            if (ticket == null || !uploads.TryGetValue(key, out Upload upload)
                || upload.Parts != upload.PartsCount || upload.Data.Length != r.documentSize)
            {
                return new SaveAttachmentResponse { SaveAttachmentResult = "" };
            }
            uploads.Remove(key);
            var attachment = new AttachmentInfo
            {
                TicketId = ticket.TicketId,
                DocumentSource = "ticket",
                DocumentId = store.Drivers.SelectMany(d => d.Tickets).SelectMany(t => t.Attachments).Select(a => a.DocumentId).DefaultIfEmpty(5000).Max() + 1,
                mimeType = r.mimeType,
                DocumentName = r.documentName,
                DocumentSize = (int)upload.Data.Length
            };
            ticket.Attachments.Add(attachment);
            Console.WriteLine($"ATTACHMENT {attachment.DocumentId} ticket={ticket.TicketId} name={r.documentName} size={attachment.DocumentSize} type={r.mimeType} sha256={Convert.ToHexString(SHA256.HashData(upload.Data.ToArray()))}");
            return new SaveAttachmentResponse { SaveAttachmentResult = attachment.DocumentId.ToString() };
        }

        public GetBroadcastMessagesResponse GetBroadcastMessages(GetBroadcastMessagesRequest r)
        {
            var messages = Check(r.username, r.password)?.BroadcastMessages;
            return new GetBroadcastMessagesResponse { GetBroadcastMessagesResult = Xml(messages ?? new List<BroadcastMessage>()) };
        }

        /// <summary>Leaves the message out of the user's later GetBroadcastMessages.</summary>
        public SetBroadcastMessageAsReadResponse SetBroadcastMessageAsRead(SetBroadcastMessageAsReadRequest r)
        {
            Driver driver = Check(r.username, r.password);
            if (driver == null || driver.BroadcastMessages.RemoveAll(m => m.BroadcastMessageTypeId == r.broadcastMessageTypeId) == 0)
            {
                return new SetBroadcastMessageAsReadResponse { SetBroadcastMessageAsReadResult = "" };
            }
            Console.WriteLine($"READ message={r.broadcastMessageTypeId} user={driver.UserName}");
            return new SetBroadcastMessageAsReadResponse { SetBroadcastMessageAsReadResult = "0" };
        }

        public GetWalletCardServicesResponse GetWalletCardServices(GetWalletCardServicesRequest r)
        {
            var services = Car(Check(r.username, r.password), r.vehicleId)?.WalletCardServices;
            return new GetWalletCardServicesResponse { GetWalletCardServicesResult = Xml(services ?? new List<WalletCardService>()) };
        }

        public GetHiddenFieldsResponse GetHiddenFields(GetHiddenFieldsRequest r)
        {
            var fields = Check(r.username, r.password)?.HiddenFields;
            return new GetHiddenFieldsResponse { GetHiddenFieldsResult = Xml(fields ?? new List<HiddenField>()) };
        }

        /// <summary>Sets a temporary password, which must be changed at the next log-in, and "mails" it.</summary>
        public SendResetPasswordResponse SendResetPassword(SendResetPasswordRequest r)
        {
            Driver driver = Find(r.username);
            if (driver == null)
            {
                return new SendResetPasswordResponse { SendResetPasswordResult = "1" };
            }
            driver.Password = RandomNumberGenerator.GetString("ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789", 8);
            driver.User.MustResetPassword = true;
            Console.WriteLine($"MAIL to={driver.Info.EmployeeEmail} user={driver.UserName}: your temporary password is {driver.Password}");
            return new SendResetPasswordResponse { SendResetPasswordResult = "0" };
        }

        public SendChangePasswordResponse SendChangePassword(SendChangePasswordRequest r)
        {
            Driver driver = Find(r.username);
            if (driver == null)
            {
                return new SendChangePasswordResponse { SendChangePasswordResult = "" };
            }
            driver.Password = r.newPassword;
            driver.User.MustResetPassword = false;
            Console.WriteLine($"PASSWORD user={driver.UserName} changed");
            return new SendChangePasswordResponse { SendChangePasswordResult = "0" };
        }

        /// <summary>The vehicle's readings newest first, rows rangeFrom..rangeTo counted from 1.</summary>
        public GetMileageForVehicleResponse GetMileageForVehicle(GetMileageForVehicleRequest r)
        {
            var readings = Car(Check(r.username, r.password), r.vehicleId)?.Mileage ?? new List<MileageData>();
            return new GetMileageForVehicleResponse { GetMileageForVehicleResult = Rows(readings.OrderByDescending(m => m.RegistrationDate), r.rangeFrom, r.rangeTo) };
        }

        /// <summary>Records the reading and makes it the vehicle's current mileage.</summary>
        public SendSaveMileageResponse SendSaveMileage(SendSaveMileageRequest r)
        {
            Driver driver = Find(r.username);
            Vehicle car = Car(driver, r.vehicleId);
            if (car == null)
            {
                return new SendSaveMileageResponse { SendSaveMileageResult = "" };
            }
            // The app sends unit type 2 for kilometres and 187 for miles.
            string unit = r.mileageUnitType == 2 ? "km" : "mi";
            car.Mileage.Add(new MileageData { Accepted = "No", RegistrationDate = DateTime.Now, MileageValue = r.newMileage, MileageUnit = unit });
            car.Info.CurrentMileage = r.newMileage;
            car.Info.DateCurrentMileageReported = DateTime.Now;
            Console.WriteLine($"MILEAGE vehicle={r.vehicleId} user={driver.UserName} value={r.newMileage} {unit}");
            return new SendSaveMileageResponse { SendSaveMileageResult = "0" };
        }

        // Operations nothing in the app calls: the dispatcher answers them with a SOAP fault.
        public GetFuelcardEventsResponse GetFuelcardEvents(GetFuelcardEventsRequest r)
        {
            throw new NotSupportedException("GetFuelcardEvents is not offered");
        }

        public GetAllowancesAndContributionsResponse GetAllowancesAndContributions(GetAllowancesAndContributionsRequest r)
        {
            throw new NotSupportedException("GetAllowancesAndContributions is not offered");
        }

        public GetExtraCostsForVehicleResponse GetExtraCostsForVehicle(GetExtraCostsForVehicleRequest r)
        {
            throw new NotSupportedException("GetExtraCostsForVehicle is not offered");
        }

        public GetTicketsResponse GetTickets(GetTicketsRequest r)
        {
            throw new NotSupportedException("GetTickets is not offered");
        }
    }
}
