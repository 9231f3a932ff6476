/*
 * Opens the profile section. It sets the shared current section to Profile, inflates the common
 * section layout and adds the header and bottom toolbars. It then picks the fragment from the
 * intent's "Fragment" extra.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using TelriRel.Droid.Fragments;
using Telrador.Common.Models.Enum;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Icon = "@mipmap/icon")]
    public class ProfileSectionActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AttachComponentsLoader();

            var fragmentString = Intent.GetStringExtra("Fragment");

            // The static currentActivity is shared by all activities and is set before the
            // toolbars are added.
            BaseActivity.currentActivity = ActionName.Profile;

            var inflater = LayoutInflater;
            SetContentView(Resource.Layout.activity_section);
            
            var footerView = FindViewById<LinearLayout>(Resource.Id.layout_footer);
            var mainLayout = FindViewById<RelativeLayout>(Resource.Id.layout_main);

            AddHeaderToolbar(mainLayout);
            AddBottomToolbar(footerView, inflater);
            
            // Only the exact value "Progress" shows the progress fragment. A missing, empty or any
            // other value falls back to the overview fragment.
            if (!string.IsNullOrEmpty(fragmentString) && fragmentString == "Progress")
            {
                LoadFragment(new ProfileProgressFragment());
            }
            else
            {
                LoadFragment(new ProfileOverviewFragment());
            }
        }
    }
}
