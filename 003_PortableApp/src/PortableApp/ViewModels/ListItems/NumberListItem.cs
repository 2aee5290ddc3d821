/*
 * Shows a number as text: ToString(format), a space, then the suffix, so 12.5 with format F2 and
 * suffix km gives "12.50 km", with the decimal separator taken from the current culture.
 */
using System;
using PortableApp.ViewModels;

namespace PortableApp.ViewModels.ListItems
{
    class NumberListItem : ListItem
    {
        public NumberListItem(String header, decimal number, String suffix, String format)
            : base(header, number.ToString(format) + " " + suffix, false)
        {
        }
    }
}
