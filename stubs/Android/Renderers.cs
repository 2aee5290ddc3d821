// Stand-in for the renderers of Xamarin.Forms.Platform.Android (Xamarin.Forms 5 platform
// assembly): each renderer is an Android view holding the native Control of its element; and the
// image source handlers that load an ImageSource into a Bitmap.
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using AButton = Android.Widget.Button;
using AImageView = Android.Widget.ImageView;
using AEditText = Android.Widget.EditText;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>What the phone calls on a renderer it made for an element.</summary>
    interface IElementRenderer
    {
        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public abstract class VisualElementRenderer<TElement> : ViewGroup, IElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer() : base(Forms.Context) { }

        public TElement Element { get; private set; }

        void IElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        public void SetElement(TElement element)
        {
            var old = Element;
            if (old != null) old.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null) element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : Xamarin.Forms.View where TNativeView : global::Android.Views.View
    {
        public TNativeView Control { get; private set; }

        /// <summary>The native view fills the renderer.</summary>
        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            AddView(control);
            control.Layout(0, 0, Width, Height);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b) => Control?.Layout(0, 0, r - l, b - t);
    }

    public class ImageRenderer : ViewRenderer<Image, AImageView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            // Only an empty ImageView is made: the Image's Source is never loaded into it and its
            // property changes are not followed, while the Xamarin.Forms ImageRenderer loads the
            // source and updates the view as the element changes.
            if (Control == null) SetNativeControl(new AImageView(Context));
            base.OnElementChanged(e);
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, AEditText>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            // The EditText gets none of the Entry's text or settings, and typing is not copied
            // back, while Xamarin.Forms keeps the two in step.
            if (Control == null) SetNativeControl(new AEditText(Context));
            base.OnElementChanged(e);
        }
    }

    public class ButtonRenderer : ViewRenderer<Button, AButton>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            // The native button takes no text, and its clicks never reach the Button, while
            // Xamarin.Forms copies the text over and raises Clicked on a tap.
            if (Control == null) SetNativeControl(new AButton(Context));
            base.OnElementChanged(e);
        }
    }

    public interface IImageSourceHandler
    {
        Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default);
    }

    /// <summary>A file path, else a drawable of the app by that name.</summary>
    public sealed class FileImageSourceHandler : IImageSourceHandler
    {
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            string file = ((FileImageSource)imagesource).File;
            if (string.IsNullOrEmpty(file)) return Task.FromResult<Bitmap>(null);
            return Task.FromResult(BitmapFactory.DecodeFile(File.Exists(file) ? file : global::Android.Content.Res.Resources.DrawablePath(file), null));
        }
    }

    public sealed class StreamImagesourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            using var stream = await ((IStreamImageSource)imagesource).GetStreamAsync(cancelationToken).ConfigureAwait(false);
            return stream == null ? null : BitmapFactory.DecodeStream(stream, null, null);
        }
    }

    public sealed class ImageLoaderSourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            using var stream = await Device.PlatformServices.GetStreamAsync(((UriImageSource)imagesource).Uri, cancelationToken).ConfigureAwait(false);
            return stream == null ? null : BitmapFactory.DecodeStream(stream, null, null);
        }
    }
}
