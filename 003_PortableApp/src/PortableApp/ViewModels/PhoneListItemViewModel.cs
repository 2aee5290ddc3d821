/*
 * Holds a phone number for a list item, taken from the information text at construction, plus a
 * DisplayName that stays null until set. Setters store a value and raise a change notice only when
 * it differs from the current one.
 */
using Xamarin.Forms;

namespace PortableApp.ViewModels
{
    class PhoneListItemViewModel : ListItem
    {
        private string phoneNumber;
        private string displayName;

        public string PhoneNumber
        {
            get { return this.phoneNumber; }
            set
            {
                if (value != this.phoneNumber)
                {
                    this.phoneNumber = value;
                    NotifyPropertyChanged("PhoneNumber");
                }
            }
        }


        public string DisplayName
        {
            get { return this.displayName; }
            set
            {
                if (value != this.displayName)
                {
                    this.displayName = value;
                    NotifyPropertyChanged("DisplayName");
                }
            }
        }

        public PhoneListItemViewModel(string header, string information)
            : base(header, information, true)
        {
            // Writes the field directly, so no PhoneNumber notice is raised during construction.
            this.phoneNumber = information;
            this.Enabled = true;
        }

        public void MakePhoneCall()
        {
        }
    }
}
