/*
 * Declares a Button subclass that adds no members or behavior.
 */
using Xamarin.Forms;

namespace PortableApp
{
    public class LinkButton : Button
    {
		public LinkButton()
        {
        }
    }
}
