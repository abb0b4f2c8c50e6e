// Stand-in for Xam.Plugin.Media on the Android device stand-in: the camera and the gallery return
// the image file the device runner gave them (null when none: the user cancelled). A photo taken
// with SaveToAlbum is also kept in the device's DCIM/ folder.
using System.IO;
using System.Threading.Tasks;
using Android;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new DeviceMedia();

        private class DeviceMedia : IMedia
        {
            /// <summary>
            /// Fixed to true here, where the plugin checks that the device has a camera.
            /// </summary>
            public bool IsCameraAvailable => true;
            public bool IsTakePhotoSupported => true;
            public bool IsPickPhotoSupported => true;

            public Task<bool> Initialize() => Task.FromResult(true);

            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
            {
                // No camera app opens here: the file the runner set comes back once, and null
                // stands for a cancelled capture.
                var image = DeviceStandIn.CameraImage;
                DeviceStandIn.CameraImage = null;
                if (image != null && options.SaveToAlbum)
                {
                    var album = Directory.CreateDirectory(Path.Combine(DeviceStandIn.Root, "DCIM")).FullName;
                    File.Copy(image, Path.Combine(album, Path.GetFileName(image)), true);
                    DeviceStandIn.Out.WriteLine("Camera: photo saved to the album");
                }
                return Task.FromResult(image == null ? null : new MediaFile(image));
            }

            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options)
            {
                var image = DeviceStandIn.GalleryImage;
                DeviceStandIn.GalleryImage = null;
                return Task.FromResult(image == null ? null : new MediaFile(image));
            }
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        Task<bool> Initialize();
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options);
    }

    public class StoreCameraMediaOptions
    {
        public bool SaveToAlbum { get; set; }
    }

    public class PickMediaOptions
    {
    }

    public class MediaFile
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStreamWithImageRotatedForExternalStorage() => File.OpenRead(Path);
    }
}
