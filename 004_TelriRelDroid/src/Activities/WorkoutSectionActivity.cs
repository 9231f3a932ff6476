/*
 * Opens the workout section. It marks the shared current section as Workout and inflates the
 * common section layout. It then attaches the header and bottom toolbars and loads the
 * today's-plan fragment.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Fragments;
using Telrador.Common.Models.Enum;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class WorkoutSectionActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AttachComponentsLoader();

            // currentActivity is static on BaseActivity, so this value is shared with every
            // activity and set before the toolbars are built.
            BaseActivity.currentActivity = ActionName.Workout;

            var inflater = LayoutInflater;
            SetContentView(Resource.Layout.activity_section);

            var fragment = new WorkoutTodaysPlanFragment();
            var mainLayout = FindViewById<RelativeLayout>(Resource.Id.layout_main);
            var footerView = FindViewById<LinearLayout>(Resource.Id.layout_footer);

            AddHeaderToolbar(mainLayout);
            AddBottomToolbar(footerView, inflater);
            LoadFragment(fragment);
        }
    }
}
