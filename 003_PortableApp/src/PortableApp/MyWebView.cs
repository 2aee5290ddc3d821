/*
 * Web view whose source-change handler only forwards to the base implementation.
 */
using System;
using Xamarin.Forms;

namespace PortableApp
{
	public class MyWebView : WebView
	{
		protected void OnSourceChanged (Object sender, EventArgs e)
		{
			base.OnSourceChanged(sender, e);
		}
	}
}
