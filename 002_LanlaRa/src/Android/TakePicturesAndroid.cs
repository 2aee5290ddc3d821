/*
 * Android side of the ITakePictures service, registered with the Xamarin.Forms DependencyService,
 * whose methods only launch one of three short-lived activities. PictureActivity asks for camera
 * and storage permissions, takes a photo through the Media plugin, shrinks it by width and adds it
 * as an Image to GlobaleVariablen.dr's own-car or other-car list. PickerActivity shrinks a picked
 * photo the same way but stores PNG bytes in GlobaleVariablen.attachmentBytes and refreshes
 * GlobaleVariablen.nt. Internet writes GlobaleVariablen.isConnected. Results travel only through
 * these shared static fields, and each activity closes itself with OnBackPressed when done.
 */
using System;
using Android.Content;
using PortableApp;
using System.IO;
using Java.IO;
using Android.Content.PM;
using Xamarin.Forms;
using DriverDS;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using System.Threading.Tasks;
using System.Collections.Generic;
using Android.Provider;
using LanlaRa.Android;
using Media = Plugin.Media.CrossMedia;
using Plugin.Media.Abstractions;
using Android.App;
using File = Java.IO.File;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

[assembly: Dependency(typeof(TakePicturesAndroid))]
namespace LanlaRa.Android
{
    public class TakePicturesAndroid : ITakePictures
    {
        public TakePicturesAndroid()
        {

        }

        /// <summary>
        /// Starts PictureActivity from the Forms context and returns at once, before any photo
        /// exists.
        /// </summary>
        public void takePicture()
        {
            Intent i = new Intent(Xamarin.Forms.Forms.Context, typeof(PictureActivity));
            Xamarin.Forms.Forms.Context.StartActivity(i);
        }

        public void selectPicture()
        {
            Intent i = new Intent(Xamarin.Forms.Forms.Context, typeof(PickerActivity));
            Xamarin.Forms.Forms.Context.StartActivity(i);
        }


        /// <summary>
        /// The awaited task only launches the Internet activity; GlobaleVariablen.isConnected is
        /// written later, when that activity's OnCreate runs, so it may not be updated yet when
        /// this await completes.
        /// </summary>
        public async Task isConnected()
        {
            await Task.Run(() =>
            {
                Intent i = new Intent(Xamarin.Forms.Forms.Context, typeof(Internet));
                Xamarin.Forms.Forms.Context.StartActivity(i);


            });
        }

        /// <summary>
        /// Maps the concrete ImageSource type (URI, file or stream) to the matching Forms Android
        /// handler; any other type yields null.
        /// </summary>
        static IImageSourceHandler GetHandler(Xamarin.Forms.ImageSource source)
        {
            IImageSourceHandler returnValue = null;
            if (source is UriImageSource)
            {
                returnValue = new ImageLoaderSourceHandler();
            }
            else if (source is FileImageSource)
            {
                returnValue = new FileImageSourceHandler();
            }
            else if (source is StreamImageSource)
            {
                returnValue = new StreamImagesourceHandler();
            }

            return returnValue;
        }

        async Task<Bitmap> GetBitmapAsync(Xamarin.Forms.ImageSource source)
        {
            return await GetHandler(source).LoadImageAsync(source, Xamarin.Forms.Forms.Context);
        }

        /// <summary>
        /// Turns a Forms Image back into bytes by decoding its source to a native Bitmap and
        /// recompressing it; PNG is lossless, so the quality argument 0 does not lower quality.
        /// </summary>
        public async Task<byte[]> createArrayfromImage(Xamarin.Forms.Image image)
        {
            Bitmap bitmap = await GetBitmapAsync(image.Source);

                byte[] pictureBytes;
                using (MemoryStream ms = new MemoryStream())
                {
                    bitmap.Compress(Bitmap.CompressFormat.Png, 0, ms);
                    pictureBytes = ms.ToArray();
                }

                return pictureBytes;
       }

    }



    [Activity(Label = "Picture", NoHistory = false)]
    public class PictureActivity : Activity
    {
        public File _file;
        public File _dir;
        public Bitmap bitmap;
        private Bitmap resizedBitmap;
        private byte[] pictureBytes;
        private Image i_picture = new Image();
        private Image i = new Image();

        /// <summary>
        /// Request code that OnRequestPermissionsResult matches to recognise this activity's own
        /// permission request.
        /// </summary>
        const int RequestIdPermissionTakePicture = 0;
        List<string> PermissionsTakePicture = new List<string>();
        /// <summary>
        /// Initialises the Media plugin first, then requests only the permissions not yet granted;
        /// if none are missing, the photo flow starts directly.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            await Media.Current.Initialize();


