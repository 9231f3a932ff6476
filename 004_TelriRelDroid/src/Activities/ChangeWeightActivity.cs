/*
 * Edits the signed-in user's current weight. It loads the stored user, may show the phase-ended
 * congratulation, and pre-fills the stored weight. Saving validates the entry, updates the profile
 * and weight history, and moves to the next phase when the target is reached. It then refreshes
 * the daily calorie intake and opens the progress tab of ProfileSectionActivity, finishing this
 * screen.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Telrador.Common.Services.Interfaces;
using Telrador.Utils.Extensions;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// The weigh-in of a user who is already set up, opened from the progress page; a saved
    /// weight leads back to progress.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChangeWeightActivity : BaseActivity
    {
        private readonly IUserService _userService;

        public ChangeWeightActivity()
        {
            // Resolved from the TinyIoC container at construction, so IUserService must be
            // registered before the activity is created.
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        /// <summary>
        /// An async void OnCreate: Android regains control at the first await. The views and the
        /// close button are ready before then; the save button is wired only after the stored user
        /// loads.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_Profile_EditCurrentWeight);

            ImageView closeButton = FindViewById<ImageView>(Resource.Id.ChangeWeightClose);
            TextView titleField = FindViewById<TextView>(Resource.Id.ChangeWeightTitleTextView);
            EditText weightField = FindViewById<EditText>(Resource.Id.ChangeWeightEditText);
            TextView errorMessage = FindViewById<TextView>(Resource.Id.errorMessage0);
            Button saveButton = FindViewById<Button>(Resource.Id.ChangeWeightButton);

            _base.SetHeadingTypeFace(null, new List<TextView> { titleField, saveButton });

            closeButton.Click += delegate
            {
                OnBackPressed();
            };

            var user = await _userService.GetStoredUserAsync();

            // As on the weigh-in screen, an ended phase is congratulated when the screen opens.
            if (!await _userService.CheckUserPhaseAsync() && user.UserPhase?.Count > 0)
            {
                CreateCongratulationsModal(user);
            }

            weightField.Text = user.UserProfile.Weight.ToString();

            saveButton.Click += async delegate
            {
                // The same rule as the weigh-in: only a weight below 300 is accepted.
                var weight = weightField.Text.ParseFloatInput();
                // ParseFloatInput gives a nullable value, and a lifted comparison with null is
                // false. So an input that parses to null counts as invalid. For example, 85.5
                // passes, while 300 and 312 fail.
                var valid = weight < 300;
                _base.SetInputInvalidMessageVisibility(weightField, errorMessage, valid);
                if (!valid)
                {
                    return;
                }

                // Left disabled on purpose: the screen finishes after a save, and disabling it
                // prevents a second update from a double tap.
                saveButton.Enabled = false;
                user.UserProfile.Weight = weight;
                await _userService.UpdateProfileAsync(user);
                await _userService.StoreUserWeightHistoryAsync(weight.Value);

                // Reaching the target moves the user to the next phase.
                if (weight <= user.UserProfile.TargetWeight)
                {
                    var nextPhase = await _userService.GetNextPhaseAsync();
                    var userPhase = await _userService.ChangeUserPhaseAsync(await _userService.GetStoredUserIdAsync(), nextPhase);
                    await _userService.StoreCurrentPhaseAsync(nextPhase, userPhase);
                }

                // Run after the weight and phase changes so the intake is recalculated from them.
                // The returned value is not used here.
                await _userService.GetDailyCalorieIntakeAsync(user.Id);

                var intent = new Intent(this, typeof(ProfileSectionActivity));
                // The "Fragment" extra asks ProfileSectionActivity for its progress tab.
                intent.PutExtra("Fragment", "Progress");
                StartActivity(intent);
                Finish();
            };
        }
    }
}
