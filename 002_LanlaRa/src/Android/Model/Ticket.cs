/*
 * In-memory support ticket with no SQLite mapping. Its constructor gives every property a non-null
 * starting value, and LastUpdated_DisplayLoc formats the last update time.
 */
using System;
using SQLite;

namespace LanlaRa.Android.Model
{
    public class Ticket
    {
        /// <summary>
        /// Every string starts as "", CultureCode starts as "en", and every number starts at 0, so
        /// nothing is null except LastUpdated.
        /// </summary>
        public Ticket()
        {
            TicketId = 0;
            Compliment = false;
            CultureCode = "en";

            UserName = "";
            // The nullable ids start at 0, not null, so HasValue is true until a caller sets them
            // to null.
            ParentTicketId = 0;
            PurposeId = 0;
            CommId = 0;
            Status = "";
            StatusId = 0;
            SubjectTitle = "";
            LastUpdated = null;
            From = "";
            To = "";
            CC = "";
            Body = "";

         }

        public int TicketId { get; set; }
        public bool Compliment { get; set; }
        public string CultureCode { get; set; }
        public string UserName { get; set; }
        public int? ParentTicketId { get; set; }
        public int? PurposeId { get; set; }
        public int CommId { get; set; }
        public string Status { get; set; }
        public int StatusId { get; set; }
        public string SubjectTitle { get; set; }
        public DateTime? LastUpdated { get; set; }
        /// <summary>
        /// LastUpdated is null from the constructor, and this is then empty.
        /// </summary>
        public string LastUpdated_DisplayLoc
        {
            get
            {
                if (!LastUpdated.HasValue) return "";
                DateTime d = LastUpdated.Value;

                // "g" gives the short date and short time in the current culture; under en-US that
                // is "3/5/2014 2:30 PM".
                return d.ToString("g");
            }

        }
        public string From { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string Body { get; set; }



    }
}
