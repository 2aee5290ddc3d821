/*
 * Connects the shared ImageWithTouch element to a DrawView on Android. The native view is created
 * when the renderer first gets an element, and later changes to the element's CurrentLineColor are
 * converted and copied onto it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using LanlaRa.Android;
using System.ComponentModel;

[assembly: ExportRenderer(typeof(ImageWithTouch), typeof(ImageWithTouchRenderer))]

namespace LanlaRa.Android
{
    public class ImageWithTouchRenderer : ViewRenderer<ImageWithTouch, DrawView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ImageWithTouch> e)
        {
            base.OnElementChanged(e);

            if(e.OldElement == null)
            {
                SetNativeControl(new DrawView(Context));
            }
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == ImageWithTouch.CurrentLineColorProperty.PropertyName)
            {
                UpdateControl();
            }
        }
        void UpdateControl()
        {
            // ToAndroid converts the Forms colour, and DrawView applies it at its next OnDraw.
            Control.CurrentLineColor = Element.CurrentLineColor.ToAndroid();
        }
    }
}
