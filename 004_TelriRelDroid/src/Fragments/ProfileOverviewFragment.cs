/*
 * Fills a profile summary screen for the stored user. OnCreateView inflates the layout and starts
 * PopulateView, which loads activity labels, then fetches the user, allergies, phase, avatar and
 * questionnaire data through _userService. It then sets text fields, hides measurement rows with
 * no value, wires each edit button to its activity, and appends rows for reasons, allergies and
 * per-category goal progress. Stored activity factors are turned into labels by exact match
 * against five fixed factors. If the profile is missing or incomplete, it opens the general info
 * editor and leaves the view unfilled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Activities;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Users;
using Telrador.Common.Models.Enum;
using Telrador.Core.QuestionsAndReasons;
using Timer = System.Timers.Timer;

namespace TelriRel.Droid.Fragments
{
    /// <summary>
    /// Fragment for the profile overview; every field below is set or read by PopulateView and the
    /// helpers it calls.
    /// </summary>
    public class ProfileOverviewFragment : BaseFragment
    {
        /// <summary>
        /// The five factors are compared by exact float equality in GetCurrentActivityText, so a
        /// stored value of, say, 1.3 matches none of them and shows the "none" text.
        /// </summary>
        float activityFactor1 = 1.2f;

        float activityFactor2 = 1.45f;

        float activityFactor3 = 1.65f;

        float activityFactor4 = 1.85f;

        float activityFactor5 = 2.2f;

        /// <summary>
        /// Sport-activity labels, one per factor in the same order; they stay null until
        /// PopulateView loads them from resources.
        /// </summary>
        private string activitySportString1;
        private string activitySportString2;
        private string activitySportString3;
        private string activitySportString4;
        private string activitySportString5;

        /// <summary>
        /// Work-activity labels, one per factor in the same order, loaded at the start of
        /// PopulateView.
        /// </summary>
        private string activityString1;
        private string activityString2;
        private string activityString3;
        private string activityString4;
        private string activityString5;

        /// <summary>
        /// PopulateView is started here and not awaited. The view is returned at once, and its
        /// fields are filled in as each service call completes; a failure goes to App Center.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.fragment_profile_overview, container, false);
            // The continuation runs only when PopulateView throws or a service call fails;
            // t.Exception is the AggregateException wrapping that failure.
            PopulateView(view).ContinueWith(t => SendToAppCenterCrashes(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            
            return view;
        }

        /// <summary>
        /// Adds one row per allergy, showing the allergen name. An empty list instead gets a single
        /// reason-style row with its icon and number hidden, holding the no-allergies text. Rows
        /// are inflated without attaching and then added, so each row is added to the layout
        /// exactly once.
        /// </summary>
        private void AddAllergies(ICollection<UserAllergy> list, LinearLayout layout)
        {
            if (list.Count > 0)
            {
                foreach (var allergy in list)
                {
                    var view = LayoutInflater.Inflate(Resource.Layout.list_item_allergy, layout, false);

                    var text = view.FindViewById<TextView>(Resource.Id.image_text_view_text);

                    text.Text = allergy.Allergen.Name;

                    layout.AddView(view);
                }
            }
            else
            {
                var view = LayoutInflater.Inflate(Resource.Layout.list_item_reason, layout, false);

                var textView = view.FindViewById<TextView>(Resource.Id.text_view_reason_text);
                view.FindViewById<ImageView>(Resource.Id.image_success).Visibility = ViewStates.Gone;
                view.FindViewById<TextView>(Resource.Id.text_view_number_id).Visibility = ViewStates.Gone;
                textView.Text = GetText(Resource.String.no_allergies);
                layout.AddView(view);
            }
            
        }

        /// <summary>
        /// Fetches all questions and the stored answers, then adds one row per category. Each row's
        /// progress bar shows the share of that category's questions answered with yes.
        /// </summary>
        private async Task AddUserGoalsAsync(LinearLayout goalsLayout)
        {
            List<Question> questions = await _userService.GetAllQuestionsAsync();

            // Categories are deduplicated with the Compare comparer, so there is one row for each
            // category that comparer treats as distinct.
            var categories = questions.Select(x => x.Category).Distinct(new Compare());

            var answers = await _userService.GetStoredQuestionAnswersAsync();

            foreach (var category in categories)
            {
                var view = LayoutInflater.Inflate(Resource.Layout.list_item_user_goal, goalsLayout, false);

                var categoryName = view.FindViewById<TextView>(Resource.Id.text_view_category_name);
                var progressBar = view.FindViewById<ProgressBar>(Resource.Id.progress_bar);

                // The query is deferred, so it is re-run for the count below and again for each
                // answer checked in the next filter.
                var questionsInCategory = questions.Where(x => x.CategoryId == category.Id);

                var countAll = questionsInCategory.Count();

                // Counts the stored answers that belong to a question in this category and have
                // Answer set to true; answers to other categories are ignored.
                var countPositive = answers.Where(x => questionsInCategory.Select(y => y.Id).Contains(x.QuestionId)).Where(x => x.Answer).Count();

                // Example: 3 yes answers out of 4 questions gives 3 / 4 * 100 = 75. The float
                // cast keeps this from being integer division, which would give 0.
                var progress = (float)countPositive / countAll * 100;

                categoryName.Text = category.Name;
                // The cast truncates, so 2 of 3 questions, giving 66.67, sets the bar to 66.
                progressBar.Progress = (int)progress;

                goalsLayout.AddView(view);
            }
        }

        /// <summary>
        /// Adds a row, reusing the allergy list item layout, for each reason whose Answer is true.
        /// If the list has items but none is positive, no row is added at all. Only an empty list
        /// gets the placeholder row.
        /// </summary>
        private void AddUserReasons(ICollection<UserReason> list, LinearLayout layout)
        {
            if (list.Count > 0)
            {
                var positiveReasons = list.Where(x => x.Answer);

                foreach (var reason in positiveReasons)
                {
                    var view = LayoutInflater.Inflate(Resource.Layout.list_item_allergy, layout, false);

                    var text = view.FindViewById<TextView>(Resource.Id.image_text_view_text);

                    text.Text = reason.Reason.Text;

                    layout.AddView(view);
                }
            }
            else
            {
                var view = LayoutInflater.Inflate(Resource.Layout.list_item_reason, layout, false);

                var textView = view.FindViewById<TextView>(Resource.Id.text_view_reason_text);
                view.FindViewById<ImageView>(Resource.Id.image_success).Visibility = ViewStates.Gone;
                view.FindViewById<TextView>(Resource.Id.text_view_number_id).Visibility = ViewStates.Gone;
                textView.Text = GetText(Resource.String.no_allergies);
                layout.AddView(view);
            }
        }

        /// <summary>
        /// Returns the work label, or the sport label when sport is true, for the factor that
        /// matches exactly. For example, 1.65 with sport true gives activitySportString3. A null
        /// value compares unequal to every factor and falls through to the "none" text.
        /// </summary>
        private string GetCurrentActivityText(float? activityFactorValue, bool sport = false)
        {
            if (activityFactorValue == activityFactor1)
            {
                if (!sport)
                    return activityString1;
                else
                    return activitySportString1;

            }
            if (activityFactorValue == activityFactor2)
            {
                if (!sport)
                    return activityString2;
                else
                    return activitySportString2;
            }
            if (activityFactorValue == activityFactor3)
            {
                if (!sport)
                    return activityString3;
                else
                    return activitySportString3;
            }
            if (activityFactorValue == activityFactor4)
            {
                if (!sport)
                    return activityString4;
                else
                    return activitySportString4;
            }
            if (activityFactorValue == activityFactor5)
            {
                if (!sport)
                    return activityString5;
                else
                    return activitySportString5;
            }
                

            return GetText(Resource.String.none);
        }

        /// <summary>
        /// The labels are loaded first because GetCurrentActivityText reads them later in this
        /// method. The user, allergies and phase are then fetched one after another before the
        /// profile check.
        /// </summary>
        async Task PopulateView(View view)
        {
            activityString1 = GetText(Resource.String.low_activity);
            activityString2 = GetText(Resource.String.moderate_activity);
            activityString3 = GetText(Resource.String.normal_activity);
            activityString4 = GetText(Resource.String.high_activity);
            activityString5 = GetText(Resource.String.very_high_activity);

            activitySportString1 = GetText(Resource.String.low_activity_sport);
            activitySportString2 = GetText(Resource.String.moderate_activity_sport);
            activitySportString3 = GetText(Resource.String.normal_activity_sport);
            activitySportString4 = GetText(Resource.String.high_activity_sport);
            activitySportString5 = GetText(Resource.String.very_high_activity_high_activity_sport);

            //View
            var layoutAllergies = view.FindViewById<LinearLayout>(Resource.Id.linear_layout_allergies);
            var layoutReasons = view.FindViewById<LinearLayout>(Resource.Id.linear_layout_reasons);
            var layoutGoals = view.FindViewById<LinearLayout>(Resource.Id.linear_layout_goals);


            // The reasons shown later come from this user object, not from a separate service
            // call.
            User user = await _userService.GetStoredUserAsync();

            var reasons = user.UserReasons;

            var allergies = await _userService.GetUserAllergiesAsync();
            var currentPhase = await _userService.GetCurrentStoredPhaseAsync();

            //if user is new user
            if(user.UserProfile == null || !(await _userService.CheckUserProfileFields()))
            {
                // Reached when the profile is null or CheckUserProfileFields returns false. The
                // editor opens without the "Edit" extra and the method returns, so no fields are
                // filled and no buttons are wired.
                var forward = new Intent(Android.App.Application.Context, typeof(ProfileEditGeneralInfoActivity));
                StartActivity(forward);
                return;
            }

            var generalInfoTitle = view.FindViewById<TextView>(Resource.Id.general_info_title);
            var activityFactorTitle = view.FindViewById<TextView>(Resource.Id.activity_factor_title);
            var allergiesTitle = view.FindViewById<TextView>(Resource.Id.allergies_title);
            var reasonsTitle = view.FindViewById<TextView>(Resource.Id.reasons_title);
            var goalsTitle = view.FindViewById<TextView>(Resource.Id.goals_title);
            var phaseTitle = view.FindViewById<TextView>(Resource.Id.phase_title);

            var editGeneralInfo = view.FindViewById<Button>(Resource.Id.edit_general_info);
            var editActivityFactor = view.FindViewById<Button>(Resource.Id.edit_activity_factor_button);
            var editReasons = view.FindViewById<Button>(Resource.Id.edit_reasons_button);
            var editGoals = view.FindViewById<Button>(Resource.Id.edit_goals_button);
            var editAllergies = view.FindViewById<Button>(Resource.Id.edit_allergies_button);
            var editPhase = view.FindViewById<Button>(Resource.Id.edit_phase_button);
            var editEmail = view.FindViewById<Button>(Resource.Id.edit_email_button);
            var editAvatar = view.FindViewById<ImageView>(Resource.Id.edit_avatar);

            var avatarPicture = view.FindViewById<ImageView>(Resource.Id.avatar_picture);

            var fullName = view.FindViewById<TextView>(Resource.Id.profile_full_name);
            var birthDate = view.FindViewById<TextView>(Resource.Id.profile_birth_date);
            var height = view.FindViewById<TextView>(Resource.Id.profile_height);
            var weight = view.FindViewById<TextView>(Resource.Id.profile_weight);
            var goalWeight = view.FindViewById<TextView>(Resource.Id.profile_goal_weight);
            var currentPhaseValue = view.FindViewById<TextView>(Resource.Id.profile_current_phase);
            var gender = view.FindViewById<TextView>(Resource.Id.profile_gender);

            var currentHipText = view.FindViewById<TextView>(Resource.Id.hip_profile);
            var currentWaistText = view.FindViewById<TextView>(Resource.Id.waist_profile);
            var hipGoalText = view.FindViewById<TextView>(Resource.Id.hip_goal_text);
            var waistGoalText = view.FindViewById<TextView>(Resource.Id.waist_goal_text);
            var waistHipRatioGoalText = view.FindViewById<TextView>(Resource.Id.waist_hip_ratio_goal_text);
            var currentWaistHipRatioText = view.FindViewById<TextView>(Resource.Id.waist_hip_ratio_layout);

            var hipLayout = view.FindViewById<LinearLayout>(Resource.Id.hip_layout);
            var waistLayout = view.FindViewById<LinearLayout>(Resource.Id.waist_layout);

            var activityFactorWorkView = view.FindViewById<TextView>(Resource.Id.profile_activity_factor_work);
            var activityFactorSportView = view.FindViewById<TextView>(Resource.Id.profile_activity_factor_sport);

            var currentWeightView = view.FindViewById<TextView>(Resource.Id.profile_current_weight);
            var percentageView = view.FindViewById<TextView>(Resource.Id.profile_percentage);

            // The full name is the only header; the section titles and every edit button except
            // the avatar image are styled as subheadings.
            List<TextView> headers = new List<TextView> { fullName };
            List<TextView> subheadings = new List<TextView> { generalInfoTitle, activityFactorTitle, allergiesTitle, reasonsTitle, goalsTitle, phaseTitle, editGeneralInfo, editActivityFactor, editAllergies, editReasons, editGoals, editPhase, editEmail };

            SetHeadingTypeFace(headers, subheadings, null);

            // Falls back to the email address when the full name is null or empty.
            fullName.Text = !String.IsNullOrEmpty(user.UserProfile.FullName) ? user.UserProfile.FullName : user.Email;
            birthDate.Text = user.UserProfile.DateOfBirth.Value.ToShortDateString();
            height.Text = user.UserProfile.Height + " cm";

            // The profile weight is the starting point for the percentage below; a missing weight
            // counts as 0.
            var startingWeight = user.UserProfile.Weight ?? 0;

            weight.Text = startingWeight + " kg";

            // The history entry with the latest DateMeasured. With no history it falls back to the
            // profile weight, then to 0.
            var currentWeight = user.UserWeightHistory.OrderByDescending(m => m.DateMeasured).FirstOrDefault()?.Weight ?? user.UserProfile.Weight ?? 0;

            // Without a target weight, the target equals the current weight.
            var goalTargetWeight = user.UserProfile.TargetWeight ?? currentWeight;

            currentWeightView.Text = currentWeight + " kg";

            goalWeight.Text = goalTargetWeight + " kg";
            currentPhaseValue.Text = currentPhase.Phase.Name;
            // Only the Male value shows "male"; any other gender value shows the female text.
            gender.Text = user.UserProfile.Gender == (int)Gender.Male ? GetText(Resource.String.male) : GetText(Resource.String.female);

            // Formatted with two decimals: the share of the way from the starting to the target
            // weight, e.g. starting 90, current 85 and target 80 give 50.00 %; none to go gives 0.
            var weightToGo = startingWeight - goalTargetWeight;
            percentageView.Text = (weightToGo == 0 ? 0 : (startingWeight - currentWeight) / weightToGo * 100).ToString("0.00") + " %";


            // The work label gets the localized "labour" prefix, while the sport label uses a
            // literal "Sport" prefix.
            activityFactorWorkView.Text = $"{GetText(Resource.String.labour)}: {GetCurrentActivityText(user.UserProfile.ActivityFactorWork)}";

            activityFactorSportView.Text = $"Sport: {GetCurrentActivityText(user.UserProfile.ActivityFactorSport, true)}";

            // A missing measurement hides its whole row; the text below is still set, to "/", for
            // the hidden views.
            if (!user.UserProfile.HipCircumference.HasValue)
            {
                hipLayout.Visibility = ViewStates.Gone;
            }

            if (!user.UserProfile.WaistCircumference.HasValue)
            {
                waistLayout.Visibility = ViewStates.Gone;
            }

            if (!user.UserProfile.WaistHipRatio.HasValue)
            {
                // The chained assignment hides both the current ratio view and the ratio goal
                // view.
                currentWaistHipRatioText.Visibility = waistHipRatioGoalText.Visibility = ViewStates.Gone;
            }

            // Present values are shown with "cm" and no space, e.g. 95 becomes "95cm"; null values
            // show "/".
            currentHipText.Text = user.UserProfile.HipCircumference == null ? "/" : user.UserProfile.HipCircumference + "cm";
            currentWaistText.Text = user.UserProfile.WaistCircumference == null ? "/" : user.UserProfile.WaistCircumference + "cm";
            hipGoalText.Text = user.UserProfile.HipCircumferenceTarget == null ? "/" : user.UserProfile.HipCircumferenceTarget + "cm";
            waistGoalText.Text = user.UserProfile.WaistCircumferenceTarget == null ? "/" : user.UserProfile.WaistCircumferenceTarget + "cm";
            // The ratio is shown with two decimals, e.g. 0.8 becomes "0.80".
            waistHipRatioGoalText.Text = user.UserProfile.WaistHipRatio == null ? "/" : user.UserProfile.WaistHipRatio.Value.ToString("0.00");

            // The phase edit button is shown only once the program has started; its click handler
            // below is wired either way.
            editPhase.Visibility = user.UserProfile.ProgramStarted ? ViewStates.Visible : ViewStates.Gone;

            // The handlers capture this user instance, so the email passed to NewPasswordActivity
            // is the one loaded when the view was filled.
            editEmail.Click += delegate
            {
                var forward = new Intent(Android.App.Application.Context, typeof(NewPasswordActivity));
                forward.PutExtra("Email", user.Email);

                StartActivity(forward);
            };
            // These edit launches pass the string "true" as the "Edit" extra, unlike the new-user
            // redirect above, which passes none.
            editGeneralInfo.Click += delegate
            {
                var forward = new Intent(Android.App.Application.Context, typeof(ProfileEditGeneralInfoActivity));
                forward.PutExtra("Edit", "true");

                StartActivity(forward);
            };
            editActivityFactor.Click += delegate
            {
                var forward = new Intent(Android.App.Application.Context, typeof(ProfileEditActivityFactorActivity));
                forward.PutExtra("Edit", "true");

                StartActivity(forward);
            };

            editReasons.Click += delegate
            {
                var forward = new Intent(Android.App.Application.Context, typeof(TelradorReasonsActivity));
                forward.PutExtra("Edit", "true");

                StartActivity(forward);
            };

            // The goals and allergies screens are opened with no extras.
            editGoals.Click += delegate
            {
                var forward = new Intent(Android.App.Application.Context, typeof(EditQuestionnaireAnswersActivity));
                
                StartActivity(forward);
            };
            editAllergies.Click += delegate
            {
                var forward = new Intent(Android.App.Application.Context, typeof(AllergiesActivity));
                
                StartActivity(forward);
            };

            editPhase.Click += delegate
            {

                var forward = new Intent(Android.App.Application.Context, typeof(ProfileEditCurrentPhaseActivity));

                StartActivity(forward);
            };

            editAvatar.Click += delegate
            {
                var forward = new Intent(Android.App.Application.Context, typeof(AvatarActivity));
                StartActivity(forward);
            };

            // The avatar is fetched after the handlers are wired, so the buttons respond while the
            // image is still loading.
            var avatar = await _userService.GetAvatarAsync();

            if (avatar != null)
            {
                // The URL is the S3UrlImages base, the file name and the file extension joined
                // with no separator added.
                var avatarUrl = S3UrlImages + avatar.FileName + avatar.FileExtension;

                await SetAvatarFromUrlAsync(avatarUrl, avatarPicture, true);
            }
            else
            {
                // With no stored avatar, a generic gray account icon is shown.
                avatarPicture.SetImageResource(Resource.Drawable.ic_account_circle_gray);
            }

            // The list rows are added last; the goals section comes at the end because it makes
            // two more service calls before anything appears.
            AddUserReasons(reasons, layoutReasons);

            AddAllergies(allergies, layoutAllergies);

            await AddUserGoalsAsync(layoutGoals);
        }
    }
}
