/*
 * Shows a date or date range as the Date text of a list item, formatted once at construction; both
 * constructors set Enabled to false. The single-date constructor uses the current culture's short
 * date pattern and drops the time of day, while the range constructor builds day/month/year text
 * by hand.
 */
using System;
using System.Globalization;
using PortableApp.ViewModels;

namespace PortableApp.ViewModels.ListItems
{
    public class DateListItem : ListItem
    {
        private String date;

        public DateListItem(String header, String information, DateTime date)
            : base(header, information, false)
        {
            this.Date = date.Date.ToString("d", CultureInfo.CurrentCulture.DateTimeFormat);
            this.Enabled = false;
        }

        public DateListItem(String header, String information, DateTime? startDate, DateTime? endDate)
            : base(header, information, false)
        {
            if (startDate != null && endDate != null)
            {
                // Fields are written without zero padding, so day 5 appears as 5, not 05, and the
                // two ends are joined with " - ".
                this.Date = startDate.Value.Day + "/" + startDate.Value.Month + "/" + startDate.Value.Year + " - " + endDate.Value.Day + "/" + endDate.Value.Month + "/" + endDate.Value.Year;
            }
            else if (startDate != null)
            {
                // With only a start date, that single date is shown; with no start date, even if
                // an end date is given, Date stays null.
                this.Date = startDate.Value.Day + "/" + startDate.Value.Month + "/" + startDate.Value.Year;
            }
            this.Enabled = false;
        }

        public String Date
        {
            get { return this.date; }
            set
            {
                if (value != this.date)
                {
                    this.date = value;
                    NotifyPropertyChanged("Date");
                }
            }
        }
    }
}
