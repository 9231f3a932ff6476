/*
 * Shows a confirmation screen after a password change, then returns to the splash screen by
 * itself. OnCreate sets the layout and the heading typefaces, waits ten seconds, starts
 * SplashActivity and finishes. The back press is overridden to do nothing.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Telrador.Common.Data;
using Telrador.Common.Models;
using Telrador.Common.Models.Enum;
using Fragment = Android.Support.V4.App.Fragment;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PasswordChangedActivity : BaseActivity
    {
        private Intent _intent;

        /// <summary>
        /// The empty override swallows back presses, so the timed redirect leads out of this
        /// screen.
        /// </summary>
        public override void OnBackPressed()
        { }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AttachComponentsLoader();

            SetContentView(Resource.Layout.activity_password_changed);
            _intent = new Intent(this, typeof(SplashActivity));

            var heading1 = FindViewById<TextView>(Resource.Id.Heading1);
            var logoText = FindViewById<TextView>(Resource.Id.splashLogoText);

            var headingCheckList = new List<TextView>()
            {
                logoText
            };

            var heading1CheckList = new List<TextView>()
            {
                heading1
            };

            _base.SetHeadingTypeFace(headingCheckList, heading1CheckList);
            // Waits 10000 ms before redirecting; because it is awaited, the UI thread stays free
            // in the meantime.
            await System.Threading.Tasks.Task.Delay(10000);
            StartActivity(_intent);
            // Finish removes this screen from the back stack, so the splash screen cannot return
            // to it.
            Finish();
        }
    }
}
