/*
 * A list item that carries a target URL together with its display text, built either from plain
 * text or from a number, suffix and format passed to the base class. Both constructors set Enabled
 * to true. They assign the URL through the property setter, which stores it and raises a change
 * notice only when the value differs.
 */
using PortableApp.Resources;
using PortableApp.ViewModels;

namespace PortableApp.ViewModels.ListItems
{
    public class NavigateListItem : ListItem
    {
        private string navigateToURL;

        public NavigateListItem(string header, string information, string navigateToURL)
            : base(header, information, true)
        {
            this.NavigateToURL = navigateToURL;
            this.Enabled = true;
        }


        public NavigateListItem(string header, decimal number, string suffix, string format, string navigateToURL)
            : base(header, number, suffix, format, true)
        {
            this.NavigateToURL = navigateToURL;
            this.Enabled = true;
        }


        public string NavigateToURL
        {
            get { return this.navigateToURL; }
            set
            {
                if (value != this.navigateToURL)
                {
                    this.navigateToURL = value;
                    NotifyPropertyChanged("NavigateToURL");
                }
            }
        }


        public void Navigate()
        {
        }
    }
}
