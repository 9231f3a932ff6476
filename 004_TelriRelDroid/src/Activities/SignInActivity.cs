/*
 * Signs a user in with email and password, then routes them to the first setup screen that still
 * needs attention, or to the home screen. The sign-in button clears stored user data and runs
 * ValidateData, which checks the email with the user service and authenticates. On success it
 * stores the user, aligns the app language with the user's locale and runs a series of profile
 * checks whose results pick the next activity. Before leaving, SubscribeNotificationsForUser
 * creates default reminders once through SetDefaultReminders, subscribes to the reminder Firebase
 * topics and logs a sign-in analytics event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Firebase;
using Firebase.Analytics;
using Firebase.Iid;
using Firebase.Messaging;
using IdentityModel.OidcClient;
using Auth0.OidcClient;
using Java.Util;
using Telrador.Common.Models.Domain.Settings;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// With SingleTop, an intent for this activity while it is already on top reuses that instance
    /// instead of creating another; the intent filter lets browsable view intents with the given
    /// scheme, host and path prefix open it.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", LaunchMode = LaunchMode.SingleTop, Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "com.telrador.droid", DataHost = "login.example", DataPathPrefix = "/android/com.telrador.droid/callback")]
    public class SignInActivity : BaseActivity
    {
        private readonly IUserService _userService;
        private readonly INotificationService _notificationService;
        private readonly ILocalSettingsService _localSettingsService;
        private readonly AuthorizeState _authState;
      
        private readonly Auth0Client _client;
        // These flags are reset at the start of every ValidateData call and only hold the outcome
        // of the latest attempt.
        private bool emailValid = false;
        private bool passwordValid = false;
        private bool userExists = false;
        

        public SignInActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
            _notificationService = TinyIoCContainer.Current.Resolve<INotificationService>();
            _localSettingsService = TinyIoCContainer.Current.Resolve<ILocalSettingsService>();
        }

        // Back always opens the landing screen and closes sign-in, instead of returning to the
        // previous entry.
        public override void OnBackPressed()
        {
            var loginIntent = new Intent(this, typeof(LandingActivity));

            StartActivity(loginIntent);
            Finish();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            SetContentView(Resource.Layout.sign_in);

            TextView signInText = FindViewById<TextView>(Resource.Id.signInText);
            ImageView backButton = FindViewById<ImageView>(Resource.Id.backButton);
            Button signInButton = FindViewById<Button>(Resource.Id.signInButton);
            var forgotPasswordButton = FindViewById<Button>(Resource.Id.forgotPasswordButton);
            var emailField = FindViewById<EditText>(Resource.Id.email);
            var passwordField = FindViewById<EditText>(Resource.Id.password);
            var emailMessage = FindViewById<TextView>(Resource.Id.emailMessage);
            var passwordMessage = FindViewById<TextView>(Resource.Id.passwordMessage);
            var loadingSpinner = FindViewById<ProgressBar>(Resource.Id.loadingSpinner);

            var loginSucceed = FindViewById<ImageView>(Resource.Id.loginSucceedImage);

            var headline = new List<TextView> { signInButton, signInText };

            _base.SetHeadingTypeFace(null, headline);

            // An email passed in the "email" extra pre-fills the field; without it the field
            // starts empty.
            var passedEmail = Intent.GetStringExtra("email");

            emailField.Text = passedEmail ?? "";

            signInButton.Click += async (sender, e) => {
                // The spinner replaces both buttons while the attempt runs; each failure branch
                // below restores them, and success navigates away instead.
                loadingSpinner.Visibility = ViewStates.Visible;
                signInButton.Visibility = ViewStates.Gone;
                forgotPasswordButton.Visibility = ViewStates.Gone;

                // Any previously stored user data is wiped before the new credentials are checked,
                // even when the attempt then fails.
                await _userService.DestroyLocalDataAsync();

                if (await ValidateData(emailField, emailMessage, passwordField, passwordMessage))
                {
                    var intent = new Intent();
                    Type activityType = null;
                    var redirect = "";

                    var user = await _userService.GetUserByEmailAsync(emailField.Text);

                    if (user != null)
                    {
                        // tokenStored gates both locale branches below, so a failed store leaves
                        // the language untouched.
                        var tokenStored = await _userService.StoreUserAsync(user);

                        var deviceLocale = Resources.Configuration.Locale;

                        // A user with no saved locale adopts the device language, which is also
                        // sent to the service; otherwise a differing locale switches the app
                        // configuration to English for "en" and to German for any other value, so
                        // "fr" gives German.
                        if (user.Locale == null && tokenStored)
                        {
                            user.Locale = deviceLocale.Language;

                            await _userService.ChangeApplicationLanguageAsync(deviceLocale.Language, user.Email);
                        }
                        else if(deviceLocale.Language != user.Locale && tokenStored)
                        {
                            Resources.Configuration.SetLocale(user.Locale == "en" ? Locale.English : Locale.German);
                            Resources.UpdateConfiguration(Resources.Configuration, Resources.DisplayMetrics);
                        }

                        var phaseValid = await _userService.CheckUserPhaseAsync();
                        var updateProfileRequired = await _userService.CheckIfWeightUpdateNecessaryAsync();
                        var profileValid = await _userService.CheckUserProfileFields();
                        var telradorReasonsValid = await _userService.CheckUserReasonsAsync();
                        var questionsValid = await _userService.CheckUserQuestionAnswersAsync();

                        // The checks run in order and each later match overwrites activityType, so
                        // the precedence is profile fields, then weight or phase, then reasons,
                        // then questions; for example, missing answers plus missing profile fields
                        // lead to the general info editor.
                        if (!questionsValid)
                        {
                            activityType = typeof(QuestionnaireActivity);
                        }

                        if (!telradorReasonsValid)
                        {
                            activityType = typeof(TelradorReasonsActivity);
                        }

                        // An invalid phase also goes to the weight editor but sets redirect to
                        // "ActivityFactor"; a required weight update alone leaves redirect empty.
                        if (updateProfileRequired || !phaseValid)
                        {
                            activityType = typeof(ProfileEditCurrentWeightActivity);
                            
                            // would lead to a redirect in ProfileEditActivityFactor back to the Main Phases Activity
                            if (!phaseValid)
                            {
                                redirect = "ActivityFactor";
                            }
                        }

                        // Redirect to the Profile Edit if some profile fields are missing
                        if (!profileValid)
                        {
                            activityType = typeof(ProfileEditGeneralInfoActivity);
                        }

                        // Base redirect is fine if this is run
                        if (phaseValid && profileValid && telradorReasonsValid && questionsValid && !updateProfileRequired)
                        {
                            // The daily calorie intake is requested only on the home path, before
                            // navigation.
                            await _userService.GetDailyCalorieIntakeAsync(user.Id);
                            activityType = typeof(HomeActivity);
                        }
                        
                        await StoreApplicationData();
                        await SubscribeNotificationsForUser();
                        
                        // activityType cannot be null here: Home is chosen when all checks pass,
                        // and every failing check sets its own target above.
                        intent = new Intent(this, activityType);

                        // Redirect is always sent, as an empty string unless the phase check
                        // failed; Finish removes sign-in from the back stack.
                        intent.PutExtra("Redirect", redirect);
                        StartActivity(intent);
                        Finish();
                    }
                    else
                    {
                        // No user record exists for this email, so the buttons are restored and no
                        // extra message is shown.
                        loadingSpinner.Visibility = ViewStates.Gone;
                        signInButton.Visibility = ViewStates.Visible;
                        forgotPasswordButton.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    loadingSpinner.Visibility = ViewStates.Gone;
                    signInButton.Visibility = ViewStates.Visible;
                    forgotPasswordButton.Visibility = ViewStates.Visible;
                }
            };

            forgotPasswordButton.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(ForgotPasswordEmailActivity));

                this.StartActivity(intent);
            };

            backButton.Click += (sender, e) => OnBackPressed();
        }

        private async Task<bool> ValidateData(EditText email, TextView emailMessage, EditText password, TextView passwordMessage)
        {
            passwordValid = false;
            emailValid = false;
            userExists = false;

            var emailValue = email.Text;
            var passwordValue = password.Text;

            passwordValid = passwordValue.Length > 0;
            emailValid = emailValue.Length > 0;

            // emailValid takes the result of the service's lookup of the address, and
            // authentication is attempted only for a known email.
            emailValid = await _userService.CheckUserByEmailAsync(emailValue);

            if (emailValid)
            {
                try
                {
                    // A null token counts as a failed sign-in, and so does any exception thrown
                    // during authentication.
                    var token = await _userService.AuthenticateAsync(emailValue, passwordValue);
                    userExists = token != null;
                }
                catch (Exception _)
                {
                    userExists = false;
                }
            }

            // The password is marked valid only when authentication produced a token, so an
            // unknown email also flags the password field as invalid.
            passwordValid = userExists;
            _base.SetInputInvalidMessageVisibility(email, emailMessage, emailValid);
            _base.SetInputInvalidMessageVisibility(password, passwordMessage, passwordValid);

            // The result is true only when authentication returned a token.
            return userExists;
        }

        private async Task SubscribeNotificationsForUser()
        {
            // Settings are read before defaults are added; a lookup that returned null is read
            // again afterwards, so reminders created by SetDefaultReminders are subscribed too.
            var inspirationSettings = await _notificationService.GetCurrentSettingsAsync(ReminderType.Inspiration);
            var workoutSettings = await _notificationService.GetCurrentSettingsAsync(ReminderType.Workout);

            // The current Firebase instance token is passed along for any reminder that
            // SetDefaultReminders creates.
            var firebaseId = FirebaseInstanceId.Instance.Token;

            await SetDefaultReminders(_localSettingsService, _notificationService, workoutSettings, inspirationSettings, firebaseId);
            inspirationSettings ??= await _notificationService.GetCurrentSettingsAsync(ReminderType.Inspiration);
            workoutSettings ??= await _notificationService.GetCurrentSettingsAsync(ReminderType.Workout);

            // Subscribe Firebase Topic for Android
            if (inspirationSettings is not null)
            {
                FirebaseMessaging.Instance.SubscribeToTopic(inspirationSettings.FirebaseTopic);
            }

            if (workoutSettings is not null)
            {
                FirebaseMessaging.Instance.SubscribeToTopic(workoutSettings.FirebaseTopic);
            }

            // The sign-in analytics event is logged after topic subscription, whether or not any
            // topic was subscribed.
            ActivateAnalytics();
        }

        private async Task SetDefaultReminders(ILocalSettingsService localSettingsService, INotificationService notificationService, NotificationSettings workoutSettings, NotificationSettings inspirationSettings, string firebaseId)
        {
            // Missing local settings are replaced by a new object, which is saved below with the
            // flag set.
            var settings = await localSettingsService.GetLocalSettingsServiceAsync();
            var localSettings = settings ?? new LocalSettings();

            // Defaults are created at most once per local settings: the flag is set after this
            // block even when both reminders already existed, so later sign-ins skip it.
            if (localSettings.DefaultReminderTimesSet is false)
            {
                // Times are built from today's date at midnight with the local offset, so the
                // workout reminder falls at 08:00 today.
                var dateNow = DateTimeOffset.Now.Date;

                var date = new DateTimeOffset(dateNow);

                if (workoutSettings is null)
                {
                    date = date.AddHours(8);

                    workoutSettings =
                        await notificationService.AddWorkoutSettingsAsync(date, firebaseId);
                }

                if (inspirationSettings is null)
                {
                    // Inspiration gets 18:00, whether or not the workout reminder was missing too.
                    date = new DateTimeOffset(dateNow).AddHours(18);

                    inspirationSettings =
                        await notificationService.AddInspirationSettingsAsync(
                            date, firebaseId);
                }

                localSettings.DefaultReminderTimesSet = true;
                await localSettingsService.UpdateLocalSettingsAsync(localSettings);
            }
        }

        // Logs one "CustomEvent" with event_type "Sign in" through the Firebase Analytics instance
        // for this context.
        private void ActivateAnalytics()
        {
            FirebaseAnalytics firebaseAnalytics = FirebaseAnalytics.GetInstance(this);
            var bundle = new Bundle();

            bundle.PutString("event_type", "Sign in");
                        
            firebaseAnalytics.LogEvent("CustomEvent", bundle);
        }
    }
}
