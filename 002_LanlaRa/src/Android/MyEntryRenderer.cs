/*
 * Registered for every Xamarin.Forms Entry on Android, this renderer gives each native entry
 * control a dark gray background when it is first attached to an element.
 */
using LanlaRa.Android;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;


[assembly:ExportRenderer(typeof(Entry),typeof(MyEntryRenderer))]
namespace LanlaRa.Android
{
    public class MyEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry>e)
        {
            base.OnElementChanged(e);
            if (e.OldElement == null)
            {
                Control.SetBackgroundColor(global::Android.Graphics.Color.DarkGray);
            }
        }
    }
}
