/*
 * Lets the user tick the reasons that apply to them, then saves both the ticked and the unticked
 * reason ids and moves on. OnCreate loads the user's stored answers and the reason list, draws one
 * toggleable row per reason, and wires the continue button. In a first run continue leads to the
 * questionnaire, and in edit mode it returns to the profile section. Editing also rebuilds the
 * inspiration reminder subscription through UpdateNotificationSettings.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.OS;
using TinyIoC;
using Telrador.Common.Services.Interfaces;
using Telrador.Core.QuestionsAndReasons;
using System.Collections.Generic;
using Telrador.Common.Models.Enum;
using Android.Support.V7.Widget;
using Android.Widget;
using Telrador.Common.Models.Users;
using System.Threading.Tasks;
using Firebase.Messaging;
using Firebase.Iid;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TelradorReasonsActivity : BaseActivity
    {
        private IUserService _userService { get; set; }
        private INotificationService _notificationService { get; set; }

        /// <summary>
        /// Set from a non-empty Edit extra; it controls back behaviour, the back button's
        /// visibility and where continue leads.
        /// </summary>
        private bool _isEditAction = false;

        private List<TelradorReason> _reasonsList = new List<TelradorReason>();
        /// <summary>
        /// Ids of the reasons currently ticked; row clicks add and remove entries, and continue
        /// saves the list.
        /// </summary>
        private List<Guid> _selectedReasons = new List<Guid>();

        public TelradorReasonsActivity()
        {
            this._userService = TinyIoCContainer.Current.Resolve<IUserService>();
            this._notificationService = TinyIoCContainer.Current.Resolve<INotificationService>();
        }

        public override void OnBackPressed()
        {
            // Outside edit mode back behaves normally; while editing it asks whether to discard
            // the changes instead of leaving.
            if(!_isEditAction)
            {
                base.OnBackPressed();
                return;
            }
            CreateDiscardChangesModal();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            var inflater = LayoutInflater;
            _isEditAction = !string.IsNullOrEmpty(Intent.GetStringExtra("Edit"));

            SetContentView(Resource.Layout.telrador_reasons);

            var backButton = FindViewById<ImageView>(Resource.Id.backButton);
            var titleLabel = FindViewById<TextView>(Resource.Id.titleLabel);
            var subtitleLabel = FindViewById<TextView>(Resource.Id.subtitleLabel);
            var reasonsLayout = FindViewById<LinearLayout>(Resource.Id.reasonsLayout);
            var continueButton = FindViewById<Button>(Resource.Id.continueButton);

            var subheadingLabels = new List<TextView> { subtitleLabel };
            var buttonLabels = new List<TextView> { titleLabel, continueButton };

            if(!_isEditAction)
            {
                backButton.Visibility = ViewStates.Gone;
            }
            _base.SetHeadingTypeFace(subheadingLabels, buttonLabels);

            // Runs before the stored user and the reason list are read.
            await _userService.StoreTelradorReasonsAsync();

            var user = await _userService.GetStoredUserAsync();
            // Only reasons the user answered true count as preselected.
            _selectedReasons = user.UserReasons.Where(x => x.Answer).Select(x => x.ReasonId).ToList();

            _reasonsList = await _userService.GetTelradorReasonsAsync();

            // Checked up front so that continue also sends an editing user to the questionnaire
            // when this check fails.
            var questionnaireValid = await _userService.CheckUserQuestionAnswersAsync();

            foreach (var item in _reasonsList)
            {
                // Each row's isSelected is a new local captured by that row's own click handler,
                // so every row keeps its own toggle state.
                bool isSelected = _selectedReasons.Contains(item.Id);
                int activeResource = Resource.Mipmap.checkmark_active;
                int inactiveResource = Resource.Mipmap.checkmark_inactive;

                View newItem = inflater.Inflate(Resource.Layout.simple_item, reasonsLayout, false);
                LinearLayout layout = newItem.FindViewById<LinearLayout>(Resource.Id.simpleItemLayout);
                ImageView actionItem = newItem.FindViewById<ImageView>(Resource.Id.actionImage);
                TextView textLabel = newItem.FindViewById<TextView>(Resource.Id.textLabel);

                textLabel.Text = item.Text;
                actionItem.SetImageResource(isSelected ? activeResource : inactiveResource);

                layout.Click += (a, c) =>
                {
                    if (isSelected)
                        _selectedReasons.Remove(item.Id);
                    else _selectedReasons.Add(item.Id);
                    isSelected = !isSelected;
                    actionItem.SetImageResource(isSelected ? activeResource : inactiveResource);
                };

                reasonsLayout.AddView(newItem);
            }

            continueButton.Click += async (a, c) =>
            {
                // Example: reasons A, B and C with only B ticked give selected [B] and unselected
                // [A, C].
                var unselectedReasons = _reasonsList.Where(x => !_selectedReasons.Contains(x.Id)).Select(x => x.Id).ToList();
                await _userService.StoreUserReasonsAsync(_selectedReasons, unselectedReasons);

                if (_isEditAction)
                {
                    await UpdateNotificationSettings();
                    var intent = new Intent(this, typeof(ProfileSectionActivity));
                    StartActivity(intent);
                    FinishAfterTransition();
                }

                // When editing and the questionnaire check failed, both this block and the one
                // above run, so the profile section starts first and then the questionnaire.
                if (!_isEditAction || !questionnaireValid)
                {
                    var intent = new Intent(this, typeof(QuestionnaireActivity));
                    StartActivity(intent);
                    FinishAfterTransition();
                }
            };
            backButton.Click += (a, c) =>
            {
                this.OnBackPressed();
            };
        }

        private async Task UpdateNotificationSettings()
        {
            // Nothing changes when no inspiration reminder is set.
            var reminderSettings = await _notificationService.GetCurrentSettingsAsync(ReminderType.Inspiration);
            if (reminderSettings != null)
            {
                var firebaseId = FirebaseInstanceId.Instance.Token;
                // The old time is read before the setting is deleted, so the replacement fires at
                // the same time under the current token.
                var time = reminderSettings.Time;
                // The old topic is left before its setting is deleted, and the new setting's topic
                // is subscribed to only after that setting is created.
                FirebaseMessaging.Instance.UnsubscribeFromTopic(reminderSettings.FirebaseTopic);

                await _notificationService.DeleteSettingByTypeAsync(ReminderType.Inspiration);
                var newSetting = await _notificationService.AddInspirationSettingsAsync(time, firebaseId);

                FirebaseMessaging.Instance.SubscribeToTopic(newSetting.FirebaseTopic);
            }
        }
    }
}
