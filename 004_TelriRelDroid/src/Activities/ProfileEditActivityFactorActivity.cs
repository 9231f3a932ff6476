/*
 * Edits the user's work and sport activity factors with two five-step seek bars and saves them to
 * the profile. Each seek bar position indexes activityFactors, a list of (factor, work label,
 * sport label) entries built in OnCreate; the helper methods map between positions, factor values
 * and labels, so the list must exist before any of them run. On save, both factors and their
 * average are written to the profile, the next phase is started if the phase check failed, and the
 * user is sent to the reasons screen, the questionnaire or the profile section depending on which
 * checks failed. In edit mode, back asks before discarding changes; otherwise the back button is
 * hidden.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Helpers;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Interfaces;
using System;
using System.Collections.Generic;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProfileEditActivityFactorActivity : BaseActivity
    {
        private readonly IUserService _userService;
        /// <summary>
        /// True when the intent carried a non-empty Edit extra; controls back behaviour and whether
        /// the back button is visible.
        /// </summary>
        private bool _isEditAction;
        /// <summary>
        /// Highest seek bar position: positions 0 to 4 cover the five entries in activityFactors.
        /// </summary>
        private readonly int _activityFactorSeekBarMax = 4;
        private List<Tuple<float, string, string>> activityFactors;
        private string _sportText = "Sport: ";
        private string _workText = "";
        /// <summary>
        /// Both factors start at activityFactor3 (1.65), the middle entry, which matches the
        /// initial seek bar progress of 2.
        /// </summary>
        private float activityFactorSportValue = activityFactor3;
        private float activityFactorWorkValue = activityFactor3;

        public ProfileEditActivityFactorActivity()
        {
            _userService = TinyIoC.TinyIoCContainer.Current.Resolve<IUserService>();
        }

        public override void OnBackPressed()
        {
            if (!_isEditAction)
            {
                base.OnBackPressed();
            }
            else
            {
                // Edit mode: the user confirms before changes are discarded.
                CreateDiscardChangesModal();
            }
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            _workText = GetText(Resource.String.profile_status_intro_sport);

            _isEditAction = !string.IsNullOrEmpty(Intent.GetStringExtra("Edit"));

            // Entry order is seek bar order: index 0 holds 1.2 and index 4 holds 2.2, each with
            // its work label and its sport label.
            activityFactors = new List<Tuple<float, string, string>>
             {
                new Tuple<float, string, string>(activityFactor1, GetText(Resource.String.activity_work_1) , GetText(Resource.String.activity_sport_1)),
                new Tuple<float, string, string>(activityFactor2, GetText(Resource.String.activity_work_2) , GetText(Resource.String.activity_sport_2)),
                new Tuple<float, string, string>(activityFactor3, GetText(Resource.String.activity_work_3) , GetText(Resource.String.activity_sport_3)),
                new Tuple<float, string, string>(activityFactor4, GetText(Resource.String.activity_work_4) , GetText(Resource.String.activity_sport_4)),
                new Tuple<float, string, string>(activityFactor5, GetText(Resource.String.activity_work_5) , GetText(Resource.String.activity_sport_5))

            };

            BaseActivity.currentActivity = ActionName.AddedNewShopIngredient;

            SetContentView(Resource.Layout.profile_edit_activityfactor);

            var backButton = FindViewById<ImageView>(Resource.Id.back_button);

            var headingText = FindViewById<TextView>(Resource.Id.task_header);
            var activityHeadingText = FindViewById<TextView>(Resource.Id.profile_edit_activity_heading_text);
            var activityHintText = FindViewById<TextView>(Resource.Id.structure_avatar_help_text);
            var messageField = FindViewById<TextView>(Resource.Id.profile_edit_messageField);

            var saveButton = FindViewById<Button>(Resource.Id.task_save);
            var loadingSpinner = FindViewById<ProgressBar>(Resource.Id.loadingSpinner);

            var workActivityInformation = FindViewById<TextView>(Resource.Id.profile_edit_activity_work_help_text);
            var workActivityHeadingText = FindViewById<TextView>(Resource.Id.profile_edit_activity_work_heading_text);
            var sportActivityInformation = FindViewById<TextView>(Resource.Id.profile_edit_activity_sport_help_text);
            var sportActivityHeadingText = FindViewById<TextView>(Resource.Id.profile_edit_activity_sport_heading_text);

            var workActivitySelectBarText = FindViewById<TextView>(Resource.Id.work_activity_selection_bar_text);
            var sportActivitySelectBarText = FindViewById<TextView>(Resource.Id.sport_activity_selection_bar_text);
            var workActivityFactorSeekBar = FindViewById<SeekBar>(Resource.Id.work_activity_seekBar);
            var sportActivityFactorSeekBar = FindViewById<SeekBar>(Resource.Id.sport_activity_seekBar);

            workActivityFactorSeekBar.IncrementProgressBy(1);
            workActivityFactorSeekBar.Max = _activityFactorSeekBarMax;
            // Progress 2 selects activityFactor3, matching the initial field values.
            workActivityFactorSeekBar.Progress = 2;

            sportActivityFactorSeekBar.IncrementProgressBy(1);
            sportActivityFactorSeekBar.Max = _activityFactorSeekBarMax;
            sportActivityFactorSeekBar.Progress = 2;

            // Labels are looked up by factor value; the work label gets a ": " separator here,
            // while the sport prefix already ends in one.
            workActivitySelectBarText.Text = _workText + ": " + GetCurrentActivityText(activityFactorWorkValue);
            sportActivitySelectBarText.Text = _sportText + GetCurrentActivityText(activityFactorSportValue, true);

            var subheadings = new List<TextView>
            {
                activityHeadingText,
                workActivityHeadingText,
                workActivityInformation,
                sportActivityHeadingText,
                sportActivityInformation
            };
            var headings = new List<TextView>
            {
                headingText,
                saveButton
            };

            _base.SetHeadingTypeFace(subheadings, headings);

            if (!_isEditAction)
            {
                backButton.Visibility = ViewStates.Gone;
            }

            // The stored user and the three check results are read once; the save handler later
            // uses these values as they were read.
            var user = await _userService.GetStoredUserAsync();
            var phaseValid = await _userService.CheckUserPhaseAsync();
            var userReasonsValid = await _userService.CheckUserReasonsAsync();
            var questionnaireValid = await _userService.CheckUserQuestionAnswersAsync();


            // Each seek bar move updates its factor and label and enables Save.
            workActivityFactorSeekBar.ProgressChanged += (sender, e) =>
            {
                activityFactorWorkValue = GetCurrentActivityFactor(e.Progress);
                workActivitySelectBarText.Text = _workText + ": " + GetCurrentActivityText(activityFactorWorkValue);

                saveButton.Enabled = true;
            };

            sportActivityFactorSeekBar.ProgressChanged += (sender, e) =>
            {
                activityFactorSportValue = GetCurrentActivityFactor(e.Progress);
                sportActivitySelectBarText.Text = _sportText + GetCurrentActivityText(activityFactorSportValue, true);

                saveButton.Enabled = true;
            };

            // Stored factors replace the defaults; a null factor becomes 0, which matches no
            // entry, so its position lookup returns -1, its label shows the missing text and
            // validation fails on save.
            if (user?.UserProfile is not null)
            {
                activityFactorWorkValue = user.UserProfile.ActivityFactorWork.GetValueOrDefault();
                activityFactorSportValue = user.UserProfile.ActivityFactorSport.GetValueOrDefault();
                workActivityFactorSeekBar.Progress = GetActivityFactorSeekbarProgress(activityFactorWorkValue);
                sportActivityFactorSeekBar.Progress = GetActivityFactorSeekbarProgress(activityFactorSportValue);
            }

            saveButton.Click += async (a, e) =>
            {
                // Save is hidden and made unclickable while the spinner shows; only the invalid
                // branch restores it, because the valid branch leaves the screen.
                saveButton.Clickable = false;
                saveButton.Visibility = ViewStates.Gone;
                loadingSpinner.Visibility = ViewStates.Visible;

                var valid = ValidateData(messageField);

                if (valid)
                {
                    // store activityFactors
                    user.UserProfile = user.UserProfile ?? new UserProfile();

                    // Creates a profile when the user has none and ties it to the user's id. The
                    // overall factor is the plain mean, e.g. work 1.2 and sport 2.2 give 1.7.
                    user.UserProfile.UserId = user.Id;
                    // store (avg activity factor for current algo)
                    user.UserProfile.ActivityFactor = (activityFactorWorkValue + activityFactorSportValue) / 2.0f;
                    user.UserProfile.ActivityFactorSport = activityFactorSportValue;
                    user.UserProfile.ActivityFactorWork = activityFactorWorkValue;

                    await _userService.UpdateProfileAsync(user);

                    // When the phase check failed, the next phase is fetched, assigned to the user
                    // and stored as current before the screen is left.
                    if (!phaseValid)
                    {
                        var nextPhase = await _userService.GetNextPhaseAsync();
                        var newUserPhase = await _userService.ChangeUserPhaseAsync(await _userService.GetStoredUserIdAsync(), nextPhase);
                        await _userService.StoreCurrentPhaseAsync(nextPhase, newUserPhase);
                    }



                    // Later checks override earlier ones: with both the questionnaire and the
                    // reasons invalid, the user goes to TelradorReasonsActivity; with both valid,
                    // to ProfileSectionActivity.
                    var activityType = typeof(ProfileSectionActivity);
                    if (!questionnaireValid)
                    {
                        activityType = typeof(QuestionnaireActivity);
                    }
                    if (!userReasonsValid)
                    {
                        activityType = typeof(TelradorReasonsActivity);
                    }
                    var intent = new Intent(this, activityType);
                    StartActivity(intent);
                    Finish();
                }
                else
                {
                    // Re-enable save button
                    saveButton.Clickable = true;
                    saveButton.Visibility = ViewStates.Visible;
                    loadingSpinner.Visibility = ViewStates.Gone;
                }
            };

            backButton.Click += (a, e) =>
            {
                OnBackPressed();
            };
        }

        /// <summary>
        /// Finds the entry whose factor equals the value exactly (float ==) and returns its index,
        /// e.g. 1.65 gives 2; with no match, Find returns null and IndexOf returns -1.
        /// </summary>
        private int GetActivityFactorSeekbarProgress(float activityFactorValue)
        {
            return activityFactors.IndexOf(activityFactors.Find(m => m.Item1 == activityFactorValue));
        }

        /// <summary>
        /// Inverse of the lookup above: position 4 gives 2.2. A position outside 0 to 4 would
        /// throw, and the seek bar's Max keeps it in range.
        /// </summary>
        private float GetCurrentActivityFactor(int progressValue)
        {
            return activityFactors[progressValue].Item1;
        }

        /// <summary>
        /// Returns the sport label (Item3) or the work label (Item2) for an exact factor match, or
        /// the missing-activity text, e.g. for a stored 0.
        /// </summary>
        private string GetCurrentActivityText(float activityFactorValue, bool sport = false)
        {
            var activityFactor = activityFactors.Find(m => m.Item1 == activityFactorValue);
            if (activityFactor is null)
                return GetText(Resource.String.activity_missing);
            return sport ? activityFactor.Item3 : activityFactor.Item2;

        }

        /// <summary>
        /// Valid only when both factors are non-zero. The field shows the error message when
        /// invalid and is cleared when valid, so its text also serves as the result.
        /// </summary>
        private bool ValidateData(TextView messageField)
        {
            messageField.Text = (activityFactorSportValue != 0.0f && activityFactorWorkValue != 0.0f) ? "" : GetText(Resource.String.message_profile_activityfactor_empty);

            return messageField.Text == "";
        }

        /// <summary>
        /// Factor constants in seek bar order. activityFactor3 also seeds the instance fields,
        /// which works because static fields are initialized before any instance is created.
        /// </summary>
        private static readonly float activityFactor1 = 1.2f;
        private static readonly float activityFactor2 = 1.45f;
        private static readonly float activityFactor3 = 1.65f;
        private static readonly float activityFactor4 = 1.85f;
        private static readonly float activityFactor5 = 2.2f;
    }
}
