/*
 * Routes touch input on LongTapImage views through an Android GestureDetector and turns the
 * gestures it recognizes into app actions. Each touch handler first stores its sender, the
 * renderer, in GlobaleVariablen.longTapS, and the GestureListener callbacks read that slot back to
 * find the image they act on. A long press, or a drag that keeps scrolling, calls
 * GlobaleVariablen.tp.DeletePicture for that image, and a confirmed single tap pushes a
 * PictureZoomed page. GlobaleVariablen also carries state between calls: the last gesture name,
 * the scroll count and the questionTriggerd gate.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using Android.Views;
using PortableApp;

[assembly: ExportRenderer(typeof(LongTapImage), typeof(LanlaRa.Android.LongTapRenderer))]
namespace LanlaRa.Android
{
    public class LongTapRenderer : ImageRenderer
    {

        /// <summary>
        /// Each renderer has one listener and one detector, and the detector keeps gesture timing
        /// state across the events fed to it.
        /// </summary>
        private readonly GestureListener _listener;
        private readonly global::Android.Views.GestureDetector _detector;

        public LongTapRenderer()
        {
            _listener = new GestureListener();
            _detector = new global::Android.Views.GestureDetector(_listener);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            base.OnElementChanged(e);

            // Detached from its element, so stop forwarding events.
            if (e.NewElement == null)
            {
                GenericMotion -= HandleGenericMotion;
                Touch -= HandleTouch;
            }
            // First attachment, so subscribe. When one element replaces another, both are non-null
            // and the handlers stay as they are, so they are never added twice.
            if (e.OldElement == null)
            {
                GenericMotion += HandleGenericMotion;
                Touch += HandleTouch;
            }
        }

        void HandleTouch(object sender, TouchEventArgs e)
        {
            
			// The listener finds its image through longTapS, so the sender is stored before the
			// detector can raise a callback.
			GlobaleVariablen.longTapS = sender;
			_detector.OnTouchEvent(e.Event);
        }

        /// <summary>
        /// Generic motion events are forwarded the same way as touches.
        /// </summary>
        void HandleGenericMotion(object sender, GenericMotionEventArgs e)
        {
            
			GlobaleVariablen.longTapS = sender;
			_detector.OnTouchEvent(e.Event);
        }

    }

    /// <summary>
    /// Reacts to detector callbacks. The overrides that only log keep the base return values.
    /// </summary>
    public class GestureListener :
    global::Android.Views.GestureDetector.SimpleOnGestureListener
    {


        public override void OnLongPress(MotionEvent e)
        {
            // Records the gesture name in shared state.
            GlobaleVariablen.tapEvent = "OnLongPress";
            System.Console.WriteLine("OnLongPress");

            // Resolves the image from the renderer stored by the last touch handler. The cast
            // assumes that renderer's element is a LongTapImage.
            var Image = (GlobaleVariablen.longTapS as ImageRenderer).Element as LongTapImage;
            int imageId = Image.ImageId;
            GlobaleVariablen.tp.DeletePicture(Image, imageId);

            base.OnLongPress(e);
        }

        public override bool OnDoubleTap(MotionEvent e)
        {
            System.Console.WriteLine("OnDoubleTap");
            

            return base.OnDoubleTap(e);
        }


        public override bool OnDoubleTapEvent(MotionEvent e)
        {
            System.Console.WriteLine("OnDoubleTapEvent");
            

            return base.OnDoubleTapEvent(e);
        }


        public override bool OnSingleTapUp(MotionEvent e)
        {
            System.Console.WriteLine("OnSingleTapUp");
            
            return base.OnSingleTapUp(e);
        }

        public override bool OnDown(MotionEvent e)
        {
            System.Console.WriteLine("OnDown");
            // A new gesture starts its own scroll count, so separate short drags do not add up.
            GlobaleVariablen.countScroll = 0;

            return base.OnDown(e);
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            System.Console.WriteLine("OnFling");
            
            return base.OnFling(e1, e2, velocityX, velocityY);
        }

        public override bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            System.Console.WriteLine("OnScroll");
            if (GlobaleVariablen.questionTriggerd == false)
            {
                // Worked count: OnScroll calls 1 to 10 of one gesture raise countScroll from 0 to
                // 10, and the 11th call takes this branch, deletes once and resets the count.
                if (GlobaleVariablen.countScroll == 10)
                {
                    // Set before deleting, so later scroll callbacks skip the whole block while
                    // the flag stays true.
                    GlobaleVariablen.questionTriggerd = true;
                    var Image = (GlobaleVariablen.longTapS as ImageRenderer).Element as LongTapImage;
                    int imageId = Image.ImageId;
                    GlobaleVariablen.tp.DeletePicture(Image, imageId);

                    GlobaleVariablen.countScroll = 0;
                    // Marks both events as canceled after the delete.
                    e1.Action = MotionEventActions.Cancel;
                    e2.Action = MotionEventActions.Cancel;
                }
                else
                {
                    GlobaleVariablen.countScroll++;

                }
            }
            
            return base.OnScroll(e1, e2, distanceX, distanceY);
            
        }

        public override void OnShowPress(MotionEvent e)
        {
            System.Console.WriteLine("OnShowPress");
            

            base.OnShowPress(e);
        }


        /// <summary>
        /// The detector calls this only when no second tap follows within the double-tap timeout,
        /// so a double tap does not open the zoomed page.
        /// </summary>
        public override bool OnSingleTapConfirmed(MotionEvent e)
        {
            // Reads the element as a plain Xamarin.Forms.Image, which is what PictureZoomed
            // receives.
            Xamarin.Forms.Image Image = (GlobaleVariablen.longTapS as ImageRenderer).Element;

            GlobaleVariablen.tapEvent = "OnSingleTapConfirmed";
            System.Console.WriteLine("OnSingleTapConfirmed");
            PortableApp.App.Navigation.PushAsync(new PictureZoomed(Image));
            


            return base.OnSingleTapConfirmed(e);
        }
    }
}
