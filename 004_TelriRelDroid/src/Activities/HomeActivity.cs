/*
 * Builds the home dashboard when the activity is created. After the layout is set, the header and
 * bottom toolbars are attached, then the shared base helper fills each section into its own
 * container in a fixed order. The start-program section is added only while the user service
 * reports the program as not started; the other sections are added on every creation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Telrador.Common.Models.Enum;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// The home dashboard: progress, the daily product plan, the start-program section while the
    /// program has not started, the shop link and today's workout, meal and motivation ideas.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class HomeActivity : BaseActivity
    {
        private IUserService _userService;

        public HomeActivity()
        {
            // Resolved from the shared TinyIoC container at construction, so the service must be
            // registered before Android creates this activity.
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            // Set before the toolbars are built, which read it to disable this section's button.
            BaseActivity.currentActivity = ActionName.Home;

            var inflater = LayoutInflater;
            // The layout must be set before the FindViewById calls below, which look up containers
            // inside it.
            SetContentView(Resource.Layout.Layout_Home);

            AddHeaderToolbar(FindViewById<RelativeLayout>(Resource.Id.layout_main));
            AddBottomToolbar(FindViewById<LinearLayout>(Resource.Id.layout_footer), inflater);

            await _base.AddProgressSection(FindViewById<LinearLayout>(Resource.Id.YourProgressParentLayout), inflater);
            // After StartProgramActivity starts the program, the new home screen skips this
            // section.
            if (!await _userService.CheckProgramStartedAsync())
            {
                await _base.AddStartProgramSectionAsync(FindViewById<LinearLayout>(Resource.Id.program_items), inflater);
            }
            await _base.AddDailyProductPlanSectionAsync(FindViewById<LinearLayout>(Resource.Id.DailyProductPlanLayout), inflater);
            _base.AddGetTelradorProductsSectionAsync(FindViewById<LinearLayout>(Resource.Id.TelradorProductWrapper), inflater);
            await _base.AddWorkoutIdea(FindViewById<LinearLayout>(Resource.Id.dailyWorkoutLayout), inflater);
            // Passes the current local hour, 0 to 23, for example 13 at 1:30 pm.
            await _base.AddMealIdeas(FindViewById<LinearLayout>(Resource.Id.DailyMealLayout), inflater, System.DateTime.Now.Hour, true);
            await _base.AddMotivationIdea(FindViewById<LinearLayout>(Resource.Id.DailyMotivationsLayout), inflater, fromActivity: true);
        }
    }
}
