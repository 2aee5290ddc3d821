// Stand-in for Plugin.Media (Xam.Plugin.Media): the camera and the gallery hand back the file the
// device put there (Phone.CameraFile / Phone.GalleryFile), each taken by one request, or null
// (the user cancelled) when they hold none.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new PhoneMedia();

        class PhoneMedia : IMedia
        {
            /// <summary>
            /// IsCameraAvailable is true whatever the phone holds, while Plugin.Media on Android
            /// reads it from the device and gives true only when the device has a camera.
            /// </summary>
            public bool IsCameraAvailable => true;
            public bool IsPickPhotoSupported => true;

            public Task<bool> Initialize() => Task.FromResult(true);

            /// <summary>The camera's photo is stored as Pictures/Directory/Name on the phone's storage.</summary>
            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
            {
                string taken = Phone.CameraFile;
                Phone.CameraFile = null;
                if (taken == null) return Task.FromResult<MediaFile>(null);
                var dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), options.Directory ?? "");
                dir.Mkdirs();
                string path = System.IO.Path.Combine(dir.Path, options.Name ?? "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".jpg");
                File.Copy(taken, path, true);
                return Task.FromResult(new MediaFile(path));
            }

            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options)
            {
                string picked = Phone.GalleryFile;
                Phone.GalleryFile = null;
                return Task.FromResult(picked == null ? null : new MediaFile(System.IO.Path.GetFullPath(picked)));
            }
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Full }

    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsPickPhotoSupported { get; }
        Task<bool> Initialize();
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }

    public class StoreCameraMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
        public string Directory { get; set; }
        public string Name { get; set; }
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
    }

    public sealed class MediaFile
    {
        public MediaFile(string path) => Path = path;
        public string Path { get; }
        public Stream GetStream() => File.OpenRead(Path);
    }
}
