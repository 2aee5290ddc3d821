/*
 * WebView callbacks: the client sends every URL the WebView tries to navigate to out to
 * Device.OpenUri, and the callback class writes a returned value to the console.
 */
using Android.Runtime;
using Android.Webkit;
using System;

namespace XFormsWebViewCustomRenderer.Droid
{
    public class MyWebViewClient : WebViewClient
    {
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            base.ShouldOverrideUrlLoading(view, url);
            Xamarin.Forms.Device.OpenUri(new Uri(url));
            Console.WriteLine("Current Url: " + url);
            // Returning true tells the WebView the load is already handled, so the current page
            // stays in place.
            return true;
        }
    }
    public class JavaScriptResult : Java.Lang.Object, IValueCallback
    {
        public void OnReceiveValue(Java.Lang.Object val)
        {
            Console.WriteLine("Returned value: " + val);
        }
    }
}
