/*
 * Lets the user mark damage on a car picture. A touch draws a dot into an off-screen bitmap, saved
 * points from shared global state are redrawn in red, and a PNG snapshot of the whole view is
 * published back to that state as a Xamarin.Forms Image. OnSizeChanged has to run before any
 * touch, because it creates the bitmap and canvas that addSavedDamages and OnTouchEvent draw on.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using System.IO;
using Xamarin.Forms;
using View = Android.Views.View;
using Color = Android.Graphics.Color;

namespace LanlaRa.Android
{

    public class DrawView : View
    {
        global::Android.Graphics.Path DrawPath;
        Paint DrawPaint, CanvasPaint;
        /// <summary>
        /// DrawCanvas draws into CanvasBitmap, the layer that OnDraw copies to the screen, so dots
        /// drawn through it stay until the bitmap is cleared.
        /// </summary>
        Canvas DrawCanvas;
        Bitmap CanvasBitmap;
        public Color CurrentLineColor { get; set; }
        public float PenWidth { get; set; }

        Bitmap tmpSketchBitmap;
        Canvas tmpSketchCanvas;
        byte[] tmpSketchBytes;

        public DrawView(Context context) : base(context)
        {
            // The car drawable is set through Device.BeginInvokeOnMainThread, so it is applied in
            // a later main-thread pass. Snapshots include it because View.Draw paints the
            // background first.
            Device.BeginInvokeOnMainThread(() => { SetBackgroundResource(Resource.Drawable.car); });
            Start();
        }

        void Start()
        {
            
            CurrentLineColor = Color.Orange;
            PenWidth = 45;
            DrawPath = new global::Android.Graphics.Path();
            // With a 45 px stroke and a round cap, DrawPoint renders a filled circle about 45 px
            // across, which is the size of every dot.
            DrawPaint = new Paint() { Color = CurrentLineColor, AntiAlias = true, StrokeWidth = PenWidth };
            DrawPaint.SetStyle(Paint.Style.Stroke);
            DrawPaint.StrokeJoin = Paint.Join.Round;
            DrawPaint.StrokeCap = Paint.Cap.Round;
            CanvasPaint = new Paint() { Dither = true };

        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            DisplayMetrics displaymetrics = Resources.DisplayMetrics;
            if (w <= 0)
            {
                w = displaymetrics.WidthPixels;
            }
            if (h <= 0){
                h = displaymetrics.WidthPixels;
            }
            base.OnSizeChanged(w, h, oldw, oldh);
            // The old bitmap is recycled to free its pixels before the replacement is allocated.
            // DrawCanvas is rebuilt because the old canvas still targets the recycled bitmap.
            if (CanvasBitmap != null)
            {
                CanvasBitmap.Recycle();
                CanvasBitmap = null;
            }
            CanvasBitmap = Bitmap.CreateBitmap(displaymetrics.WidthPixels, displaymetrics.WidthPixels, Bitmap.Config.Argb8888);
            if (DrawCanvas != null)
            {
                DrawCanvas = null;
            }
            DrawCanvas = new Canvas(CanvasBitmap);
            addSavedDamages();
            
        }


        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // CurrentLineColor is applied here, so a colour set by the renderer takes effect at
            // the next draw. The bitmap is drawn first, so the path lies on top of it.
            DrawPaint.Color = CurrentLineColor;
            canvas.DrawBitmap(CanvasBitmap, 0, 0, CanvasPaint);
            canvas.DrawPath(DrawPath, DrawPaint);
        }

        public void addSavedDamages()
        {
            // The shared isMyCarSelected flag picks which list is drawn. Each stored X/Y is cast
            // to float and drawn as a red dot on the bitmap, so a stored point (120, 80) becomes a
            // dot centred at 120.0, 80.0.
            if (PortableApp.GlobaleVariablen.isMyCarSelected)
            {
                for (int i = 0; i < PortableApp.GlobaleVariablen.dr.DamagePointsYourCar.Count; i++)
                {
                    var x = (float)PortableApp.GlobaleVariablen.dr.DamagePointsYourCar[i].X;
                    var y = (float)PortableApp.GlobaleVariablen.dr.DamagePointsYourCar[i].Y;
                    DrawPaint.Color = Color.Red;
                    DrawCanvas.DrawPoint(x, y, DrawPaint);
                }
            }
            else
            {
                for (int i = 0; i < PortableApp.GlobaleVariablen.dr.DamagePointsOtherCar.Count; i++)
                {
                    var x = (float)PortableApp.GlobaleVariablen.dr.DamagePointsOtherCar[i].X;
                    var y = (float)PortableApp.GlobaleVariablen.dr.DamagePointsOtherCar[i].Y;
                    DrawPaint.Color = Color.Red;
                    DrawCanvas.DrawPoint(x, y, DrawPaint);
                }
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // PorterDuff Clear wipes the whole bitmap to transparent, which removes the previous
            // touch's dot.
            DrawCanvas.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);
            var touchX = e.GetX();
            var touchY = e.GetY();

                DrawPaint.Color = Color.Orange;
                
                DrawCanvas.DrawPoint(touchX,touchY, DrawPaint);
            
            // The touch position is truncated to int and stored globally, so 120.7 becomes 120. It
            // is not added to the saved lists here.
            PortableApp.GlobaleVariablen.damagePointX = (int)touchX;
            PortableApp.GlobaleVariablen.damagePointY = (int)touchY;
            // Saved points are redrawn in red after the clear. The view is then snapshotted, and
            // Invalidate schedules OnDraw so the screen shows the new bitmap.
            addSavedDamages();
            loadImageFromView(this);
            Invalidate();
            return true;
        }
        public void loadImageFromView(LanlaRa.Android.DrawView v)
        {
            try
            {
                // A view with zero width or height makes CreateBitmap throw. The catch only logs
                // the message, so sketchImage stays as it was.
                if (tmpSketchBitmap != null)
                {
                    tmpSketchBitmap.Recycle();
                }
                tmpSketchBitmap = Bitmap.CreateBitmap(v.Width, v.Height, Bitmap.Config.Argb8888);
                tmpSketchCanvas = new Canvas(tmpSketchBitmap);
                v.Layout(v.Left, v.Top, v.Right, v.Bottom);
                v.Draw(tmpSketchCanvas);

                using (var stream = new MemoryStream())
                {
                    tmpSketchBitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
                    tmpSketchBytes = stream.ToArray();
                }
                var image = new Xamarin.Forms.Image
                {
                    Source = ImageSource.FromStream(() =>
                    {
                        return new MemoryStream(tmpSketchBytes);
                    }),
                    WidthRequest = 400,
                    HeightRequest = 400,
                    BackgroundColor = Xamarin.Forms.Color.White,
                };
                PortableApp.GlobaleVariablen.sketchImage = image;
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
