using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using TelriRel.Droid.Fragments;
using Telrador.Common.Models.Enum;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Hosts the supplement section: marks it as current for the shared toolbars and shows today's
    /// supplement plan; the header's tabs switch to the products.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SupplementSectionActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            // Set before the toolbars are built, which read it for the tabs.
            BaseActivity.currentActivity = ActionName.Supplements;

            var inflater = LayoutInflater;
            SetContentView(Resource.Layout.activity_section);

            AddHeaderToolbar(FindViewById<RelativeLayout>(Resource.Id.layout_main));
            AddBottomToolbar(FindViewById<LinearLayout>(Resource.Id.layout_footer), inflater);
            LoadFragment(new SupplementTodaysPlanFragment());
        }
    }
}
