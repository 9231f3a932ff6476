/*
 * Shows every allergen as a checkable row and saves the ids the user ticks. OnCreate wires the
 * heading, back, discard and save controls, then awaits AddAllergens. AddAllergens loads the
 * user's current allergies and the full allergen list, then builds one row per allergen. Row
 * clicks edit the shared _selectedAllergens list. The save button sends that list's contents to
 * the user service and then opens the profile section screen.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Shared;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AllergiesActivity : BaseActivity
    {
        private LinearLayout _allergiesLayout;
        private IUserService _userService;
        private List<Allergen> _allergens = new List<Allergen>();
        /// <summary>
        /// Ids of the ticked allergens. AddAllergens replaces this list with the ids from the
        /// user's stored allergies, and row clicks then edit it in place. Save sends whatever it
        /// holds at click time.
        /// </summary>
        private List<System.Guid> _selectedAllergens = new List<System.Guid>();
        private List<UserAllergy> _userAllergies = new List<UserAllergy>();

        public AllergiesActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        public override void OnBackPressed()
        {
            // The system back key, the back arrow and discard all go through the discard-changes
            // modal instead of closing the screen.
            CreateDiscardChangesModal(null);
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            var inflater = LayoutInflater;
            currentActivity = ActionName.AllergiesActivity;
            SetContentView(Resource.Layout.activity_edit_users_allergies);

            _allergiesLayout = FindViewById<LinearLayout>(Resource.Id.allergies_layout);
            TextView sectionHeading = FindViewById<TextView>(Resource.Id.subheading);
            TextView heading = FindViewById<TextView>(Resource.Id.heading);

            ProgressBar progressBar = FindViewById<ProgressBar>(Resource.Id.progress);
            Button updateButton = FindViewById<Button>(Resource.Id.save);
            Button discardButton = FindViewById<Button>(Resource.Id.discard);
            ImageView backButton = FindViewById<ImageView>(Resource.Id.back_button);

            var subHeadingsList = new List<TextView>()
            {
                sectionHeading
            };

            var headingsList = new List<TextView>()
            {
                heading,
                updateButton,
                discardButton
            };

            heading.Text = GetText(Resource.String.allergies);

            backButton.Click += (a, c) => 
            {
                OnBackPressed();
            };

            updateButton.Click += async (a, c) => 
            {
                // Reads the field when clicked, so it sends the list built and edited by
                // AddAllergens; until loading finishes it still holds the empty initial list.
                await _userService.UpdateUserAllergiesAsync(_selectedAllergens.ToArray());
                var intent = new Intent(this, typeof(ProfileSectionActivity));
                StartActivity(intent);
            };

            discardButton.Click += (a, c) => 
            {
                backButton.PerformClick();
            };

            _base.SetHeadingTypeFace(subHeadingsList, headingsList, null);

            // Awaited last, after every handler is attached, so the buttons already respond while
            // the allergen rows are still being fetched.
            await AddAllergens(_allergiesLayout, inflater);
        }

        private async System.Threading.Tasks.Task AddAllergens(LinearLayout parentLayout, LayoutInflater inflater)
        {
            _userAllergies = await _userService.GetUserAllergiesAsync();
            _allergens = await _userService.GetAllAllergensAsync();
            // Seeds the selection from stored allergies: a user with two stored allergies starts
            // with those two allergen ids here, and those two rows draw as checked.
            _selectedAllergens = _userAllergies.Select(x => x.AllergenId).ToList();

            foreach (var item in _allergens)
            {
                View layout = inflater.Inflate(Resource.Layout.item_generic_with_checkbox, parentLayout, false);
                var questionText = layout.FindViewById<TextView>(Resource.Id.option);
                var actionIcon = layout.FindViewById<ImageView>(Resource.Id.action_icon);
                var wrapCheckbox = layout.FindViewById<LinearLayout>(Resource.Id.checkbox_wrap);
                // Declared inside the loop, so each row's click handler captures its own flag. The
                // flag and the list stay in step because a click removes the id when the flag was
                // set and adds it when it was not.
                bool isSelected = CheckIfSelected(_selectedAllergens, item.Id);
                actionIcon.SetImageResource(isSelected ? Resource.Drawable.radio_button_checked : Resource.Drawable.radio_button_unchecked);
                questionText.Text = item.Name;

                wrapCheckbox.Click += (a,c) => 
                {
                    if (isSelected)
                    {
                        _selectedAllergens.Remove(item.Id);
                    }
                    else
                    {
                        _selectedAllergens.Add(item.Id);
                    }

                    isSelected = !isSelected;
                    actionIcon.SetImageResource(isSelected ? Resource.Drawable.radio_button_checked : Resource.Drawable.radio_button_unchecked);
                };

                parentLayout.AddView(layout);
            }
        }

        private bool CheckIfSelected(List<System.Guid> guidList, System.Guid id)
        {
            // A null list counts as nothing selected and returns false instead of throwing.
            bool isSelected = false;
            if (guidList != null)
            {
                isSelected = guidList.Contains(id);
            }

            return isSelected;
        }
    }
}