            if (CheckSelfPermission(global::Android.Manifest.Permission.Camera) != Permission.Granted)
            {

                PermissionsTakePicture.Add(global::Android.Manifest.Permission.Camera);
            }
            if (CheckSelfPermission(global::Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {

                PermissionsTakePicture.Add(global::Android.Manifest.Permission.WriteExternalStorage);
            }

            if (PermissionsTakePicture.Count > 0)
            {
                RequestPermissions(PermissionsTakePicture.ToArray(), RequestIdPermissionTakePicture);
            }
            else
            {
                MainTasks();
            }


        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {

            // Results for other request codes are ignored; a single denied entry closes the
            // activity without taking a picture.
            if (requestCode == RequestIdPermissionTakePicture)
            {
                // An empty grantResults, as when the request is cancelled, counts as denied.
                Boolean permitted = grantResults.Length > 0;
                foreach (Permission mm in grantResults)
                {
                    if (mm != Permission.Granted)
                    {
                        permitted = false;
                    }
                }

                if (permitted == true)
                {

                    MainTasks();
                }
                else
                {
                    OnBackPressed();
                }

            }
        }
        void MainTasks()
        {
            // The directory is created only when some app handles ActionImageCapture, but
            // TakeAPicture runs either way and relies on the plugin's own camera check.
            if (IsThereAnAppToTakePictures())
            {
                CreateDirectoryForPictures();
            }
            TakeAPicture();
        }
        bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            IList<global::Android.Content.PM.ResolveInfo> availableActivities =
                this.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }
        void CreateDirectoryForPictures()
        {
            // Public Pictures directory plus the same subfolder name later passed to
            // TakePhotoAsync; Mkdirs also creates missing parent folders.
            _dir = new File(
                global::Android.OS.Environment.GetExternalStoragePublicDirectory(
                    global::Android.OS.Environment.DirectoryPictures), "LANVENOAppDamages");
            if (!_dir.Exists())
            {
                _dir.Mkdirs();
            }
        }

        public async void TakeAPicture()
        {


            if (!Media.Current.IsCameraAvailable)
            {
                System.Console.WriteLine("No camera!");
                OnBackPressed();
                return;
            }


            // Each shot gets a GUID-based name so repeated photos do not overwrite each other; a
            // null result means the capture was cancelled.
            var file = await Media.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {
                PhotoSize = PhotoSize.Full,
                Directory = "LANVENOAppDamages",
                Name = $"Damage_{Guid.NewGuid()}.png"

            });

            if (file == null)

            {
                OnBackPressed();
            }
            else
            {
                // StorePicture contains no await, so it finishes reading the stream before this
                // using block disposes it.
                using (Stream stream = file.GetStream())
                {
                    StorePicture(stream);
                }
            }

        }
        public Bitmap GetAPicture()
        {
            return bitmap;
        }

        protected async void StorePicture(Stream src)
        {
            byte[] pictureBytes;

            double maxSize = 720;

            // The stream is rewound before each decode because the bounds-only pass consumes it;
            // with InJustDecodeBounds set only OutWidth and OutHeight are filled and no pixels are
            // allocated.
            src.Position = 0;
            var options = new BitmapFactory.Options
            {
                InJustDecodeBounds = true
            };
            BitmapFactory.DecodeStream(src, null, options);

            //calculating the scaling factor
            double scaling = options.OutWidth;
            int sampleSize = 1;

            if (scaling > maxSize)
            {
                // Only width counts: for 3000 pixels, 3000/720 gives 4 and the remainder 120 bumps
                // it to 5, aiming at 600 pixels wide; exactly 1440 gives 2 with no bump. The
                // decoder may round the value down to a power of two, so the result can stay wider
                // than 720.
                sampleSize = (int)(scaling / maxSize);

                if ((scaling % maxSize) > 0.0)
                    sampleSize++;
            }

            options.InSampleSize = sampleSize;
            options.InJustDecodeBounds = false;
            src.Position = 0;

            resizedBitmap = BitmapFactory.DecodeStream(src, null, options);


            using (MemoryStream ms = new MemoryStream())
            {
                resizedBitmap.Compress(Bitmap.CompressFormat.Png, 0, ms);
                pictureBytes = ms.ToArray();
            }
            // The native bitmap is freed right after its PNG bytes are copied, so nothing below
            // may use resizedBitmap.
            resizedBitmap.Recycle();
            // The lambda opens a fresh MemoryStream over the captured bytes each time Forms loads
            // the source, since a consumed stream cannot be reread.
            i.Source = ImageSource.FromStream(() => new MemoryStream(pictureBytes));
            i.HeightRequest = 200;
            i.WidthRequest = 200;

            // isMyCarSelected decides which of dr's photo lists receives the 200x200 preview.
            if (GlobaleVariablen.isMyCarSelected)
            {
                GlobaleVariablen.dr.YourCarFotos.Add(i);
            }
            else
            {
                GlobaleVariablen.dr.OtherCarFotos.Add(i);
            }
            
            i = null;
            // The shared counter and tp's refresh are triggered before this activity asks to
            // close.
            GlobaleVariablen.damageReportClose += 1;
            GlobaleVariablen.tp.OnPageAppearing();
            OnBackPressed();
        }

    }
    [Activity(Label = "Picker", NoHistory = false)]
    public class PickerActivity : Activity
    {
        public Bitmap bitmap;
        private Bitmap resizedBitmap;
        private byte[] pictureBytes;
        private Image i_picture = new Image();
        private Image i = new Image();
        /// <summary>
        /// Starts the picker immediately; unlike PictureActivity it requests no permissions.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SelectAPicture();
        }


