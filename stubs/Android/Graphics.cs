// Stand-in for Android.Graphics and Android.Graphics.Drawables (Mono.Android): bitmaps, decoding,
// drawing and PNG/JPEG encoding, handed on to SkiaSharp.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a) { R = r; G = g; B = b; A = a; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }

        public static Color Black => new Color(0, 0, 0, 255);
        public static Color Red => new Color(255, 0, 0, 255);
        public static Color Orange => new Color(255, 165, 0, 255);
        public static Color DarkGray => new Color(169, 169, 169, 255);
        public static Color Transparent => new Color(0, 0, 0, 0);

        internal SKColor ToSk() => new SKColor(R, G, B, A);
    }

    [Flags] public enum PaintFlags { AntiAlias = 1, UnderlineText = 8 }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { Clear, SrcOver }
    }

    /// <summary>
    /// Holds no coordinates here, while Android's Rect has Left, Top, Right and Bottom fields.
    /// </summary>
    public class Rect : Java.Lang.Object { }

    public class Path : Java.Lang.Object
    {
        /// <summary>
        /// Only the SkiaSharp path is exposed and nothing adds to it, so a Path stays empty here,
        /// while Android's Path has MoveTo, LineTo, AddRect and the like.
        /// </summary>
        internal readonly SKPath Sk = new SKPath();
    }

    public class Paint : Java.Lang.Object
    {
        public enum Style { Fill, Stroke, FillAndStroke }
        public enum Join { Miter, Round, Bevel }
        public enum Cap { Butt, Round, Square }

        Style style;

        public Color Color { get; set; } = Color.Black;
        public bool AntiAlias { get; set; }
        public bool Dither { get; set; }
        public float StrokeWidth { get; set; }
        public Join StrokeJoin { get; set; }
        public Cap StrokeCap { get; set; }

        public void SetStyle(Style style) => this.style = style;

        internal SKPaint ToSk() => new SKPaint
        {
            Color = Color.ToSk(),
            IsAntialias = AntiAlias,
            IsDither = Dither,
            StrokeWidth = StrokeWidth,
            Style = style == Style.Fill ? SKPaintStyle.Fill : style == Style.Stroke ? SKPaintStyle.Stroke : SKPaintStyle.StrokeAndFill,
            StrokeJoin = StrokeJoin == Join.Round ? SKStrokeJoin.Round : StrokeJoin == Join.Bevel ? SKStrokeJoin.Bevel : SKStrokeJoin.Miter,
            StrokeCap = StrokeCap == Cap.Round ? SKStrokeCap.Round : StrokeCap == Cap.Square ? SKStrokeCap.Square : SKStrokeCap.Butt,
        };
    }

    public class Bitmap : Java.Lang.Object
    {
        public enum Config { Argb8888 }
        public enum CompressFormat { Jpeg, Png }

        internal SKBitmap Sk;

        internal Bitmap(SKBitmap sk) => Sk = sk;

        public int Width => Sk.Width;
        public int Height => Sk.Height;

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0) throw new ArgumentException("width and height must be > 0");
            var sk = new SKBitmap(new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul));
            sk.Erase(SKColors.Transparent);
            return new Bitmap(sk);
        }

        public bool Compress(CompressFormat format, int quality, Stream stream) =>
            Sk.Encode(stream, format == CompressFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg, quality);

        public void Recycle()
        {
            Sk?.Dispose();
            Sk = null;
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName)) return null;
            using var stream = File.OpenRead(pathName);
            return DecodeStream(stream, null, opts);
        }

        /// <summary>
        /// Null when the stream holds no image, or when only the bounds are asked for (OutWidth and
        /// OutHeight then say them). InSampleSize is rounded down to a power of two, as on Android.
        /// </summary>
        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
        {
            // outPadding is never read or written here, while Android fills a non-null outPadding
            // with the image's nine-patch padding, or sets all four sides to -1 when the image has
            // none.
            using var data = SKData.Create(stream);
            using var codec = data == null ? null : SKCodec.Create(data);
            if (opts != null) opts.OutWidth = opts.OutHeight = -1;
            if (codec == null) return null;
            if (opts != null && opts.InJustDecodeBounds)
            {
                opts.OutWidth = codec.Info.Width;
                opts.OutHeight = codec.Info.Height;
                return null;
            }
            var bitmap = SKBitmap.Decode(codec);
            if (bitmap == null) return null;
            int sample = 1;
            while (opts != null && sample * 2 <= opts.InSampleSize) sample *= 2;
            if (sample > 1)
            {
                var scaled = bitmap.Resize(new SKSizeI(Math.Max(1, bitmap.Width / sample), Math.Max(1, bitmap.Height / sample)), new SKSamplingOptions(SKFilterMode.Linear));
                bitmap.Dispose();
                bitmap = scaled;
            }
            if (opts != null) { opts.OutWidth = bitmap.Width; opts.OutHeight = bitmap.Height; }
            return new Bitmap(bitmap);
        }
    }

    public class Canvas : Java.Lang.Object
    {
        readonly SKCanvas sk;

        /// <summary>
        /// Any bitmap can be drawn into here, decoded ones included, while Android's Canvas
        /// constructor throws IllegalStateException for an immutable bitmap, which is what
        /// BitmapFactory returns by default.
        /// </summary>
        public Canvas(Bitmap bitmap) => sk = new SKCanvas(bitmap.Sk);

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
            using var p = paint?.ToSk();
            sk.DrawBitmap(bitmap.Sk, left, top, p);
        }

        public void DrawPath(Path path, Paint paint)
        {
            using var p = paint.ToSk();
            sk.DrawPath(path.Sk, p);
        }

        public void DrawPoint(float x, float y, Paint paint)
        {
            using var p = paint.ToSk();
            sk.DrawPoint(x, y, p);
        }

        public void DrawColor(Color color, PorterDuff.Mode mode) =>
            sk.DrawColor(color.ToSk(), mode == PorterDuff.Mode.Clear ? SKBlendMode.Clear : SKBlendMode.SrcOver);

        internal void DrawBitmapScaled(Bitmap bitmap, int width, int height) =>
            sk.DrawBitmap(bitmap.Sk, SKRect.Create(width, height));

        internal void DrawView(Android.Views.View view)
        {
            sk.Save();
            sk.Translate(view.Left, view.Top);
            sk.ClipRect(SKRect.Create(view.Width, view.Height));
            view.Draw(this);
            sk.Restore();
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) => Bitmap = bitmap;
        public Bitmap Bitmap { get; }
    }
}
