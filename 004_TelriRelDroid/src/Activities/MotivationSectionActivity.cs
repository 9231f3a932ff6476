/*
 * Opens the motivation section. After the base setup and the components loader, it marks the
 * shared current section as Motivation and inflates the common section layout. It then attaches
 * the header and bottom toolbars and loads the today's-plan fragment.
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
    public class MotivationSectionActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AttachComponentsLoader();

            // currentActivity is a static field on BaseActivity, so every activity shares this
            // value. It is set here before the toolbars are built.
            BaseActivity.currentActivity = ActionName.Motivation;

            var inflater = LayoutInflater;
            SetContentView(Resource.Layout.activity_section);

            var fragment = new MotivationTodaysPlanFragment();
            var footerView = FindViewById<LinearLayout>(Resource.Id.layout_footer);
            var mainLayout = FindViewById<RelativeLayout>(Resource.Id.layout_main);

            AddHeaderToolbar(mainLayout);
            AddBottomToolbar(footerView, inflater);
            LoadFragment(fragment);
            
        }
    }
}
