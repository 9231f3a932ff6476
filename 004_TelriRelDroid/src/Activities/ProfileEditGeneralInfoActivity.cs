/*
 * Android screen for viewing and editing a user's general profile: name, gender, date of birth,
 * height, weight, hip and waist sizes with targets, and target weight. OnCreate loads the stored
 * user, current phase and four validity flags from the user service, fills the fields, then wires
 * the date picker, save and back handlers. Saving runs ValidateData, writes the form into the
 * user's profile, stores it and the weight history, may advance the phase, and then opens a next
 * screen chosen from the flags read at load time. The "Edit" intent extra decides whether the back
 * button shows and whether leaving asks to discard changes.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Activities;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using Telrador.Utils.Extensions;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProfileEditGeneralInfoActivity : BaseActivity, DatePickerDialog.IOnDateSetListener
    {
        /// <summary>
        /// Resolved from the TinyIoC container in the constructor; OnCreate stops before loading
        /// data or wiring handlers if it is null.
        /// </summary>
        private readonly IUserService _userService;
        /// <summary>
        /// True when the starting intent carries a non-empty "Edit" extra; GetStringExtra gives
        /// null when the extra is absent, which makes this false.
        /// </summary>
        private bool _isEditAction;

        public ProfileEditGeneralInfoActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        /// <summary>
        /// Outside edit mode back behaves normally; in edit mode it shows the discard-changes modal
        /// instead of leaving.
        /// </summary>
        public override void OnBackPressed()
        {
            if (!_isEditAction)
            {
                base.OnBackPressed();
                return;
            }
            CreateDiscardChangesModal();
        }

        public void OnDateSet(DatePicker view, int year, int month, int dayOfMonth)
        {
            // DatePicker months are zero-based, so 1 is added: a pick of month 0, day 5 becomes 5
            // January. The short date text is later read back with DateTime.Parse in ValidateData
            // and on save.
            FindViewById<EditText>(Resource.Id.profile_general_input_dateOfBirth).Text = new DateTime(year, month + 1, dayOfMonth).ToShortDateString();
        }

        /// <summary>
        /// Handlers are attached only after all service calls below complete, so taps on date, save
        /// or back do nothing until loading finishes.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AttachComponentsLoader();
            currentActivity = ActionName.Initial;
            _isEditAction = !string.IsNullOrEmpty(this.Intent.GetStringExtra("Edit"));

            this.SetContentView(Resource.Layout.profile_edit_general_info_layout);

            var backButton = FindViewById<ImageView>(Resource.Id.profile_general_backButton);
            var headerInfo = FindViewById<TextView>(Resource.Id.profile_general_info_header);
            var nameHeader = FindViewById<TextView>(Resource.Id.profile_general_name_header);
            var nameField = FindViewById<EditText>(Resource.Id.profile_general_input_name);
            var genderSelectField = FindViewById<Spinner>(Resource.Id.profile_general_input_gender);
            var dateOfBirthField = FindViewById<EditText>(Resource.Id.profile_general_input_dateOfBirth);
            var heightField = FindViewById<EditText>(Resource.Id.profile_general_input_height);
            var weightField = FindViewById<EditText>(Resource.Id.profile_general_input_weight);
            var hipField = FindViewById<EditText>(Resource.Id.profile_general_input_hip);
            var hipTargetField = FindViewById<EditText>(Resource.Id.profile_edit_hip_target);
            var waistField = FindViewById<EditText>(Resource.Id.profile_general_input_waist);
            var waistTargetField = FindViewById<EditText>(Resource.Id.profile_edit_waist_target);
            var targetField = FindViewById<EditText>(Resource.Id.profile_general_input_target);
            var saveButton = FindViewById<Button>(Resource.Id.profile_general_saveButton);
            var loadingSpinner = FindViewById<ProgressBar>(Resource.Id.profile_general_loadingSpinner);

            // Name header gets the text typeface; the info header and save button get the button
            // typeface through SetHeadingTypeFace.
            var textHeadings = new List<TextView>() { nameHeader };
            var buttonHeadings = new List<TextView>() { headerInfo, saveButton };

            // Returning here leaves the layout visible with no data and no click handlers.
            if (_base is null || _userService is null)
            {
                return;
            }

            if (!_isEditAction)
            {
                // Without edit mode there is no on-screen back button, though the hardware back
                // key still works.
                backButton.Visibility = ViewStates.Gone;
            }

            _base.SetHeadingTypeFace(textHeadings, buttonHeadings);

            // These six results are read once and captured by the handlers below; the redirect
            // after saving uses these load-time values even if the phase is changed during the
            // save.
            var user = await _userService.GetStoredUserAsync();
            var currentPhase = await _userService.GetCurrentStoredPhaseAsync();
            var profileValid = await _userService.CheckUserProfileFields();
            var phaseValid = await _userService.CheckUserPhaseAsync();
            var questionnaireValid = await _userService.CheckUserQuestionAnswersAsync();
            var userReasonsValid = await _userService.CheckUserReasonsAsync();

            // The gender adapter is always attached, but fields are filled only when a stored
            // profile exists and the service reports it valid; otherwise the form stays empty.
            void SetData () {
                AddGendersToGenderSelect(genderSelectField);
                if (user is { UserProfile: { } })
                {
                    if (profileValid)
                    {
                        nameField.Text = user.UserProfile.FullName;
                        // The stored gender number is used as the spinner position, so 0 selects
                        // the man entry and 1 the woman entry, matching the list order in
                        // AddGendersToGenderSelect and the mapping on save.
                        genderSelectField.SetSelection(user.UserProfile.Gender.Value);
                        dateOfBirthField.Text = user.UserProfile.DateOfBirth?.ToShortDateString();
                        weightField.Text = user.UserProfile.Weight?.ToString();
                        heightField.Text = user.UserProfile.Height?.ToString();
                        hipField.Text = user.UserProfile.HipCircumference?.ToString();
                        waistField.Text = user.UserProfile.WaistCircumference?.ToString();
                        hipTargetField.Text = user.UserProfile.HipCircumferenceTarget?.ToString();
                        waistTargetField.Text = user.UserProfile.WaistCircumferenceTarget?.ToString();
                        targetField.Text = user.UserProfile.TargetWeight?.ToString();
                    }
                }
            }

            SetData();

            dateOfBirthField.Click += (a, c) =>
            {
                // The picker opens at the stored birth date when the profile was valid at load,
                // otherwise at today's UTC date; month is lowered by 1 for the picker's zero-based
                // months. A date already chosen in this session is not used as the start.
                var year = profileValid ? user.UserProfile.DateOfBirth.Value.Year : DateTime.UtcNow.Year;
                var month = profileValid ? user.UserProfile.DateOfBirth.Value.Month - 1 : DateTime.UtcNow.Month - 1;
                var day = profileValid ? user.UserProfile.DateOfBirth.Value.Day : DateTime.UtcNow.Day;
                var dateSelectModal = new DatePickerDialog(this, this, year, month, day);
                dateSelectModal.Show();
            };

            saveButton.Click += async (a, c) =>
            {
                // The button is hidden and made unclickable while saving so it cannot be pressed
                // twice; it is restored only when validation fails.
                saveButton.Clickable = false;
                saveButton.Visibility = ViewStates.Gone;
                loadingSpinner.Visibility = ViewStates.Visible;
                // Hip and waist fields are passed in but ValidateData does not check them, so they
                // can be empty.
                var valid = ValidateData(nameField, genderSelectField, dateOfBirthField, heightField, weightField, targetField, hipField, waistField);
                if (valid)
                {
                    // A user with no profile yet gets a new one before fields are assigned.
                    user.UserProfile ??= new UserProfile();
                    user.UserProfile.UserId = user.Id;
                    user.UserProfile.FullName = nameField.Text;
                    user.UserProfile.Height = heightField.Text.ParseFloatInput();
                    user.UserProfile.Weight = weightField.Text.ParseFloatInput();
                    // All optional measurements and the ratio are cleared first, so a field the
                    // user emptied ends up null instead of keeping its old value.
                    user.UserProfile.HipCircumference = user.UserProfile.WaistCircumference = user.UserProfile.HipCircumferenceTarget = user.UserProfile.WaistCircumferenceTarget = user.UserProfile.WaistHipRatio = null;
                    if (!string.IsNullOrWhiteSpace(hipField.Text))
                    {
                        user.UserProfile.HipCircumference = hipField.Text.ParseFloatInput();
                    }
                    if (!string.IsNullOrWhiteSpace(waistField.Text))
                    {
                        user.UserProfile.WaistCircumference = waistField.Text.ParseFloatInput();
                    }
                    if (!string.IsNullOrWhiteSpace(hipTargetField.Text))
                    {
                        user.UserProfile.HipCircumferenceTarget = hipTargetField.Text.ParseFloatInput();
                    }
                    if (!string.IsNullOrWhiteSpace(waistTargetField.Text))
                    {
                        user.UserProfile.WaistCircumferenceTarget = waistTargetField.Text.ParseFloatInput();
                    }
                    // The ratio is set only when both sizes are present and the hip is above 0; e.g.
                    // waist 80 and hip 100 give 0.8.
                    if (user.UserProfile.HipCircumference > 0 && user.UserProfile.WaistCircumference.HasValue)
                    {
                        user.UserProfile.WaistHipRatio = user.UserProfile.WaistCircumference / user.UserProfile.HipCircumference;
                    }
                    // Gender is taken by comparing the selected text with the localized man
                    // string: a match stores 0, anything else stores 1.
                    user.UserProfile.Gender = genderSelectField.SelectedItem.ToString() == GetText(Resource.String.select_gender_man) ? 0 : 1;
                    user.UserProfile.TargetWeight = targetField.Text.ParseFloatInput();
                    // Validation already required non-empty date text, and the text came from the
                    // picker's short date format.
                    user.UserProfile.DateOfBirth = DateTime.Parse(dateOfBirthField.Text);

                    await _userService.UpdateProfileAsync(user);
                    
                    // Validation required weight to parse to a value, so Value is present here.
                    await _userService.StoreUserWeightHistoryAsync(user.UserProfile.Weight.Value);

                    // The phase advances when the phase was invalid at load, or in phase "LH" when
                    // weight and target differ as typed text (so "70" and "70.0" count as
                    // different), or in phase "DIET" when weight is at or below target, e.g.
                    // weight 68 with target 70. The next phase is fetched, applied to the stored
                    // user id, and stored as current.
                    if (!phaseValid || (currentPhase.Phase.Abrv == "LH" && weightField.Text != targetField.Text) || (currentPhase.Phase.Abrv == "DIET" && weightField.Text.ParseFloatInput() <= targetField.Text.ParseFloatInput()))
                    {
                        var nextPhase = await _userService.GetNextPhaseAsync();
                        var userId = await _userService.GetStoredUserIdAsync();
                        var updatedPhase = await _userService.ChangeUserPhaseAsync(userId, nextPhase);
                        await _userService.StoreCurrentPhaseAsync(nextPhase, updatedPhase);
                    }

                    // The returned intake is not used here.
                    await _userService.GetDailyCalorieIntakeAsync(user.UserProfile.UserId);
                    var hasActivityFactor = user.UserProfile.ActivityFactor.HasValue;

                    // redirect
                    Type nextActivity = null;
                    // Later checks overwrite earlier ones, so the activity-factor screen beats the
                    // reasons screen, which beats the questionnaire; for example, an invalid
                    // questionnaire plus invalid reasons opens the reasons screen. Every
                    // combination of the four flags sets some screen.
                    if (!questionnaireValid)
                    {
                        nextActivity = typeof(QuestionnaireActivity);
                    }
                    if (!userReasonsValid)
                    {
                        nextActivity = typeof(TelradorReasonsActivity);
                    }
                    if (!hasActivityFactor || !phaseValid)
                    {
                        nextActivity = typeof(ProfileEditActivityFactorActivity);
                    }
                    if (hasActivityFactor && phaseValid && questionnaireValid && userReasonsValid)
                    {
                        nextActivity = typeof(ProfileSectionActivity);
                    }
                
                    // Finish removes this screen so back from the next one does not return to the
                    // form.
                    var intent = new Intent(this, nextActivity);
                    StartActivity(intent);
                    Finish();
                }
                else
                {
                    // On failed validation the button comes back and the spinner hides so the user
                    // can correct and retry.
                    saveButton.Clickable = true;
                    saveButton.Visibility = ViewStates.Visible;
                    loadingSpinner.Visibility = ViewStates.Gone;
                }
            };

            // The on-screen button follows the same discard logic as the hardware back key.
            backButton.Click += (a, c) =>
            {
                OnBackPressed();
            };
        }

        /// <summary>
        /// Item order fixes the spinner positions: man at 0 and woman at 1, which the load and save
        /// code depend on.
        /// </summary>
        private void AddGendersToGenderSelect(Spinner selectField)
        {
            var genders = new List<string>() {
                GetText(Resource.String.select_gender_man),
                GetText(Resource.String.select_gender_woman)
            };

            var adapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, genders);

            selectField.Adapter = adapter;
        }

        /// <summary>
        /// Builds one flag per required field, picks the text for the date and target messages,
        /// shows or hides each message through the base helper, and returns true only when all
        /// eight checks pass.
        /// </summary>
        private bool ValidateData(EditText name, Spinner genderSelect, EditText dateOfBirth, EditText height, EditText weight, EditText target, EditText hip, EditText waist)
        {
            var nameValidationText = FindViewById<TextView>(Resource.Id.profile_general_validation_name);
            var genderValidationText = FindViewById<TextView>(Resource.Id.profile_general_validation_gender);
            var dateOfBirthValidationText = FindViewById<TextView>(Resource.Id.profile_general_validation_dateOfBirth);
            var heightValidationText = FindViewById<TextView>(Resource.Id.profile_general_validation_height);
            var weightValidationText = FindViewById<TextView>(Resource.Id.profile_general_validation_weight);
            var targetValidationText = FindViewById<TextView>(Resource.Id.profile_general_validation_target);

            var selectedGender = genderSelect.SelectedItem.ToString();
            var man = GetText(Resource.String.select_gender_man);
            var woman = GetText(Resource.String.select_gender_woman);

            // An empty date gives age 0, which fails the 18-or-over check below.
            var userAge = string.IsNullOrEmpty(dateOfBirth.Text) ? 0 : _base.GetUserAge(DateTime.Parse(dateOfBirth.Text));

            // A name made only of spaces still counts as filled.
            var isNameValid = !string.IsNullOrEmpty(name.Text) && name.Text.Length > 0;
            var isGenderValid = selectedGender == woman || selectedGender == man;
            var isDateOfBirthValid = !string.IsNullOrEmpty(dateOfBirth.Text);
            var isUserAboveAge = userAge >= 18;
            // Height must be a whole number below 250; a decimal or non-numeric entry is invalid.
            var isHeightValid = int.TryParse(height.Text, out var heightInput) && heightInput < 250;
            // Weight must parse and be below 300, e.g. "72.5" passes; a null parse result fails,
            // since the lifted comparison with null is false.
            var isWeightValid = weight.Text.ParseFloatInput() < 300 && weight.Text.ParseFloatInput() is not null;
            var isTargetFilled = !string.IsNullOrEmpty(target.Text);
            // Target must be non-empty, parse, and exceed 35, e.g. "35" fails and "36" passes.
            var isTargetValid = isTargetFilled && target.Text.ParseFloatInput() > 35 && target.Text.ParseFloatInput() is not null;

            // The target message has two texts: one for an empty field and one for a value out of
            // range.
            if (!isTargetFilled)
            {
                targetValidationText.Text = GetText(Resource.String.profile_general_validation_target_notFilled);
            }
            else if (isTargetFilled && !isTargetValid)
            {
                targetValidationText.Text = GetText(Resource.String.validation_target_invalid);
            }

            // The date message likewise separates an empty date from a user under 18.
            if (!isDateOfBirthValid)
            {
                dateOfBirthValidationText.Text = GetText(Resource.String.register_input_validation_empty);
            }
            else if (isDateOfBirthValid && !isUserAboveAge)
            {
                dateOfBirthValidationText.Text = GetText(Resource.String.validation_date_of_birth_tooyoung);
            }

            // Each message is shown or hidden according to its flag; date and target use their
            // combined conditions.
            _base.SetInputInvalidMessageVisibility(name, nameValidationText, isNameValid);
            _base.SetInputInvalidMessageVisibility(genderSelect, genderValidationText, isGenderValid);
            _base.SetInputInvalidMessageVisibility(dateOfBirth, dateOfBirthValidationText, isDateOfBirthValid && isUserAboveAge);
            _base.SetInputInvalidMessageVisibility(height, heightValidationText, isHeightValid);
            _base.SetInputInvalidMessageVisibility(weight, weightValidationText, isWeightValid);
            _base.SetInputInvalidMessageVisibility(target, targetValidationText, isTargetFilled && isTargetValid);

            return isNameValid && isGenderValid && isDateOfBirthValid && isUserAboveAge && isHeightValid && isWeightValid && isTargetFilled && isTargetValid;
        }
    }
}
