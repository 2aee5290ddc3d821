/*
 * A content view that hides the navigation bar on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace PortableApp
{
	public class MyDetails : ContentView
	{
		public MyDetails ()
		{
			NavigationPage.SetHasNavigationBar(this, false); 

		}



	}
}
