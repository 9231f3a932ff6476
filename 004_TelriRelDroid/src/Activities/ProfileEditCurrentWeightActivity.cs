/*
 * Lets the user update their current weight and optional hip and waist measures, save them, and
 * move on to the next screen. OnCreate loads the stored user and may show a congratulations modal.
 * It then fills the form through SetupUserProfile and wires the save button. On save, ValidateData
 * gates the write. The profile and weight history are then stored, the phase may advance, and the
 * daily calorie intake is requested. Finally the activity-factor screen or the home screen opens,
 * chosen by the Redirect extra.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Telrador.Common.Models.Enum;
using Telrador.Common.Services.Interfaces;
using Telrador.Utils.Extensions;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ProfileEditCurrentWeightActivity : BaseActivity
    {
        /// <summary>
        /// Resolved from the TinyIoC container when the activity is constructed. All loading and
        /// saving goes through it.
        /// </summary>
        private readonly IUserService _userService;

        public ProfileEditCurrentWeightActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        /// <summary>
        /// The back key does nothing on this screen, because base.OnBackPressed is not called.
        /// </summary>
        public override void OnBackPressed()
        {
            return;
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            currentActivity = ActionName.EditWeight;

            // Any non-empty Redirect value sends the user to the activity-factor screen after
            // saving. A missing or empty extra sends them to the home screen.
            var redirect = Intent?.GetStringExtra("Redirect");

            var redirectActivity = !string.IsNullOrEmpty(redirect)
                ? typeof(ProfileEditActivityFactorActivity)
                : typeof(HomeActivity);

            SetContentView(Resource.Layout.profile_edit_current_weight_layout);
            var headerField = FindViewById<TextView>(Resource.Id.headerField);
            var subheaderField = FindViewById<TextView>(Resource.Id.subheaderField);
            var weightField = FindViewById<EditText>(Resource.Id.targetWeight);
            var targetField = FindViewById<TextView>(Resource.Id.startWeight);

            var hipSection = FindViewById<LinearLayout>(Resource.Id.hipSection);
            var waistSection = FindViewById<LinearLayout>(Resource.Id.waistSection);
            var hipField = FindViewById<EditText>(Resource.Id.hip);
            var hipTargetField = FindViewById<TextView>(Resource.Id.hipTarget);
            var waistField = FindViewById<EditText>(Resource.Id.waist);
            var waistTargetField = FindViewById<TextView>(Resource.Id.waistTarget);
            var saveButton = FindViewById<Button>(Resource.Id.saveProfileButton);
            var loadingSpinner = FindViewById<ProgressBar>(Resource.Id.loadingSpinner);

            _base.SetHeadingTypeFace(new List<TextView> {subheaderField}, new List<TextView> {headerField, saveButton});

            // The stored user is loaded first, and the same instance is edited and saved later by
            // the click handler.
            var user = await _userService.GetStoredUserAsync();

            var phaseValid = await _userService.CheckUserPhaseAsync();

            // The modal appears only when the phase check returns false and the user already has
            // at least one phase entry.
            if (!phaseValid && (user != null && user.UserPhase != null && user.UserPhase.Count > 0))
            {
                CreateCongratulationsModal(user);
            }

            if (user?.UserProfile != null)
            {
                SetupUserProfile(weightField, targetField, hipSection, waistSection, hipField, hipTargetField,
                    waistField, waistTargetField, user);
            }

            // The user captured here is the one loaded above. If it had no profile, every tap
            // falls into the else branch.
            saveButton.Click += async delegate
            {
                // Disabling and hiding the button before the first await stops a second tap from
                // starting a parallel save.
                saveButton.Clickable = false;

                saveButton.Visibility = Android.Views.ViewStates.Gone;
                loadingSpinner.Visibility = Android.Views.ViewStates.Visible;

                var dataIsValid = ValidateData(weightField, hipField, waistField);

                if (dataIsValid && user?.UserProfile != null)
                {
                    // Reached only when validation passed and a stored profile exists.
                    user.UserProfile.Weight = weightField.Text.ParseFloatInput();

                    // Clears both current measures first, so an emptied hip or waist box
                    // saves as null instead of keeping the old value; the targets are kept.
                    user.UserProfile.HipCircumference =
                        user.UserProfile.WaistCircumference = null;

                    if (!string.IsNullOrWhiteSpace(hipField.Text)) //optional skip
                    {
                        user.UserProfile.HipCircumference =
                            hipField.Text.ParseFloatInput();
                    }

                    if (!string.IsNullOrWhiteSpace(waistField.Text)) //optional skip
                    {
                        user.UserProfile.WaistCircumference =
                            waistField.Text.ParseFloatInput();
                    }

                    // The profile is saved before the weight history entry and the phase check,
                    // which both read the updated Weight.
                    await _userService.UpdateProfileAsync(user);

                    await _userService.StoreUserWeightHistoryAsync(user.UserProfile.Weight.Value);

                    // Weight at or below the target (e.g. 64.5 against 65) moves the user to the
                    // next phase; with no target the phase stays.
                    if (user.UserProfile.Weight.Value <= user.UserProfile.TargetWeight)
                    {
                        // The next phase is fetched and then applied to the stored user id.
                        // Storing it locally afterwards keeps the cached phase matching the
                        // server's reply.
                        var nextPhase = await _userService.GetNextPhaseAsync();

                        var userPhase = await _userService.ChangeUserPhaseAsync(
                            await _userService.GetStoredUserIdAsync(),
                            nextPhase);

                        await _userService.StoreCurrentPhaseAsync(nextPhase, userPhase);
                    }

                    await _userService.GetDailyCalorieIntakeAsync(user.Id);

                    var intent = new Intent(this, redirectActivity);
                    StartActivity(intent);
                    // Finishing removes this screen from the back stack, so returning from the
                    // next screen does not reopen it.
                    Finish();
                }
                else
                {
                    // Validation failed or no profile is stored: restore the button so the user can
                    // correct the input and retry.
                    saveButton.Clickable = true;

                    saveButton.Visibility = Android.Views.ViewStates.Visible;
                    loadingSpinner.Visibility = Android.Views.ViewStates.Gone;
                }
            };
        }

        /// <summary>
        /// Copies the stored profile into the form. The hip and waist sections are shown only when
        /// a matching target exists and otherwise keep their layout visibility. An existing target
        /// of 80 displays as "80cm".
        /// </summary>
        private static void SetupUserProfile(EditText weightField, TextView targetField, LinearLayout hipSection,
            LinearLayout waistSection, EditText hipField, TextView hipTargetField, EditText waistField,
            TextView waistTargetField, Telrador.Common.Models.Users.User user)
        {
            // If Weight has no value, Nullable ToString yields an empty string, so the box starts
            // blank.
            weightField.Text = user.UserProfile.Weight.ToString();
            targetField.Text = user.UserProfile.TargetWeight.ToString();

            if (user.UserProfile.HipCircumferenceTarget.HasValue)
            {
                hipTargetField.Text = user.UserProfile.HipCircumferenceTarget + "cm";
                hipSection.Visibility = Android.Views.ViewStates.Visible;
            }

            if (user.UserProfile.WaistCircumferenceTarget.HasValue)
            {
                waistTargetField.Text = user.UserProfile.WaistCircumferenceTarget + "cm";
                waistSection.Visibility = Android.Views.ViewStates.Visible;
            }

            // Missing current measures show as empty boxes, which the save handler then stores as
            // null.
            hipField.Text = user.UserProfile.HipCircumference.HasValue
                ? user.UserProfile.HipCircumference.ToString()
                : "";
            waistField.Text = user.UserProfile.WaistCircumference.HasValue
                ? user.UserProfile.WaistCircumference.ToString()
                : "";
        }

        /// <summary>
        /// Only the weight box decides the result. It is valid when its parsed value is below 300,
        /// so 299.9 passes and 300 fails.
        /// </summary>
        private bool ValidateData(EditText weight, EditText hipField, EditText waistField)
        {
            var errorMessage = FindViewById<TextView>(Resource.Id.errorMessage0);

            var validWeight = weight.Text.ParseFloatInput() < 300;

            // The outcome is handed to the base helper along with the errorMessage0 label, so the
            // label follows each validation attempt.
            _base.SetInputInvalidMessageVisibility(weight, errorMessage, validWeight);

            return validWeight;
        }
    }
}
