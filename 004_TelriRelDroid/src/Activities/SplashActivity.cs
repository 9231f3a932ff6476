/*
 * The entry point. It picks the next screen and finishes, and NoHistory keeps it off the back
 * stack as well. An unsupported app version always leads to ForceUpdateActivity. A connection
 * failure raised during this check leaves the connection screen in charge. A stored user with a
 * valid token goes to the first unfinished setup step in a fixed order: profile fields, weight or
 * phase, reasons, questionnaire, then home. Anyone else goes to LandingActivity. The chosen screen
 * always receives a "Redirect" extra.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// The start and restart point: checks the app version, then sends a signed-out user to the
    /// landing screen and a signed-in one to the first setup step still open, or home.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true)]
    public class SplashActivity : BaseActivity
    {
        private readonly IUserService _userService;
        private readonly IRemoteConfigurationService _remoteConfigurationService;

        public SplashActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
            _remoteConfigurationService = TinyIoCContainer.Current.Resolve<IRemoteConfigurationService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_Splash);

            // The default for a user who isn't stored or whose token has expired.
            Type activityType = typeof(LandingActivity);
            var redirect = "";
            // Snapshot of the flag before the server call. If the version check fails and the
            // network handler sets the flag, the before and after values differ, which tells a
            // failure during this run from one handled earlier.
            var connectionErrorHandledBefore = ConnectionErrorHandled;
            if (!await _remoteConfigurationService.IsAppVersionSupportedByApi())
            {
                activityType = typeof(ForceUpdateActivity);
            }
            else if (ConnectionErrorHandled && !connectionErrorHandledBefore)
            {
                // The server could not be reached and the connection screen has opened; it stays
                // on top until its retry restarts from here.
                Finish();
                return;
            }
            else if (await _userService.GetStoredUserAsync() != null && !await _userService.IsBearerTokenExpiredAsync())
            {
                // Checked up front because it decides both whether the weight screen opens and
                // which redirect it gets.
                var phaseValid = await _userService.CheckUserPhaseAsync();
                if (!await _userService.CheckUserProfileFields())
                {
                    activityType = typeof(ProfileEditGeneralInfoActivity);
                }
                else if (!phaseValid || await _userService.CheckIfWeightUpdateNecessaryAsync())
                {
                    activityType = typeof(ProfileEditCurrentWeightActivity);
                    // For example, an ended phase gives the weight screen with Redirect
                    // "ActivityFactor". A valid phase with a weigh-in due gives the weight screen
                    // with an empty redirect.
                    redirect = phaseValid ? "" : "ActivityFactor";
                }
                else if (!await _userService.CheckUserReasonsAsync())
                {
                    activityType = typeof(TelradorReasonsActivity);
                }
                else if (!await _userService.CheckUserQuestionAnswersAsync())
                {
                    activityType = typeof(QuestionnaireActivity);
                }
                else
                {
                    activityType = typeof(HomeActivity);
                }
            }

            var intent = new Intent(this, activityType);
            // Always set, and empty unless the phase check chose "ActivityFactor".
            intent.PutExtra("Redirect", redirect);
            StartActivity(intent);
            Finish();
        }
    }
}
