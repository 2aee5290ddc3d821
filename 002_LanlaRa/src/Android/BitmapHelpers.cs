using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;


namespace LanlaRa.Android
{
	public static class BitmapHelpers
	{
		public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
		{

			// First we get the the dimensions of the file on disk
			BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
			BitmapFactory.DecodeFile (fileName, options);

			// Next we calculate the ratio that we need to resize the image by
			// in order to fit the requested dimensions.
			int outHeight = options.OutHeight;
			int outWidth = options.OutWidth;
			int inSampleSize = 1;

			if (outHeight > height || outWidth > width)
			{
				// Divides the shorter side by its target size, so the image may still be larger
				// than the box on the other side.
				inSampleSize = outWidth > outHeight
					? outHeight / height
					: outWidth / width;
			}

			// Now we will load the image and have BitmapFactory resize it for us.
			options.InSampleSize = inSampleSize;
			options.InJustDecodeBounds = false;

			try
			{
				Bitmap resizedBitmap = BitmapFactory.DecodeFile (fileName, options);

				return resizedBitmap;
			}
			catch (System.OutOfMemoryException)
			{
				// Out of memory while decoding gives null instead of an exception, so callers must
				// check for it.
				System.GC.Collect ();
				return null;
			}
		}

		public static void RecycleBitmap (this ImageView imageView)
		{
			if (imageView == null)
				return;

			var drawable = imageView.Drawable;

			// Assumes the drawable is a BitmapDrawable; any other type throws an
			// InvalidCastException.
			if (drawable != null)
				((BitmapDrawable)drawable).Bitmap.Recycle ();
		}
	}
}
