/*
 * Holds one fuel card's details for display as a list item: the constructor copies the card fields
 * and stores the event list, and the other members derive display text from that state. IsExpanded
 * is the only value here that changes after construction. Its setter raises change notices for
 * itself and for ExpandedMarker and ExpandedInfoHeadline, whose getters read the same flag, so a
 * bound view refreshes all three together. Logo maps the supplier id given at construction to an
 * image file name.
 */
using DriverDS;
 

namespace PortableApp.ViewModels
{
    public class FuelCardListItem : ListItem
    {
        public string CardNumber { get; set; }
        public string Issuer { get; set; }
        public string Status { get; set; }
        public string ValidFrom { get; set; }
        public string ValidTo { get; set; }
        public string ProductCoverage { get; set; }
        public string AreaCoverage { get; set; }
        public bool HasNoEvents { get; set; }
        /// <summary>
        /// The list passed to the constructor is kept as given; HasNoEvents reflects its count at
        /// construction only and is not recomputed if items are later added or removed.
        /// </summary>
        public System.Collections.Generic.List<FuelCardEvent> Events { get; set; }
        /// <summary>
        /// Only CardNumber_Header comes from a resource string; the constructor sets the other
        /// *_Header properties to the same values it puts in the matching data properties.
        /// </summary>
        public string CardNumber_Header { get; set; }
        public string Issuer_Header { get; set; }
        public string Status_Header { get; set; }
        public string ValidFrom_Header { get; set; }
        public string ValidTo_Header { get; set; }
        public string ProductCoverage_Header { get; set; }
        public string AreaCoverage_Header { get; set; }
        /// <summary>
        /// Both flags come straight from the caller; nothing here derives them from whether
        /// ValidFrom or ValidTo is empty.
        /// </summary>
        public bool ShowValidFrom { get; set; }
        public bool ShowValidTo { get; set; }
        private string SupplierId { get; set; }
        private string LostOrStolenPhone { get; set; }

        /// <summary>
        /// Backing flag read by IsExpanded, ExpandedMarker and ExpandedInfoHeadline; it is false
        /// until the setter changes it.
        /// </summary>
        private bool isExpaned;

        public bool IsExpanded
        {
            get
            {
                return this.isExpaned;
            }
            set
            {
                // Setting the same value raises no notices, so a tap that leaves the state
                // unchanged causes no refresh.
                if (this.isExpaned != value)
                {
                    this.isExpaned = value;
                    this.NotifyPropertyChanged("IsExpanded");
                    // The two derived properties have no setters, so these notices are the only
                    // way a bound view learns they changed.
                    this.NotifyPropertyChanged("ExpandedMarker");
                    this.NotifyPropertyChanged("ExpandedInfoHeadline");
                }
            }
        }
        public string ExpandedMarker
        {
            get
            {
                if (!this.isExpaned)
                    return "⊞ ";
                else
                    return "⊟ ";
            }
        }
        public string ExpandedInfoHeadline
        {
            get
            {
                // A collapsed item shows an empty headline; an expanded one shows the localized
                // column titles for the event rows, joined with " / ".
                if (!this.isExpaned)
                    return "";
                else
                    return PortableApp.Resources.AppResources.Date + " / " + PortableApp.Resources.AppResources.Volume + " / " + PortableApp.Resources.AppResources.Amount + " / " + PortableApp.Resources.AppResources.Location;

            }
        }


        public string Logo
        {
            get
            {
                // SupplierId is matched as text and several ids share one image; any id not
                // listed, including null, falls to the default branch and gets general2_logo.jpg.
                switch (SupplierId)
                {
                    case "496":
                        return "bp_logo.jpg";
                    case "3193":
                        return "bp_logo.jpg";
                    case "669":
                        return "eni_logo.jpg";
                    case "2113":
                        return "galp_logo.jpg";
                    case "593":
                        return "Q8_logo.jpg";
                    case "617":
                        return "Q8_logo.jpg";
                    case "110":
                        return "shell_logo.jpg";
                    case "157":
                        return "shell_logo.jpg";
                    case "622":
                        return "shell_logo.jpg";
                    case "1367":
                        return "shell_logo.jpg";
                    case "1415":
                        return "shell_logo.jpg";
                    case "623":
                        return "statoil_logo.jpg";
                    case "354":
                        return "total_logo.jpg";
                    case "1302":
                        return "shell_logo.jpg";
                    default:
                        return "general2_logo.jpg";
                }
            }
        }

        

/// <summary>
/// events must not be null, because its Count is read to set HasNoEvents; an empty list gives
/// HasNoEvents = true.
/// </summary>
public FuelCardListItem(string CardNumber, string Issuer, string Status, string ValidFrom, bool showValidFrom, string ValidTo, bool showValidTo, string ProductCoverage, string AreaCoverage, string supplierID, string lostOrStolenPhone, System.Collections.Generic.List<FuelCardEvent> events)
            : base("FUELCARD", "DETAILS", false)
        {
            this.CardNumber = CardNumber;
            this.Issuer = Issuer;
            this.Status = Status;
            this.ValidFrom = ValidFrom;
            this.ValidTo = ValidTo;
            this.ProductCoverage = ProductCoverage;
            this.AreaCoverage = AreaCoverage;
            this.CardNumber_Header = PortableApp.Resources.AppResources.cardNumber;
            this.Issuer_Header = Issuer;
            this.Status_Header = Status;
            this.ShowValidFrom = showValidFrom;
            this.ValidFrom_Header = ValidFrom;
            this.ValidTo_Header = ValidTo;
            this.ShowValidTo = showValidTo;
            this.ProductCoverage_Header = ProductCoverage;
            this.AreaCoverage_Header = AreaCoverage;
            this.SupplierId = supplierID;
            this.HasNoEvents = events.Count == 0;
            this.Events = events;
            this.LostOrStolenPhone = lostOrStolenPhone;
            // Enabled is set to false after the base constructor has run, so whatever the base
            // sets is replaced here.
            this.Enabled = false;
        }


        public void LostOrStolenEvent()
        {

        }
    }
}
