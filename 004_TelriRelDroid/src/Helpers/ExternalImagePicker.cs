using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Provider;

namespace TelriRel.Droid.Helpers
{
    /// <summary>
    /// Asks the camera or the gallery app for an image and hands back its URI; the host activity
    /// passes its OnActivityResult on to OnActivityResult here.
    /// </summary>
    public class ExternalImagePicker
    {
        public enum Mode
        {
            Gallery,
            Camera
        }

        private static readonly Dictionary<int, TaskCompletionSource<Intent>> _pendingRequests = new Dictionary<int, TaskCompletionSource<Intent>>();
        private static int _nextRequestCode = 7000;
        private readonly Activity _host;

        public ExternalImagePicker(Activity host)
        {
            _host = host;
        }

        public static void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (!_pendingRequests.Remove(requestCode, out var request))
            {
                return;
            }

            if (resultCode == Result.Ok)
            {
                request.SetResult(data);
            }
            else
            {
                request.SetCanceled();
            }
        }

        /// <summary>
        /// The picked image, scaled down so that its longer side is at most scalePixels; null when
        /// the user cancels or the file is not an image.
        /// </summary>
        public async Task<Android.Net.Uri> GetAvatarImageUriAsync(Mode mode, int scalePixels)
        {
            Android.Net.Uri uri;
            try
            {
                uri = await GetImageUriAsync(mode);
            }
            catch (OperationCanceledException)
            {
                return null;
            }

            var bitmap = BitmapFactory.DecodeFile(uri.Path, new BitmapFactory.Options());
            if (bitmap == null)
            {
                return null;
            }
            var scale = (float)scalePixels / Math.Max(bitmap.Width, bitmap.Height);
            if (scale >= 1)
            {
                return uri;
            }

            var scaled = Bitmap.CreateScaledBitmap(bitmap, (int)(bitmap.Width * scale), (int)(bitmap.Height * scale), true);
            var path = NewImagePath();
            using (var stream = File.Create(path))
            {
                scaled.Compress(Bitmap.CompressFormat.Jpeg, 90, stream);
            }
            return Android.Net.Uri.Parse("file://" + path);
        }

        /// <summary>
        /// Throws OperationCanceledException when the user cancels.
        /// </summary>
        public async Task<Android.Net.Uri> GetImageUriAsync(Mode mode)
        {
            Intent intent;
            Android.Net.Uri output = null;
            if (mode == Mode.Camera)
            {
                // The camera app writes the photo to the file named in ExtraOutput.
                output = Android.Net.Uri.Parse("file://" + NewImagePath());
                intent = new Intent(MediaStore.ActionImageCapture);
                intent.PutExtra(MediaStore.ExtraOutput, output);
            }
            else
            {
                intent = new Intent(Intent.ActionPick);
                intent.SetType("image/*");
            }

            var request = new TaskCompletionSource<Intent>();
            var requestCode = _nextRequestCode++;
            _pendingRequests[requestCode] = request;
            _host.StartActivityForResult(intent, requestCode);

            var data = await request.Task;
            return output ?? data.Data;
        }

        private string NewImagePath()
        {
            return System.IO.Path.Combine(_host.CacheDir.AbsolutePath, Guid.NewGuid() + ".jpg");
        }
    }
}
