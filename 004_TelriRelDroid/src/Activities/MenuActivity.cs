/*
 * Builds the app's side menu: a profile header plus six buttons inflated from one shared button
 * layout, each opening another screen, opening an external page or signing the user out. OnCreate
 * sets the layout and hands the inflater and container to AddMenuButtons. AddMenuButtons first
 * awaits the stored user and avatar, then labels, wires and adds the buttons in order, and finally
 * fills in the profile header. Logging out unsubscribes the two reminder topics through
 * UnsubscribeSettingsAsync, destroys local user data and restarts the task at the splash screen.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Firebase.Messaging;
using Telrador.Common.Models.Supplements;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Users;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MenuActivity : BaseActivity
    {
        private INotificationService _notificationService;
        private IUserService _userService;

        /// <summary>
        /// Services are resolved from the TinyIoC container when Android constructs the activity,
        /// so they must be registered before this activity is first created.
        /// </summary>
        public MenuActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
            _notificationService = TinyIoCContainer.Current.Resolve<INotificationService>();
        }

        /// <summary>
        /// async void because Android calls OnCreate as a void override; the menu stays empty until
        /// AddMenuButtons has read the stored user and avatar.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AttachComponentsLoader();

            var layoutInflater = LayoutInflater;

            // The content view must be set before FindViewById can locate menuLayout, which
            // receives every button.
            SetContentView(Resource.Layout.menu);

            var menuLayout = FindViewById<LinearLayout>(Resource.Id.menuLayout);

            await AddMenuButtons(menuLayout, layoutInflater);
        }

        private async Task AddMenuButtons(LinearLayout parentLayout, LayoutInflater inflater)
        {
            // One intent variable is captured by the profile, supplements, progress, settings and
            // logout handlers; each handler replaces it before starting an activity, so no handler
            // reuses another's target.
            Intent intent = new Intent();
            // User and avatar are read once here; the link handlers below capture this user
            // object, so they use the locale it had when the menu was built.
            var user = await _userService.GetStoredUserAsync();
            var avatar = await _userService.GetAvatarAsync();

#region Activities

            var menuProfile = FindViewById<LinearLayout>(Resource.Id.profile);
            var profileAvatar = FindViewById<ImageView>(Resource.Id.profileAvatar);
            var profileName = FindViewById<TextView>(Resource.Id.profileName);

            // Every button inflates the same menu_button layout with attachToRoot false, so each
            // gets its own label and icon views and must be added to parentLayout explicitly
            // further down.
            var supplementStack = inflater.Inflate(Resource.Layout.menu_button, parentLayout, false);
            var supplementsText = supplementStack.FindViewById<TextView>(Resource.Id.menuButtonText);
            var supplementStackIcon = supplementStack.FindViewById<ImageView>(Resource.Id.menuButtonImage);

            var progress = inflater.Inflate(Resource.Layout.menu_button, parentLayout, false);
            var progressText = progress.FindViewById<TextView>(Resource.Id.menuButtonText);
            var progressIcon = progress.FindViewById<ImageView>(Resource.Id.menuButtonImage);

            var logout = inflater.Inflate(Resource.Layout.menu_button, parentLayout, false);
            var logoutText = logout.FindViewById<TextView>(Resource.Id.menuButtonText);
            var logoutIcon = logout.FindViewById<ImageView>(Resource.Id.menuButtonImage);

            var settings = inflater.Inflate(Resource.Layout.menu_button, parentLayout, false);
            var settingsText = settings.FindViewById<TextView>(Resource.Id.menuButtonText);
            var settingsIcon = settings.FindViewById<ImageView>(Resource.Id.menuButtonImage);
            
            var imprint = inflater.Inflate(Resource.Layout.menu_button, parentLayout, false);
            var imprintText = imprint.FindViewById<TextView>(Resource.Id.menuButtonText);
            var imprintIcon = imprint.FindViewById<ImageView>(Resource.Id.menuButtonImage);
            
            var termsOfService = inflater.Inflate(Resource.Layout.menu_button, parentLayout, false);
            var termsOfServiceText = termsOfService.FindViewById<TextView>(Resource.Id.menuButtonText);
            var termsOfServiceIcon = termsOfService.FindViewById<ImageView>(Resource.Id.menuButtonImage);
#endregion

            // The profile name and all six button labels get the heading typeface in one call.
            var headline = new List<TextView>
            {
                profileName,
                supplementsText,
                progressText,
                logoutText,
                settingsText,
                imprintText,
                termsOfServiceText
            };

            _base.SetHeadingTypeFace(headline);

            var supplementsIconId = Resource.Drawable.ic_menu_my_supplements;
            var progressIconId = Resource.Drawable.ic_menu_progress;
            var settingsIconId = Resource.Drawable.setting;
            var logoutIconId = Resource.Drawable.ic_menu_log_out;
            var lockIconId = Resource.Drawable.ic_landing_review;

            supplementsText.Text = GetText(Resource.String.menu_my_supplements);
            progressText.Text = GetText(Resource.String.menu_my_progress);
            settingsText.Text = GetText(Resource.String.menu_my_settings);
            logoutText.Text = GetText(Resource.String.menu_log_out);
            imprintText.Text = GetText(Resource.String.menu_imprint);
            termsOfServiceText.Text = GetText(Resource.String.menu_terms_of_service);

            // Opening the profile screen
            menuProfile.Click += (sender, e) =>
            {
                intent = new Intent(this, typeof(ProfileSectionActivity));
                this.StartActivity(intent);
            };

            // Opening the supplements list screen
            supplementStack.Click += (sender, e) =>
            {
                intent = new Intent(this, typeof(SupplementSectionActivity));
                this.StartActivity(intent);
            };

            // Opening the progress overview screen
            progress.Click += (sender, e) =>
            {
                // Progress opens the same activity as the profile header and differs only by the
                // "Fragment" extra with the value "Progress".
                intent = new Intent(this, typeof(ProfileSectionActivity));
                intent.PutExtra("Fragment", "Progress");
                this.StartActivity(intent);
            };

            // Opening the settings
            settings.Click += (sender, e) =>
            {
                intent = new Intent(this, typeof(SettingsActivity));
                this.StartActivity(intent);
            };

            logout.Click += async (sender, e) =>
            {
                // The button stays disabled while the reminder lookups and the local-data wipe are
                // awaited, so repeated taps cannot start a second logout.
                logout.Enabled = false;

                // Both reminder topics are unsubscribed first, Inspiration then Workout, and only
                // then is local data destroyed; a reminder type without current settings is
                // skipped.
                await UnsubscribeSettingsAsync(ReminderType.Inspiration);
                await UnsubscribeSettingsAsync(ReminderType.Workout);

                await _userService.DestroyLocalDataAsync();

                logout.Enabled = true;

                // FinishAffinity closes this activity and those beneath it in the task, so back
                // from the splash screen cannot return to the menu.
                intent = new Intent(this, typeof(SplashActivity));
                StartActivity(intent);
                FinishAffinity();
            };

            // Imprint standalone Link Handling
            imprint.Click += (sender, e) =>
            {
                var standaloneUrl = _base.ShopifyLink + "/pages/impressum";
                
                var url = user?.Locale == "de" ? standaloneUrl.Replace("www.", "de.") : standaloneUrl;

                var uri = Android.Net.Uri.Parse(url);
                var intent = new Intent(Intent.ActionView, uri);

                // A chooser lets the user pick which app opens the page instead of a default being
                // used.
                StartActivity(Intent.CreateChooser(intent, "Open link"));
            };

            // Terms of Service standalone Link Handling
            termsOfService.Click += (sender, e) =>
            {
                var standaloneUrl = _base.ShopifyLink + "/pages/terms-of-use";

                var url = user?.Locale == "de" ? standaloneUrl.Replace("www.", "de.") : standaloneUrl;

                var uri = Android.Net.Uri.Parse(url);
                var intent = new Intent(Intent.ActionView, uri);

                StartActivity(Intent.CreateChooser(intent, "Open link"));
            };
            
            supplementStackIcon.SetImageResource(supplementsIconId);
            progressIcon.SetImageResource(progressIconId);
            settingsIcon.SetImageResource(settingsIconId);
            // Imprint and terms of service share one icon.
            imprintIcon.SetImageResource(lockIconId);
            termsOfServiceIcon.SetImageResource(lockIconId);
            logoutIcon.SetImageResource(logoutIconId);
      
            // Insertion order sets the on-screen order: supplements, progress, settings, imprint,
            // terms of service, and logout last.
            parentLayout.AddView(supplementStack);
            parentLayout.AddView(progress);
            parentLayout.AddView(settings);
            parentLayout.AddView(imprint);
            parentLayout.AddView(termsOfService);
            parentLayout.AddView(logout);

            // If the user or the profile is missing, the name keeps whatever the layout defines.
            if (user is not null && user.UserProfile is not null)
            {
                profileName.Text = user.UserProfile.FullName;
            }

            if (avatar is not null)
            {
                // The avatar URL is the image prefix from _base followed by file name and
                // extension; for example, file name "abc" with extension ".jpg" appends "abc.jpg".
                var imageUrl = _base.S3UrlImages + avatar.FileName + avatar.FileExtension;

                await _base.SetAvatarFromUrlAsync(imageUrl, profileAvatar, true);
            } else
            {
                // Without an avatar record the bundled default picture is shown.
                profileAvatar.SetImageResource(Resource.Drawable.seigno_avatar_small);
            }
            }

        /// <summary>
        /// Looks up the current settings for one reminder type and unsubscribes from its Firebase
        /// topic; when there are no settings nothing happens.
        /// </summary>
        private async Task UnsubscribeSettingsAsync(ReminderType reminderType)
        {
            var reminder = await _notificationService.GetCurrentSettingsAsync(reminderType);

            if (reminder is not null)
            {
                FirebaseMessaging.Instance.UnsubscribeFromTopic(reminder.FirebaseTopic);
            }
        }
    }
}
