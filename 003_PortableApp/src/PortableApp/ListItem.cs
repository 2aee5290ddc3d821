/*
 * A bindable list row holding a header and one text. The text is stored either in Information or
 * in ActiveInformation, depending on whether the item is active, and the other is left empty. Each
 * setter raises PropertyChanged only when the value really changes.
 */
using System.ComponentModel;

namespace PortableApp
{
    public class ListItem : INotifyPropertyChanged
    {
        private string header;
        /// <summary>
        /// Not set by either constructor, so every item starts with Enabled false.
        /// </summary>
        private bool enabled;
        private string information, activeInformation;

        public ListItem(string header, string information, bool isActiveItem)
        {

            this.header = header;
            // A view can bind both texts and show whichever one is filled. An active item keeps
            // its text in activeInformation, and an inactive one keeps it in information.
            if (isActiveItem)
            {
                this.activeInformation = information;
                this.information = "";
            }
            else
            {
                this.activeInformation = "";
                this.information = information;
            }
        }

        /// <summary>
        /// Formats the number before delegating. For example, 12.5m with format "F1" and suffix
        /// "km" gives "12.5 km" in a culture that uses a dot.
        /// </summary>
        public ListItem(string header, decimal number, string suffix, string format, bool isActiveItem)
            : this(header, number.ToString(format) + " " + suffix, isActiveItem)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Header
        {
            get
            {
                return this.header;
            }

            set
            {
                if (value != this.header)
                {
                    this.header = value;
                    NotifyPropertyChanged("Header");
                }
            }
        }

        public string Information
        {
            get
            {
                return this.information;
            }

            set
            {
                if (value != this.information)
                {
                    this.information = value;
                    NotifyPropertyChanged("Information");
                }
            }
        }

        public string ActiveInformation
        {
            get
            {
                return this.activeInformation;
            }

            set
            {
                if (value != this.activeInformation)
                {
                    this.activeInformation = value;
                    NotifyPropertyChanged("ActiveInformation");
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                if (value != this.enabled)
                {
                    this.enabled = value;
                    // Enabled raises no event under its own name. Instead it notifies both text
                    // properties, so views bound to those texts re-evaluate.
                    this.NotifyPropertyChanged("Information");
                    this.NotifyPropertyChanged("ActiveInformation");
                }
            }
        }

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a null reference.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
