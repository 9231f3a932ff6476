/*
 * Launcher entry point that shows the splash theme, hands straight off to SplashActivity and
 * finishes itself; NoHistory keeps it out of the back stack.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;

namespace TelriRel.Droid.Activities
{
    [Activity(Label = "@string/app_name", MainLauncher = true, Icon = "@mipmap/icon", Theme = "@style/Theme.Splash", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, NoHistory = true)]
    public class InitActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // An intent carrying the run_transparent extra just closes this activity without
            // starting the splash.
            if (Intent.HasExtra("run_transparent"))
            {
                Finish();
                return;
            }

            var intent = new Intent(this, typeof(SplashActivity));
            StartActivity(intent);
            Finish();
        }
    }
}
