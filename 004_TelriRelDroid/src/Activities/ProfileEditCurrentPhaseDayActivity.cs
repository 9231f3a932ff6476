/*
 * Lets the user set which day of their current diet phase they are on. OnCreate finds the active
 * user phase, computes today's day number from its start date, and shows it on a SeekBar whose
 * maximum is the phase length in days. Moving the bar updates the day label. Save sends the bar's
 * value to ChangePhaseDayAsync and returns to ProfileSectionActivity only when the service gives
 * back a user phase. Back, the toolbar arrow and discard call CreateDiscardChangesModal with
 * ProfileSectionActivity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telrador.Common.Data;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ProfileEditCurrentPhaseDayActivity : BaseActivity
    {
        private readonly IUserService _userService;
        private Guid _selectedPhaseId;
        private float _targetWeight;
        private float _weight;

        List<ImageView> _actionItemList = new List<ImageView>();

        public ProfileEditCurrentPhaseDayActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        public override void OnBackPressed()
        {
            CreateDiscardChangesModal(typeof(ProfileSectionActivity));
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AttachComponentsLoader();
            
            // Marks this screen as part of the Settings section.
            currentActivity = ActionName.Settings;
            SetContentView(Resource.Layout.activity_profile_edit_current_phase_day);

            var inflater = LayoutInflater;

            var heading1 = FindViewById<TextView>(Resource.Id.Heading1);
            var backButton = FindViewById<ImageView>(Resource.Id.toolbarBackButton);
            var phaseDayText = FindViewById<TextView>(Resource.Id.phaseDayText);
            var phaseDayBar = FindViewById<SeekBar>(Resource.Id.phaseDayBar);
            var subHeading = FindViewById<TextView>(Resource.Id.subHeading);
            var saveButton = FindViewById<Button>(Resource.Id.saveButton);
            var discardButton = FindViewById<Button>(Resource.Id.discardButton);
            var progressBar = FindViewById<ProgressBar>(Resource.Id.loadingBar);

            var subHeadingCheckList = new List<TextView>()
            {
                subHeading
            };


            var headingCheckList = new List<TextView>()
            {
                heading1, 
                saveButton,  
                discardButton,
                phaseDayText
            };



            _base.SetHeadingTypeFace(subHeadingCheckList, headingCheckList);

            var user = await _userService.GetStoredUserAsync();
            var currentPhase = user.UserPhase.FirstOrDefault(x => x.IsActive);
            // Days elapsed since the phase start in UTC dates, counted from 1: starting today
            // gives day 1, and starting three days ago gives day 4.
            var currentDay = (DateTime.UtcNow.Date - currentPhase.StartDate.Date).Days + 1;
            // A computed day of 0 is raised to 1, so the bar never starts below day 1.
            currentDay = currentDay == 0 ? 1 : currentDay;

            // DurationInDays.Value throws if the phase has no duration. A day beyond the maximum
            // is clamped by the SeekBar, so the label can show a larger number than the bar.
            phaseDayBar.Max = currentPhase.Phase.DurationInDays.Value;
            phaseDayBar.Progress = currentDay;
            phaseDayText.Text = currentDay.ToString();

            phaseDayBar.ProgressChanged += (sender, e) =>
            {
                // The SeekBar allows 0, so a drag to 0 is pushed back to 1. Setting Progress
                // inside the handler raises it once more with 1, which then changes nothing.
                var currentDayProgress = e.Progress == 0 ? 1 : e.Progress;
                phaseDayBar.Progress = currentDayProgress;
                phaseDayText.Text = currentDayProgress.ToString();
            };

            saveButton.Click += async (s, e) =>
            {
                saveButton.Clickable = false;
                // The bar's current value is sent, so the day saved is the clamped and adjusted
                // value, not the label text.
                var userPhase = await _userService.ChangePhaseDayAsync(phaseDayBar.Progress);
                
                // A null result keeps the user on this screen, and the button is re-enabled below.
                if (userPhase != null)
                {
                    var intent = new Intent(this, typeof(ProfileSectionActivity));
                    StartActivity(intent);
                    Finish();
                }

                saveButton.Clickable = true;
            };

           

            backButton.Click += (s, e) =>
            {
                OnBackPressed();
            };

            discardButton.Click += (s, e) =>
            {
                OnBackPressed();
            };
        }

        /// <summary>
        /// Marks the given icon as selected, marks every other icon in _actionItemList as
        /// unselected, and records the phase id.
        /// </summary>
        private void ToggleSelectedItem(ImageView actionItem, DietPhase phase)
        {
            actionItem.SetImageResource(Resource.Drawable.icon_action_selected);
            var otherItems = _actionItemList.Where(x => x != actionItem);

            foreach (var view in otherItems)
            {
                view.SetImageResource(Resource.Drawable.icon_action_not_selected);
            }

            _selectedPhaseId = phase.Id;
        }

        /// <summary>
        /// Compares DietPhase values by Id only, and takes the hash from Id, so phases with the
        /// same Id are treated as the same.
        /// </summary>
        internal class Compare : IEqualityComparer<DietPhase>
        {
            public bool Equals(DietPhase x, DietPhase y)
            {
                return x.Id == y.Id;
            }

            public int GetHashCode(DietPhase phase)
            {
                return phase.Id.GetHashCode();
            }
        }
    }
}
