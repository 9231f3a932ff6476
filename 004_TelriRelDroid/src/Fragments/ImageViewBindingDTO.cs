/*
 * Holds a media file and an Android view together, so both travel as one object.
 */
using Android.Views;
using Telrador.Common.Models.Media;

namespace TelriRel.Droid.Fragments
{
    internal class ImageViewBindingDTO
    {
        public MediaFile File { get; set; }
        public View View { get; set; }
    }
}
