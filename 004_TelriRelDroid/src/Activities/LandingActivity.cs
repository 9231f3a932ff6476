/*
 * The signed-out start screen. Each button opens its screen and finishes this one.
 */
using System.Collections.Generic;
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
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_Landing);

            Button signInButton = FindViewById<Button>(Resource.Id.SignIn);
            Button registerButton = FindViewById<Button>(Resource.Id.Register);

            _base.SetHeadingTypeFace(null, new List<TextView>() { signInButton, registerButton }, null);

            signInButton.Click += (sender, e) =>
            {
                StartActivity(new Intent(this, typeof(SignInActivity)));
                // Finishing means Back from sign-in doesn't return here. RegistrationActivity
                // overrides Back to restart this screen.
                Finish();
            };
            registerButton.Click += (sender, e) =>
            {
                StartActivity(new Intent(this, typeof(RegistrationActivity)));
                Finish();
            };
        }
    }
}
