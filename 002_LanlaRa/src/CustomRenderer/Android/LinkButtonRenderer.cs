/*
 * Draws a Forms button on Android as a native button with underlined text, so it looks like a
 * link.
 */
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace CustomRenderer.Android
{
    internal class LinkButtonRenderer : ButtonRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            // Runs only on first attach; OR-ing in the flag keeps the existing paint flags.
            if (e.OldElement == null)
            {
                global::Android.Widget.Button button = Control;
                button.PaintFlags = button.PaintFlags | PaintFlags.UnderlineText;
            }
        }
    }
}