        public async void SelectAPicture()
        {


            // Closes without a result when the plugin reports picking as unsupported, and likewise
            // when PickPhotoAsync returns null.
            if (!Media.Current.IsPickPhotoSupported)
            {
                System.Console.WriteLine("No camera!");
                OnBackPressed();
                return;
            }


            var file = await Media.Current.PickPhotoAsync(new PickMediaOptions
            {
                PhotoSize = PhotoSize.Full

            });

            if (file == null)

            {
                OnBackPressed();
            }
            else
            {

                StorePicture(file);
            }
        }

        /// <summary>
        /// Same width-based sampling as PictureActivity.StorePicture, but decoding from the picked
        /// file's path twice, once for bounds and once for pixels.
        /// </summary>
        protected async void StorePicture(MediaFile file)
        {
            double maxSize = 720;

            var options = new BitmapFactory.Options
            {
                InJustDecodeBounds = true
            };
            BitmapFactory.DecodeFile(file.Path, options);

            //calculating the scaling factor
            double scaling = options.OutWidth;
            int sampleSize = 1;

            if (scaling > maxSize)
            {
                sampleSize = (int)(scaling / maxSize);

                if ((scaling % maxSize) > 0.0)
                    sampleSize++;
            }

            options.InSampleSize = sampleSize;
            options.InJustDecodeBounds = false;

            resizedBitmap = BitmapFactory.DecodeFile(file.Path, options);


            using (MemoryStream ms = new MemoryStream())
            {
                resizedBitmap.Compress(Bitmap.CompressFormat.Png, 0, ms);
                pictureBytes = ms.ToArray();
            }
            resizedBitmap.Recycle();

            i.Source = ImageSource.FromStream(() => new MemoryStream(pictureBytes));
            i.HeightRequest = 200;
            i.WidthRequest = 200;

            // The attachment list is created on first use; the Image is then turned back into PNG
            // bytes by createArrayfromImage, which decodes the stream source again.
            if (GlobaleVariablen.attachmentBytes == null)
            {
                GlobaleVariablen.attachmentBytes = new List<byte[]>();
            }
            GlobaleVariablen.attachmentBytes.Add(await createArrayfromImage(i));
            // OnBackPressed only asks the activity to finish; the counters and
            // nt.reloadAttachments below still run afterwards in this method.
            OnBackPressed();
            GlobaleVariablen.damageReportClose += 1;
            GlobaleVariablen.nt.count += 1;
            GlobaleVariablen.nt.reloadAttachments();

        }
        public async Task<byte[]> createArrayfromImage(Xamarin.Forms.Image image)
        {
            Bitmap bitmap = await GetBitmapAsync(image.Source);

            byte[] pictureBytes;
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 0, ms);
                pictureBytes = ms.ToArray();
            }

            return pictureBytes;
        }
        async Task<Bitmap> GetBitmapAsync(Xamarin.Forms.ImageSource source)
        {
            return await GetHandler(source).LoadImageAsync(source, Xamarin.Forms.Forms.Context);
        }

        /// <summary>
        /// Same type-to-handler mapping as TakePicturesAndroid.GetHandler; from StorePicture the
        /// source is a StreamImageSource.
        /// </summary>
        static IImageSourceHandler GetHandler(Xamarin.Forms.ImageSource source)
        {
            IImageSourceHandler returnValue = null;
            if (source is UriImageSource)
            {
                returnValue = new ImageLoaderSourceHandler();
            }
            else if (source is FileImageSource)
            {
                returnValue = new FileImageSourceHandler();
            }
            else if (source is StreamImageSource)
            {
                returnValue = new StreamImagesourceHandler();
            }

            return returnValue;
        }
    }

    [Activity(Label = "Internet", NoHistory = false)]
    public class Internet : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // An invisible, transparent layout keeps the activity from showing anything while the
            // check runs.
            var layout = new LinearLayout(this);
            layout.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
            layout.Visibility = ViewStates.Invisible;
            this.SetContentView(layout);
            DetectNetwork();
        }
        async void DetectNetwork()
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);


            // ActiveNetworkInfo is null when there is no default network; that case and a network
            // that exists but is not connected both set the flag to false.
            NetworkInfo network = connectivityManager.ActiveNetworkInfo;

            if (network != null && network.IsConnected)
            {
                GlobaleVariablen.isConnected = true;
                
            }
            else
            {
                GlobaleVariablen.isConnected = false;
            }
            // Finishes right after writing the flag, returning to the page that launched it.
            OnBackPressed();

        }
    }

}
