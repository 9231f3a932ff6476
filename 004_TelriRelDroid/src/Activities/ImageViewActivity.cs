using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Com.Bumptech.Glide;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Shows the image of the "Url" extra (a full address) on the whole screen.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ImageViewActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_FullscreenImage);

            Glide.With(this).Load(Intent.GetStringExtra("Url")).Into(FindViewById<ImageView>(Resource.Id.FullscreenImage));
        }
    }
}
