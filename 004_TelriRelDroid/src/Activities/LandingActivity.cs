using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// The signed-out start screen: sign in, or register.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LandingActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Layout_Landing);

            FindViewById<Button>(Resource.Id.SignIn).Click += (sender, e) =>
            {
                StartActivity(new Intent(this, typeof(SignInActivity)));
                Finish();
            };
            FindViewById<Button>(Resource.Id.Register).Click += (sender, e) =>
            {
                StartActivity(new Intent(this, typeof(RegistrationActivity)));
                Finish();
            };
        }
    }
}
