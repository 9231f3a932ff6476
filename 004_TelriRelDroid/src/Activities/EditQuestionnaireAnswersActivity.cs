/*
 * Lets the user tick or untick questionnaire questions grouped under collapsible category headers,
 * then saves the answers. OnCreate loads all questions and the stored answers, then builds one
 * expandable section per distinct category with one checkbox row per question. Row clicks create
 * or flip entries in the shared _answers list. Save sends every entry as an answer DTO. Only on
 * success does it re-create the inspiration reminder setting and its messaging topic subscription,
 * then move to the profile section screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Firebase.Iid;
using Firebase.Messaging;
using Telrador.Common.Models.Domain.QuestionsAndReasons;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Interfaces;
using Telrador.Core.QuestionsAndReasons;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EditQuestionnaireAnswersActivity : BaseActivity
    {
        private INotificationService _notificationService;
        private IUserService _userService;
        /// <summary>
        /// Working copy of the user's answers, one entry per question answered so far. It is filled
        /// from storage in OnCreate, extended and flipped by row clicks, and sent in full on save.
        /// </summary>
        private List<UserQuestionAnswer> _answers = new List<UserQuestionAnswer>();
        public EditQuestionnaireAnswersActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
            _notificationService = TinyIoCContainer.Current.Resolve<INotificationService>();
        }
        public override void OnBackPressed()
        {
            CreateDiscardChangesModal(null);
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.activity_edit_questionnaire_answers);
            var inflater = LayoutInflater;
            LinearLayout bottomNavigationContainer = FindViewById<LinearLayout>(Resource.Id.bottom_navigation);
            TextView headingLabel = FindViewById<TextView>(Resource.Id.heading);
            ImageView backButton = FindViewById<ImageView>(Resource.Id.back_button);
            LinearLayout goalsLayout = FindViewById<LinearLayout>(Resource.Id.goals_layout);
            Button saveButton = FindViewById<Button>(Resource.Id.save);
            Button discardButton = FindViewById<Button>(Resource.Id.discard);

            AddBottomToolbar(bottomNavigationContainer, LayoutInflater);

            var textViewList = new List<TextView>()
            {
                headingLabel,
                saveButton,
                discardButton
            };

            _base.SetHeadingTypeFace(null, textViewList, null);

            var questions = await _userService.GetAllQuestionsAsync();
            // Distinct uses the nested Compare, so categories count as equal when their Abrv
            // matches. Only the first category object per abbreviation is kept, and its Id is what
            // selects that section's questions below.
            var categories = questions.Select(x => x.Category).Distinct(new Compare());
            _answers = await _userService.GetStoredQuestionAnswersAsync();

            backButton.Click += (a, c) => OnBackPressed();
            saveButton.Click += async (a, c) =>
            {
                // Every entry in _answers is sent, including ones flipped back to false, with
                // QuestionId mapped to ReferenceId; three stored answers produce three DTOs.
                var bindingDtos = new List<UserAnswerBindingDTO>();
                foreach (var answer in _answers)
                {
                    bindingDtos.Add(new UserAnswerBindingDTO() { Answer = answer.Answer, ReferenceId = answer.QuestionId });
                }

                bool isSuccess = await _userService.SaveUserQuestionAnswersAsync(bindingDtos);
                if (isSuccess)
                {
                    // Reminder settings are refreshed, and the screen is replaced by the profile
                    // section and finished, only when the save reports success; on failure the
                    // user stays here with the edits still in _answers.
                    await UpdateNotificationSettingsAsync();
                    var intent = new Android.Content.Intent(this, typeof(ProfileSectionActivity));
                    StartActivity(intent);
                    Finish();
                }
            };
            discardButton.Click += (a, c) => backButton.PerformClick();

            foreach (var item in categories)
            {
                var groupQuestions = questions.Where(x => x.CategoryId == item.Id);
                View layout = inflater.Inflate(Resource.Layout.item_edit_profile_section_list, goalsLayout, false);
                var itemLayout = layout.FindViewById<LinearLayout>(Resource.Id.item_layout);
                TextView title = layout.FindViewById<TextView>(Resource.Id.title);
                var rightItem = layout.FindViewById<TextView>(Resource.Id.rightItem);
                LinearLayout groupExpandable = layout.FindViewById<LinearLayout>(Resource.Id.group_arrow);

                title.Text = item.Name.ToUpper();
                _base.SetHeadingTypeFace(null, new List<TextView>() { title, rightItem }, null);
                rightItem.Text = WebUtility.HtmlDecode("&#8964;");

                groupExpandable.Click += (a, c) =>
                {
                    // Reads the visibility before flipping it. A hidden list switches the arrow to
                    // the second entity and becomes visible, and a visible one goes back to the
                    // first entity and is hidden. The initial arrow text matches the hidden state.
                    rightItem.Text = itemLayout.Visibility == ViewStates.Gone ? WebUtility.HtmlDecode("&#8963;") : WebUtility.HtmlDecode("&#8964;");
                    itemLayout.Visibility = itemLayout.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;
                };

                foreach (var question in groupQuestions)
                {
                    View questionLayout = inflater.Inflate(Resource.Layout.item_generic_with_checkbox, itemLayout, false);
                    var checkbox = questionLayout.FindViewById<ImageView>(Resource.Id.action_icon);
                    TextView questionText = questionLayout.FindViewById<TextView>(Resource.Id.option);
                    LinearLayout questionCheckBox = questionLayout.FindViewById<LinearLayout>(Resource.Id.checkbox_wrap);
                    // Each question row captures its own flag, seeded from the stored answer, so
                    // an answer stored as true draws checked.
                    bool isSelected = CheckIfSelected(question.Id);

                    checkbox.SetImageResource(isSelected ? Resource.Drawable.radio_button_checked : Resource.Drawable.radio_button_unchecked);
                    questionText.Text = question.Text;

                    questionCheckBox.Click += async (a, c) => 
                    {
                        // A question with no stored answer gets a new entry with a fresh id and
                        // the stored user id, which is awaited only in this case. The following
                        // line then sets Answer on whichever entry exists, so new and existing
                        // entries both end up holding the flipped value.
                        UserQuestionAnswer userAnswer = _answers.FirstOrDefault(x => x.QuestionId == question.Id);
                        if (userAnswer == null)
                        {
                            userAnswer = new UserQuestionAnswer()
                            {
                                Id = Guid.NewGuid(),
                                Answer = !isSelected,
                                QuestionId = question.Id,
                                UserId = await _userService.GetStoredUserIdAsync()
                            };

                            _answers.Add(userAnswer);
                        }
                        
                        _answers.FirstOrDefault(x => x.QuestionId == question.Id).Answer = !isSelected;
                        // The flag flips after the answer, so the redrawn icon matches the stored
                        // value: an unchecked row becomes Answer true and checked.
                        isSelected = !isSelected;
                        checkbox.SetImageResource(isSelected ? Resource.Drawable.radio_button_checked : Resource.Drawable.radio_button_unchecked);
                    };

                    itemLayout.AddView(questionLayout);
                }

                goalsLayout.AddView(layout);
            }
        }

        private bool CheckIfSelected(Guid id)
        {
            // With no answers loaded, or none for this question, the row counts as unchecked;
            // otherwise the stored Answer decides.
            if(_answers == null || _answers.Count == 0)
            {
                return false;
            }

            var answer = _answers.FirstOrDefault(x => x.QuestionId == id);
            return answer?.Answer ?? false;
        }

        private async System.Threading.Tasks.Task UpdateNotificationSettingsAsync()
        {
            // Does nothing when no inspiration reminder is stored. Otherwise it keeps the old time
            // and the current Firebase token and drops the old topic subscription and stored
            // setting. It then creates new settings with the same time and subscribes to the topic
            // they return.
            var notificationSettings = await _notificationService.GetCurrentSettingsAsync(ReminderType.Inspiration);

            if (notificationSettings != null)
            {
                var firebaseId = FirebaseInstanceId.Instance.Token;
                var time = notificationSettings.Time;

                // The old topic is read and unsubscribed before the setting is deleted, because
                // that settings object is where the topic name comes from here.
                FirebaseMessaging.Instance.UnsubscribeFromTopic(notificationSettings.FirebaseTopic);

                await _notificationService.DeleteSettingByTypeAsync(ReminderType.Inspiration);

                var newSettings = await _notificationService.AddInspirationSettingsAsync(time, firebaseId);

                FirebaseMessaging.Instance.SubscribeToTopic(newSettings.FirebaseTopic);
            }
        }

        /// <summary>
        /// Equality and hash both use only Abrv, which keeps them consistent so Distinct groups
        /// categories by abbreviation.
        /// </summary>
        internal class Compare : IEqualityComparer<QuestionCategory>
        {
            public bool Equals(QuestionCategory x, QuestionCategory y)
            {
                return x.Abrv == y.Abrv;
            }
            public int GetHashCode(QuestionCategory category)
            {
                return category.Abrv.GetHashCode();
            }
        }
    }
}
