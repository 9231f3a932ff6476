/*
 * Lets the user pick their active diet phase from a list of radio-style rows. OnCreate fetches the
 * stored user and all diet phases, filters and orders the phases, and inflates one row per phase,
 * marking the user's active phase as selected. Tapping a row calls ToggleSelectedItem, which
 * updates the icons and _selectedPhaseId. Save sends a phase change to the service only when the
 * selection differs from the active phase, then moves on to ProfileEditCurrentPhaseDayActivity.
 * Back, the toolbar arrow and discard all call CreateDiscardChangesModal with null.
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
    public class ProfileEditCurrentPhaseActivity : BaseActivity
    {
        private readonly IUserService _userService;
        private Guid _selectedPhaseId;
        /// <summary>
        /// _targetWeight and _weight are copied from the user profile in OnCreate.
        /// </summary>
        private float _targetWeight;
        private float _weight;

        /// <summary>
        /// Holds every row's selection icon so that ToggleSelectedItem can reset all but the tapped
        /// one.
        /// </summary>
        List<ImageView> _actionItemList = new List<ImageView>();

        public ProfileEditCurrentPhaseActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        public override void OnBackPressed()
        {
            CreateDiscardChangesModal(null);
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            currentActivity = ActionName.Settings;
            SetContentView(Resource.Layout.activity_profile_edit_current_phase);

            var inflater = LayoutInflater;

            var heading1 = FindViewById<TextView>(Resource.Id.Heading1);
            var backButton = FindViewById<ImageView>(Resource.Id.toolbarBackButton);
            var phasesLayout = FindViewById<LinearLayout>(Resource.Id.phaseLayout);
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
                discardButton
            };

            _base.SetHeadingTypeFace(subHeadingCheckList, headingCheckList);

            var user = await _userService.GetStoredUserAsync();

            // Phases whose Abrv is "LH" or "LF" and phases with Index 0 are left out; the rest are
            // shown in ascending Index order.
            var phases = (await _userService.GetAllDietPhasesAsync())
                .Where(x => x.Abrv != "LH" && x.Abrv != "LF" && x.Index != 0)
                .OrderBy(x=> x.Index)
                .ToList();

            // The first active entry among the user's phases counts as current, and its PhaseId
            // sets the initial selection.
            var currentPhase = user.UserPhase.FirstOrDefault(x => x.IsActive);

            // .Value throws if the profile's weight or target weight is null.
            _weight = user.UserProfile.Weight.Value;
            _targetWeight = user.UserProfile.TargetWeight.Value;
            _selectedPhaseId = currentPhase.PhaseId;

            foreach (var phase in phases)
            {
                var view = inflater.Inflate(Resource.Layout.fragment_profile_item_circle_select, phasesLayout, false);
                var actionItem = view.FindViewById<ImageView>(Resource.Id.actionSelected);
                var itemText = view.FindViewById<TextView>(Resource.Id.actionTitle);
                var itemLayout = view.FindViewById<LinearLayout>(Resource.Id.actionLayout);

                var isPhaseSelected = phase.Id == _selectedPhaseId;

                itemText.Text = phase.Name ?? "";
                actionItem.SetImageResource(isPhaseSelected ? Resource.Drawable.icon_action_selected : Resource.Drawable.icon_action_not_selected);

                // Each handler captures its own actionItem and phase, because a foreach variable
                // is fresh on each pass in C# 5 and later.
                itemLayout.Click += (s, e) =>
                {
                    ToggleSelectedItem(actionItem, phase);
                };

                _actionItemList.Add(actionItem);
                phasesLayout.AddView(view);
            }


            saveButton.Click += async (s, e) =>
            {
                // Clickable stays off while the save awaits, so repeated taps do not start a
                // second change.
                saveButton.Clickable = false;

                // If the selection is unchanged, the service calls are skipped, but the user still
                // moves on to the day screen.
                if (_selectedPhaseId != currentPhase.PhaseId)
                {
                    var phase = phases.FirstOrDefault(x => x.Id == _selectedPhaseId);
                    var userPhase = await _userService.ChangeUserPhaseAsync(user.Id, phase);

                    // The chosen phase is stored together with the user phase that
                    // ChangeUserPhaseAsync returns.
                    await _userService.StoreCurrentPhaseAsync(phase, userPhase);
                }

                var intent = new Intent(this, typeof(ProfileEditCurrentPhaseDayActivity));

                StartActivity(intent);
                Finish();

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
        /// Marks the tapped row as selected, every other row as unselected, and records the phase
        /// id. With three rows, tapping the second leaves only the second marked.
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
        /// Two DietPhase values count as equal when their Id matches, and the hash also comes from
        /// Id, so equal phases hash alike.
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
