/*
 * Holds an e-mail target for a list item: the information text doubles as the To address, and Cc,
 * Bcc and Subject start null until set. Each setter stores a new value and raises a change notice
 * named after its property. It skips both when the value is unchanged.
 */
namespace PortableApp.ViewModels
{
    public class MailListItem : ListItem
    {
        private string toAddress;
        private string ccAddress;
        private string bccAddress;
        private string subject;


        public MailListItem(string header, string information)
            : base(header, information, true)
        {
            // Assigned to the field, not the property, so construction raises no ToAddress notice.
            this.toAddress = information;
            this.Enabled = true;
        }


        public string ToAddress
        {
            get { return this.toAddress; }
            set
            {
                if (value != this.toAddress)
                {
                    this.toAddress = value;
                    NotifyPropertyChanged("ToAddress");
                }
            }
        }


        public string CcAddress
        {
            get { return this.ccAddress; }
            set
            {
                if (value != this.ccAddress)
                {
                    this.ccAddress = value;
                    NotifyPropertyChanged("CcAddress");
                }
            }
        }


        public string BccAddress
        {
            get { return this.bccAddress; }
            set
            {
                if (value != this.bccAddress)
                {
                    this.bccAddress = value;
                    NotifyPropertyChanged("BccAddress");
                }
            }
        }


        public string Subject
        {
            get { return this.subject; }
            set
            {
                if (value != this.subject)
                {
                    this.subject = value;
                    NotifyPropertyChanged("Subject");
                }
            }
        }
    }
}
