/*
 * Shows the confirmation screen that follows profile setup. Its single button opens the home
 * screen and closes this one.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ProfileSetupSuccessActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            SetContentView(Resource.Layout.profile_setup_success_layout);

            var goToHome = FindViewById<Button>(Resource.Id.homePageButton);
            var headerField = FindViewById<TextView>(Resource.Id.headerField);
            var subheaderField = FindViewById<TextView>(Resource.Id.subheaderField);

            // The subheader goes in the first list, and the header and button go in the second,
            // matching the edit-weight screen.
            _base.SetHeadingTypeFace(new List<TextView> {subheaderField}, new List<TextView> {headerField, goToHome});

            goToHome.Click += delegate
            {
                var intent = new Intent(this, typeof(HomeActivity));
                StartActivity(intent);
                // Finishing here means back from the home screen does not return to this
                // confirmation.
                Finish();
            };
        }
    }
}
