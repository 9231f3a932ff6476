using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Plays the video of the "Url" extra (a full address) on the whole screen.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class VideoViewActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_FullscreenVideo);

            var videoView = FindViewById<VideoView>(Resource.Id.VideoView);
            videoView.SetVideoURI(Android.Net.Uri.Parse(Intent.GetStringExtra("Url")));
            videoView.Start();
        }
    }
}
