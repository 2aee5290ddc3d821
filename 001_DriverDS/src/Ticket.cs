/*
 * A message ticket with its addresses, subject, body, status and attached documents;
 * AttachmentInfo describes each attachment. The constructor gives every member a start value:
 * empty strings, zeros, culture "en" and an empty attachment list. LastUpdated is the one member
 * left null.
 */
using System;
using System.Collections.Generic;

namespace DriverDS
{
    public class Ticket
    {
        public Ticket()
        {

            TicketId = 0;
            Compliment = false;
            CultureCode = "en";
            UserName = "";
            // ParentTicketId and PurposeId are nullable, but both start at 0, not null.
            ParentTicketId = 0;
            PurposeId = 0;
            CommId = 0;
            Status = "";
            StatusId = 0;
            SubjectTitle = "";
            // Leaves LastUpdated null, so LastUpdated_DisplayLoc is empty until a date is set.
            LastUpdated = new DateTime?();
            From = "";
            To = "";
            CC = "";
            Body = "";
            // Starts as an empty list, so callers can add attachments without a null check; the
            // public setter can still replace the list or set it to null.
            Attachments = new List<AttachmentInfo>();
        }
        public int TicketId { get; set; }
        public bool Compliment { get; set; }
        public string CultureCode { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Nullable, so null and 0 are different values here even though the constructor uses 0.
        /// </summary>
        public int? ParentTicketId { get; set; }
        public int? PurposeId { get; set; }
        public int CommId { get; set; }
        public string Status { get; set; }
        public int StatusId { get; set; }
        public string SubjectTitle { get; set; }
        public DateTime? LastUpdated { get; set; }

        public string LastUpdated_DisplayLoc
        {
            get
            {
                // "g" is the current culture's short date plus short time; empty without a date.
                return LastUpdated.HasValue ? LastUpdated.Value.ToString("g") : "";
            }
        }
        public string From { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string Body { get; set; }

        public List<AttachmentInfo> Attachments { get; set; }
    }

    /// <summary>
    /// Describes one attachment by ticket, source, id, MIME type, name and size, without the file
    /// bytes that DocumentFile carries.
    /// </summary>
    public class AttachmentInfo
    {
        public int TicketId { get; set; }
        public string DocumentSource { get; set; }
        public int DocumentId { get; set; }
        public string mimeType { get; set; }
        public string DocumentName { get; set; }
        public int DocumentSize { get; set; }
    }

}
