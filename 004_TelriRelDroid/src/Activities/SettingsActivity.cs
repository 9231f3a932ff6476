/*
 * Runs the settings screen: it loads the stored user and both reminder settings, shows them in
 * switches, time fields and a language spinner, and records each edit in fields plus the
 * _settingsChanged flag. Edits are saved when leaving through back or the arrow (profile first,
 * then reminders) and, for the profile only, before opening the password screen. Picking a
 * language stores it through the user service and restarts the app at SplashActivity. Logout and
 * account deletion unsubscribe and delete both reminder settings, destroy local data and clear the
 * activity stack.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using TelriRel.Droid.Activities;
using System;
using System.Collections.Generic;
using Telrador.Common.Models.Users;
using TinyIoC;
using Telrador.Common.Services.Interfaces;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Java.Util;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Enum;
using static Android.Provider.Settings;
using Android.Text.Format;
using Firebase.Iid;
using Firebase.Messaging;
using System.Globalization;
using Android.Content;

namespace TelriRel.Droid.Activities
{
	[Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
	public class SettingsActivity : BaseActivity, AdapterView.IOnItemSelectedListener
	{
		/// <summary>
		/// Opens a time picker at the current time in the device's 12 or 24 hour format and hands
		/// the chosen time to the callback given to NewInstance.
		/// </summary>
		public class TimePickerFragment : DialogFragment, TimePickerDialog.IOnTimeSetListener
		{
			public static readonly string TAG = "MyTimePickerFragment";
			/// <summary>
			/// Defaults to an empty delegate so OnTimeSet can invoke it without a null check when
			/// the fragment was built without NewInstance.
			/// </summary>
			Action<DateTime> timeSelectedHandler = delegate { };

			public static TimePickerFragment NewInstance(Action<DateTime> onTimeSelected)
			{
				TimePickerFragment frag = new TimePickerFragment();
				frag.timeSelectedHandler = onTimeSelected;
				return frag;
			}

			public override Dialog OnCreateDialog(Bundle savedInstanceState)
			{
				var currentTime = DateTime.Now;
				var isDeviceIn24HourFormat = DateFormat.Is24HourFormat(Activity);

				return new TimePickerDialog(Activity, this, currentTime.Hour, currentTime.Minute, isDeviceIn24HourFormat);
			}

			public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
			{
				var currentTime = DateTime.Now;
				// Keeps today's date and sets seconds to zero, so picking 07:30 yields today at
				// 07:30:00; callers only use the "HH:mm" form.
				var selectedTime = new System.DateTime(currentTime.Year, currentTime.Month, currentTime.Day, hourOfDay, minute, 0);
				timeSelectedHandler(selectedTime);
			}
		}
	
		/// <summary>
		/// Toggled by the switches and read by UpdateReminderSettingsAsync to choose between
		/// re-adding and deleting each reminder.
		/// </summary>
		private bool _inspirationRemindersOn;
		/// <summary>
		/// Holds "HH:mm" text set only by the time picker; it stays null until the user picks a
		/// time, even if a stored time is shown.
		/// </summary>
		private string _inspirationReminderTime;
		private INotificationService _notificationService;
		private string _savingMessage;
		private int _selectedTimeInput;
		/// <summary>
		/// Gates both UpdateUserAsync and UpdateReminderSettingsAsync; any switch, time or language
		/// change sets it.
		/// </summary>
		private bool _settingsChanged;
		/// <summary>
		/// Counts spinner callbacks skipped so far; OnItemSelected ignores calls until it reaches
		/// _spinnerCount.
		/// </summary>
		private int _spinnerInit;
		private int _spinnerCount = 1;
		private IUserService _userService;
		private User _user = new User();

		private bool _workoutRemindersOn;
		private string _workoutReminderTime;

		public SettingsActivity()
		{
			_userService = TinyIoCContainer.Current.Resolve<IUserService>();
			_notificationService = TinyIoCContainer.Current.Resolve<INotificationService>();
		}

		/// <summary>
		///     Called when user presses the back button after changing the settings
		/// </summary>
		public override async void OnBackPressed()
		{

			// The profile is saved before reminders, and the base back handling runs only after
			// both awaits finish.
			await UpdateUserAsync();
			await UpdateReminderSettingsAsync();
			base.OnBackPressed();
		}

		public async void OnItemSelected(AdapterView parent, View view, int position, long id)
		{
			// With _spinnerCount at 1, the first callback (from the initial selection) only raises
			// _spinnerInit from 0 to 1; later selections are handled as user changes.
			if (_spinnerInit == _spinnerCount)
			{
				_settingsChanged = true;
				if (parent.Id == Resource.Id.spinnerLocale)
				{
					var selection = parent.SelectedItem.ToString();
					// Any selection other than "English" maps to German, matching the two entries
					// in the spinner list.
					var localeSelection = (selection == "English") ? Locale.English : Locale.German;

					// The configuration is switched before storing the language; if storing fails
					// the activity stays open with the new configuration already applied.
					this.Resources.Configuration.SetLocale(localeSelection);
					this.Resources.UpdateConfiguration(this.Resources.Configuration, this.Resources.DisplayMetrics);

					var success = await this.StoreLanguage(localeSelection);
					if (success)
					{
						Intent intent = new Intent(this, typeof(SplashActivity));
						StartActivity(intent);
						Finish();
					}
				}
			}
			else
			{
				_spinnerInit++;
			}
		}

		public void OnNothingSelected(AdapterView parent)
		{
		}

		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			AttachComponentsLoader();
			SetContentView(Resource.Layout.activity_settings);
			_savingMessage = GetText(Resource.String.notifications_savingInfo);
			var personalSettingsHeadline = FindViewById<TextView>(Resource.Id.textViewSettingsSettingsHeading);
			var arrow = FindViewById<ImageView>(Resource.Id.imageViewSettingsBackArrow);
			var dataSettingsHeadline = FindViewById<TextView>(Resource.Id.textViewSettingsSyncDataHeading);
			var notificationHeadline = FindViewById<TextView>(Resource.Id.textViewSettingsNoteficationHeading);
			var accountHeadline = FindViewById<TextView>(Resource.Id.textViewSettingsAccountHeading);

			var workoutReminderLayout = FindViewById<LinearLayout>(Resource.Id.layoutSettingsWorkoutReminder);
			var inspirationReminderLayout = FindViewById<LinearLayout>(Resource.Id.layoutSettingsInspirationReminder);

			var workoutReminderSwitch = FindViewById<Switch>(Resource.Id.settingsSwitchWorkoutReminder);
			var inspirationReminderSwitch = FindViewById<Switch>(Resource.Id.settingsSwitchInspirationReminder);

			var workoutReminderTime = FindViewById<EditText>(Resource.Id.reminderWorkoutTimetInput);
			var inspirationReminderTime = FindViewById<EditText>(Resource.Id.reminderInspirationTimetInput);

			var localeSpinner = FindViewById<Spinner>(Resource.Id.spinnerLocale);
			var deleteUser = FindViewById<TextView>(Resource.Id.textViewSettingsDeleteUser);
			var changePassword = FindViewById<TextView>(Resource.Id.textViewSettingsChangePassword);
			var logout = FindViewById<TextView>(Resource.Id.textViewSettingsLogout);

			// These picker handlers are attached before the awaits below, so the time fields
			// respond while settings are still loading.
			workoutReminderTime.Click += delegate
			{
				TimePickerFragment frag = TimePickerFragment.NewInstance(
					delegate (DateTime time)
					{
						_settingsChanged = true;
						workoutReminderTime.Text = time.ToString("HH:mm");
						_workoutReminderTime = time.ToString("HH:mm");
					});
				frag.Show(FragmentManager, TimePickerFragment.TAG);
			};

			inspirationReminderTime.Click += delegate
			{
				TimePickerFragment frag = TimePickerFragment.NewInstance(
					delegate (DateTime time)
					{
						_settingsChanged = true;
						inspirationReminderTime.Text = time.ToString("HH:mm");
						_inspirationReminderTime = time.ToString("HH:mm");

					});
				frag.Show(FragmentManager, TimePickerFragment.TAG);
			};

			var allHeadline = new List<TextView>
			{
				personalSettingsHeadline,
				dataSettingsHeadline,
				notificationHeadline,
				accountHeadline
			};
			_base.SetHeadingTypeFace(null, allHeadline);

			// OnCreate is async void, so the handlers attached after these awaits are only active
			// once loading has finished.
			_user = await _userService.GetStoredUserAsync();

			var workoutSettings = await _notificationService.GetCurrentSettingsAsync(ReminderType.Workout);
			var inspirationSettings = await _notificationService.GetCurrentSettingsAsync(ReminderType.Inspiration);

			// A reminder counts as on exactly when the service returns a setting for that type.
			_workoutRemindersOn = workoutSettings != null;
			_inspirationRemindersOn = inspirationSettings != null;

			// Stored times are converted to local time for display only; the _workoutReminderTime
			// and _inspirationReminderTime fields are not filled from them.
			workoutReminderTime.Text = workoutSettings?.Time.ToLocalTime().ToString("HH:mm");
			inspirationReminderTime.Text = inspirationSettings?.Time.ToLocalTime().ToString("HH:mm");
			workoutReminderSwitch.Checked = _workoutRemindersOn;
			inspirationReminderSwitch.Checked = _inspirationRemindersOn;

			workoutReminderTime.Visibility = _workoutRemindersOn ? ViewStates.Visible : ViewStates.Gone;
			inspirationReminderTime.Visibility = _inspirationRemindersOn ? ViewStates.Visible : ViewStates.Gone;

			// Uses the user's stored locale or else the device language; only "de" selects Deutsch
			// at index 1, everything else selects English.
			var language = _user.Locale ?? Java.Util.Locale.Default.Language;
			var names = new List<string> { "English", "Deutsch" };
			// Creating adapter for spinner  
			var dataAdapter = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, names);

			localeSpinner.Adapter = dataAdapter;
			localeSpinner.SetSelection(language == "de" ? 1 : 0);
			// The listener is set after SetSelection, and the _spinnerInit counter absorbs the
			// callback that initial selection produces.
			localeSpinner.OnItemSelectedListener = this;
			
			workoutReminderLayout.Click += delegate
			{
				// Forwards row taps to the switch's Click handler so the toggle logic lives in one
				// place.
				workoutReminderSwitch.PerformClick();
			};
			workoutReminderSwitch.Click += delegate
			{
				_settingsChanged = true;
				// The field is flipped and then pushed back into Checked, keeping the switch and
				// the field in step.
				_workoutRemindersOn = !_workoutRemindersOn;
				workoutReminderSwitch.Checked = _workoutRemindersOn;
				workoutReminderTime.Visibility = _workoutRemindersOn ? ViewStates.Visible : ViewStates.Gone;
			};

			inspirationReminderLayout.Click += delegate
			{
				inspirationReminderSwitch.PerformClick();
			};
			inspirationReminderSwitch.Click += delegate
			{
				_settingsChanged = true;
				_inspirationRemindersOn = !_inspirationRemindersOn;
				inspirationReminderSwitch.Checked = _inspirationRemindersOn;
				inspirationReminderTime.Visibility = _inspirationRemindersOn ? ViewStates.Visible : ViewStates.Gone;
			};

			deleteUser.Click += delegate
			{
				ConfirmDeleteModal();
			};

			arrow.Click += async delegate
			{
				// Reuses the back-press path so pending changes are saved before leaving.
				OnBackPressed();
			};

			logout.Click += async delegate
			{
				// Both reminders are unsubscribed and deleted before local data is destroyed;
				// FinishAffinity then closes this task's activities so the app restarts from
				// SplashActivity.
				await DeleteAndUnsubscribeSettingsAsync(ReminderType.Inspiration);
				await DeleteAndUnsubscribeSettingsAsync(ReminderType.Workout);
				await _userService.DestroyLocalDataAsync();
				var intent = new Intent(this, typeof(SplashActivity));
				StartActivity(intent);
				FinishAffinity();
			};

			changePassword.Click += async delegate
			{
				// Pending profile changes are saved first; the user's email is passed to the
				// password screen as the "Email" extra.
				await this.UpdateUserAsync();
				var intent = new Intent(this, typeof(NewPasswordActivity));
				intent.PutExtra("Email", this._user.Email);
				StartActivity(intent);
			};
		}

		private void ConfirmDeleteModal()
		{
			// Built up front and used only after a successful archive.
			var intent = new Intent(this, typeof(SplashActivity));
			var inflater = LayoutInflater;
			var builder = new AlertDialog.Builder(this);
			var modal = builder.Create();
			var modalView = inflater.Inflate(Resource.Layout.modal, null);

			var modalHeading = modalView.FindViewById<TextView>(Resource.Id.textViewModalHeading);
			var refuseBtn = modalView.FindViewById<Button>(Resource.Id.btnModalRefuse);
			var acceptButton = modalView.FindViewById<Button>(Resource.Id.btnModalAccept);
			var modalSubline = modalView.FindViewById<TextView>(Resource.Id.textViewModalSubline);
			var modalCheckBoxGroup = modalView.FindViewById<LinearLayout>(Resource.Id.layoutModalCheckbox);

			// set fonts
			var headingViews = new List<TextView>
				{
					modalHeading,
				};
			var boldViews = new List<TextView>
				{
					refuseBtn,
					acceptButton
				};
			_base.SetHeadingTypeFace(null, boldViews);
			_base.SetHeadingTypeFace(null, null, headingViews);

			// set changing text
			modalSubline.Visibility = ViewStates.Visible;
			modalHeading.Text = GetText(Resource.String.delete_user_confirm_heading);
			modalSubline.Text = GetText(Resource.String.delete_user_modal_subline);
			acceptButton.Text = GetText(Resource.String.delete_user_modal_deleteButtonText);
			refuseBtn.Text = GetText(Resource.String.delete_user_modal_notDeleteButtonText);
			modal.SetView(modalView);

			// set event
			refuseBtn.Click += delegate
			{
				modal.Hide();
			};
			// The reminders are removed first, then the user is archived, then local data is
			// destroyed, and finally the app restarts at SplashActivity with a cleared task. If
			// archiving fails, an error shows and the user stays signed in.
			acceptButton.Click += async delegate
			{
				modal.Hide();
				await DeleteAndUnsubscribeSettingsAsync(ReminderType.Inspiration);
				await DeleteAndUnsubscribeSettingsAsync(ReminderType.Workout);

				var archived = await _userService.ArchiveUserAsync();
				if (!archived)
				{
					Toast.MakeText(this, GetString(Resource.String.error_message), ToastLength.Long).Show();
					return;
				}
				await _userService.DestroyLocalDataAsync();
				StartActivity(intent);
				FinishAffinity();
			};
			modal.Show();
		}

		/// <summary>
		/// Unsubscribes from the topic of the current setting if one exists; with delete false the
		/// stored setting is kept, otherwise deletion is requested even when no setting was found.
		/// </summary>
		private async Task DeleteAndUnsubscribeSettingsAsync(ReminderType reminderType, bool delete = true)
		{
			var settings = await _notificationService.GetCurrentSettingsAsync(reminderType);

			if (settings != null)
			{
				FirebaseMessaging.Instance.UnsubscribeFromTopic(settings.FirebaseTopic);
			}

			if (delete)
			{
				await _notificationService.DeleteSettingByTypeAsync(reminderType);
			}
		}

		private async Task<bool> StoreLanguage(Locale locale)
		{
			Toast.MakeText(Android.App.Application.Context, _savingMessage, ToastLength.Long).Show();
			return await _userService.ChangeApplicationLanguageAsync(locale.Language);
		}

		private async Task UpdateReminderSettingsAsync()
		{
			if (!_settingsChanged)
			{
				return;
			}

			// The token is read once and used for both reminder additions.
			var firebaseId = FirebaseInstanceId.Instance.Token;

			// inspiration
			if (_inspirationRemindersOn)
			{
				var timeStringValue = _inspirationReminderTime;
				if (!string.IsNullOrWhiteSpace(timeStringValue))
				{

					// Parses the picker's "HH:mm" text as today's date at that time with the
					// device's local offset, so "07:30" becomes today 07:30 local.
					var time = DateTimeOffset.ParseExact(timeStringValue, "HH:mm", CultureInfo.InvariantCulture);
					// Drops the old topic subscription before subscribing to the new setting's
					// topic; false keeps the stored setting untouched here.
					await DeleteAndUnsubscribeSettingsAsync(ReminderType.Inspiration, false);
					var inspireSetting = await _notificationService.AddInspirationSettingsAsync(time, firebaseId);

					FirebaseMessaging.Instance.SubscribeToTopic(inspireSetting.FirebaseTopic);
				}
			}
			else
			{
				// Reminder switched off: unsubscribe and delete its stored setting. When it is on
				// but no time was picked, nothing is changed for it.
				await DeleteAndUnsubscribeSettingsAsync(ReminderType.Inspiration);
			}

			// workout
			if (_workoutRemindersOn)
			{
				var timeStringValue = _workoutReminderTime;
				if (!string.IsNullOrWhiteSpace(timeStringValue))
				{
					var user = await _userService.GetStoredUserAsync();
					var time = DateTimeOffset.ParseExact(timeStringValue, "HH:mm", CultureInfo.InvariantCulture);
					await DeleteAndUnsubscribeSettingsAsync(ReminderType.Workout, false);
					var workoutSetting = await _notificationService.AddWorkoutSettingsAsync(time, firebaseId);

					FirebaseMessaging.Instance.SubscribeToTopic(workoutSetting.FirebaseTopic);
				}
			}
			else
			{
				await DeleteAndUnsubscribeSettingsAsync(ReminderType.Workout);
			}
		}

		/// <summary>
		/// Sends the whole _user object, but only when the flag is set, which reminder edits also
		/// set.
		/// </summary>
		private async Task UpdateUserAsync()
		{
			if (_settingsChanged)
			{
				Toast.MakeText(Android.App.Application.Context, _savingMessage, ToastLength.Long).Show();
				await _userService.UpdateProfileAsync(_user);
			}
		}
	}
}
