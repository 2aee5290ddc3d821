/*
 * Defines a Xamarin.Forms content page whose parameterless constructor performs no setup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortableApp
{
	public partial class GridLayoutPage : ContentPage
	{
		public GridLayoutPage()
		{
		}
	}
}
