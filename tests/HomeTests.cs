// Jobs J25, J26, J44, J45: home, start program, menu and settings, driven on the device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Telrador.Backend;
using Firebase.Messaging;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Implementation;
using Xunit;

namespace TelriRel.Tests
{
	/// <summary>
	/// Each test registers its own fresh email and stops its device in finally. This is how tests
	/// share one backend, Store and local database without seeing each other's accounts or screens.
	/// </summary>
	[Collection("Backend")]
	public class HomeTests
	{
		private readonly BackendFixture backend;

		public HomeTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so every test registers an address
		/// the shared Store has not seen.
		/// </summary>
		private static string NewEmail() => Guid.NewGuid().ToString("N") + "@home.test";

		/// <summary>
		/// A set-up account with both reminders, signed in on a fresh device, which then shows home.
		/// </summary>
		internal static async Task<(StandIn.Device, Account)> SignInSetUpUserAsync(BackendFixture backend, string email)
		{
			// No phase is passed and ProgramStarted stays false. Home therefore still offers
			// start_program_button, which StartingTheProgramReturnsHomeWithoutTheStartSection
			// depends on.
			var account = AppDevice.SetUpAccount(backend, email);
			// Both reminders exist, so sign-in subscribes to their topics and adds no default ones.
			var reminders = (List<NotificationSettings>)account.User.NotificationSettings;
			// The times are today at 08:00 and 18:00 local. Settings later shows the 18:00 one as
			// "18:00".
			reminders.Add(new NotificationSettings { Id = Guid.NewGuid(), UserId = account.User.Id, ReminderType = ReminderType.Workout, Time = DateTime.Today.AddHours(8), FirebaseTopic = "Workouten0800" });
			reminders.Add(new NotificationSettings { Id = Guid.NewGuid(), UserId = account.User.Id, ReminderType = ReminderType.Inspiration, Time = DateTime.Today.AddHours(18), FirebaseTopic = "Inspirationen1800LOSE" });
			// The topics of earlier devices in this process are not this device's.
			FirebaseMessaging.Instance.Topics.Clear();
			// The device starts and signs in only after the account and reminders are complete, so
			// sign-in sees both reminders.
			return (await AppDevice.SignInAsync(backend, email), account);
		}

		[Fact]
		public async Task DietPhaseHomeShowsTheSupplementCardOfTheHour()
		{
			var email = NewEmail();
			AppDevice.SetUpAccount(backend, email, "DIET", programStarted: true);
			var device = await AppDevice.SignInAsync(backend, email);
			try
			{
				// The supplement card follows the hour. Up to 9 it is "Telrador 360" with no
				// simple card; from 10 to 15 it is "Telrador Energy" plus a simple card; from 16
				// on there is only the simple card.
				var hour = DateTime.Now.Hour;
				var meals = NutritionTests.Between(device.Screen, "DailyMealLayout", "DailyMotivationsLayout");
				Assert.Equal(hour <= 9, meals.Contains("\"Telrador 360\""));
				Assert.Equal(hour > 9 && hour <= 15, meals.Contains("\"Telrador Energy\""));
				Assert.Equal(hour > 9, meals.Contains("simple_card_item_content"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task HomeShowsTheSectionsAndEachCardOpensItsScreen()
		{
			var (device, account) = await SignInSetUpUserAsync(backend, NewEmail());
			try
			{
				var home = device.Screen;
				Assert.Contains("activity: HomeActivity", home);
				Assert.Contains("phase_name \"Preparation\"", home);
				Assert.Contains("product_name \"Telrador 360\"", home);
				Assert.Contains("usage_notes \"In the morning with breakfast\"", home);
				Assert.Contains("start_program_button", home);
				Assert.Contains("workout_intensity", home);
				// The expected recipe is asked of the Store for the current hour rather than
				// fixed, because the card shown depends on the hour.
				Assert.Contains("simple_card_item_content \"" + backend.Store.RecipeIdeas(account, DateTime.Now.Hour)[0].Name + "\"", home);
				Assert.Contains("quote_card_author", home);
				Assert.Contains("ToolbarLayout \"Home\" enabled=false", home);

				Assert.Contains("daily_usage \"1X/DAY\"", device.Run("tap supplement_button#2"));
				// Each card is opened from Home and then left with back. Back must land on Home
				// again, so no card screen may finish Home.
				foreach (var (card, screen) in new[]
				{
					("more_button", "ProfileSectionActivity"),
					("content_card_button#1", "WorkoutDetailsActivity"),
					("content_card_button#2", "NutritionRecipeDetailsActivity"),
					("content_card_button#4", "MotivationDetailsActivity"),
					("MenuButton", "MenuActivity")
				})
				{
					Assert.Contains("activity: " + screen, device.Run("tap " + card));
					Assert.Contains("activity: HomeActivity", device.Run("back"));
				}
				// The products button leaves the app. The device reports the outgoing intent
				// instead of a new activity.
				Assert.Contains("outside: android.intent.action.VIEW https://www.shop.example", device.Run("tap get_telrador_products_button"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task StartingTheProgramReturnsHomeWithoutTheStartSection()
		{
			var (device, account) = await SignInSetUpUserAsync(backend, NewEmail());
			try
			{
				var home = device.Run("tap start_program_button");
				Assert.Contains("activity: HomeActivity", home);
				Assert.DoesNotContain("start_program_button", home);
				// The start request changed the flag on the Store's own account object, so it
				// shows here without a fetch.
				Assert.True(account.User.UserProfile.ProgramStarted);
				// The home screen that offered the start has finished.
				Assert.Contains("activity: none", device.Run("back"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task MenuOpensItsScreensAndLinksAndLogsOut()
		{
			var (device, account) = await SignInSetUpUserAsync(backend, NewEmail());
			try
			{
				// The menu header shows the FullName set in SetUpAccount.
				Assert.Contains("profileName \"Kim\"", device.Run("tap MenuButton"));
				// Menu rows 1 to 3 open screens. Rows 4 and 5 open links through a chooser, and
				// row 6 logs out.
				foreach (var (row, screen) in new[] { (1, "SupplementSectionActivity"), (2, "ProfileSectionActivity"), (3, "SettingsActivity") })
				{
					Assert.Contains("activity: " + screen, device.Run("tap MenuButton#" + row));
					Assert.Contains("activity: MenuActivity", device.Run("back"));
				}
				Assert.Contains("outside: chooser \"Open link\": android.intent.action.VIEW https://www.shop.example/pages/impressum", device.Run("tap MenuButton#4"));
				Assert.Contains("outside: chooser \"Open link\": android.intent.action.VIEW https://www.shop.example/pages/terms-of-use", device.Run("tap MenuButton#5"));

				// Both setup reminders were subscribed at sign-in, so the device lists both
				// topics.
				Assert.Contains("topics: Inspirationen1800LOSE, Workouten0800", device.Screen);
				// Logging out from the menu unsubscribes every topic, so no "topics:" line remains
				// at all.
				Assert.DoesNotContain("topics:", device.Run("tap MenuButton#6"));
				Assert.Contains("activity: LandingActivity", device.Screen);
				// Logout also removes the locally stored user.
				Assert.Null(await new UserService(backend.Database).GetStoredUserAsync());
				// Logging out keeps the reminders on the server.
				Assert.Equal(2, account.User.NotificationSettings.Count);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task SettingsSaveTheRemindersOnBack()
		{
			var (device, account) = await SignInSetUpUserAsync(backend, NewEmail());
			try
			{
				device.Run("tap MenuButton");
				var settings = device.Run("tap MenuButton#3");
				// The switch state and the 18:00 time come from the reminders added in
				// SignInSetUpUserAsync.
				Assert.Contains("settingsSwitchInspirationReminder \"Inspiration reminder\" checked", settings);
				Assert.Contains("reminderInspirationTimetInput \"18:00\"", settings);

				Assert.Contains("topics: Inspirationen1800LOSE, Workouten0800", settings);

				// "check" toggles the switch, so this turns the inspiration reminder off.
				device.Run("check settingsSwitchInspirationReminder");
				device.Run("tap reminderWorkoutTimetInput");
				Assert.Contains("reminderWorkoutTimetInput \"07:41\"", device.Run("time 7:41"));
				// Nothing is saved before back.
				Assert.Equal(2, account.User.NotificationSettings.Count);

				// The string has no offset, so ParseExact reads 07:41 as local time and
				// ToUniversalTime shifts it. For example, on a device at UTC+2 the topic becomes
				// "Workouten0541".
				var topic = "Workouten" + DateTimeOffset.ParseExact("07:41", "HH:mm", CultureInfo.InvariantCulture).ToUniversalTime().ToString("HHmm");
				var menu = device.Run("back");
				Assert.Contains("activity: MenuActivity", menu);
				// The topic is only letters and digits, so it needs no escaping inside the
				// pattern.
				Assert.Matches("topics: .*" + topic, menu);
				Assert.DoesNotContain("Inspirationen1800LOSE", menu);
				Assert.DoesNotContain("Workouten0800", menu);
				// The inspiration reminder is removed and the workout reminder is replaced in
				// place, leaving exactly one.
				var reminder = Assert.Single(account.User.NotificationSettings);
				Assert.Equal(ReminderType.Workout, reminder.ReminderType);
				Assert.Equal(topic, reminder.FirebaseTopic);

				// Reopening settings reloads what back saved.
				settings = device.Run("tap MenuButton#3");
				Assert.Contains("reminderWorkoutTimetInput \"07:41\"", settings);
				Assert.Contains("settingsSwitchInspirationReminder \"Inspiration reminder\" unchecked", settings);

				device.Run("check settingsSwitchWorkoutReminder");
				// Turning off the last reminder and going back unsubscribes its topic and empties
				// the server's list.
				Assert.DoesNotContain(topic, device.Run("back"));
				Assert.Empty(account.User.NotificationSettings);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task SettingsLanguageRestartsTheAppInThatLanguage()
		{
			var (device, account) = await SignInSetUpUserAsync(backend, NewEmail());
			try
			{
				device.Run("tap MenuButton");
				device.Run("tap MenuButton#3");
				// Choosing spinner entry 1 saves locale "de" on the account and restarts the app
				// at Home.
				Assert.Contains("activity: HomeActivity", device.Run("select spinnerLocale 1"));
				Assert.Equal("de", account.User.Locale);

				device.Run("tap MenuButton");
				Assert.Contains("spinnerLocale selected=\"Deutsch\"", device.Run("tap MenuButton#3"));
				device.Run("back");
				// The German imprint lives on the de. host.
				Assert.Contains("https://de.shop.example/pages/impressum", device.Run("tap MenuButton#4"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task SettingsChangePasswordAndLogoutWhichDeletesTheReminders()
		{
			var (device, account) = await SignInSetUpUserAsync(backend, NewEmail());
			try
			{
				device.Run("tap MenuButton");
				device.Run("tap MenuButton#3");
				// Back returns to settings, so the logout tap below happens there rather than in
				// the password screen.
				Assert.Contains("activity: NewPasswordActivity", device.Run("tap textViewSettingsChangePassword"));
				device.Run("back");

				var landing = device.Run("tap textViewSettingsLogout");
				Assert.Contains("activity: LandingActivity", landing);
				Assert.DoesNotContain("topics:", landing);
				// Unlike logging out from the menu, logging out from settings deletes the
				// reminders on the server.
				Assert.Empty(account.User.NotificationSettings);
				Assert.Null(await new UserService(backend.Database).GetStoredUserAsync());
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task DeletingTheAccountAsksFirstThenSigningInFails()
		{
			var email = NewEmail();
			var (device, account) = await SignInSetUpUserAsync(backend, email);
			try
			{
				device.Run("tap MenuButton");
				device.Run("tap MenuButton#3");
				// The first tap only opens the confirmation dialog. Refusing it closes the dialog
				// and leaves the profile unarchived.
				Assert.Contains("btnModalAccept \"Delete account\"", device.Run("tap textViewSettingsDeleteUser"));
				Assert.DoesNotContain("dialog:", device.Run("tap btnModalRefuse"));
				Assert.False(account.User.UserProfile.IsArchived);

				device.Run("tap textViewSettingsDeleteUser");
				Assert.Contains("activity: LandingActivity", device.Run("tap btnModalAccept"));
				// Accepting archives the profile, clears the reminders and removes the local user.
				Assert.True(account.User.UserProfile.IsArchived);
				Assert.Empty(account.User.NotificationSettings);
				Assert.Null(await new UserService(backend.Database).GetStoredUserAsync());

				// The device is already on Landing, so the sign-in steps are typed here.
				// SignInAsync would start a new device instead.
				device.Run("tap SignIn");
				device.Run("type email " + email);
				device.Run("type password secret12");
				var signIn = device.Run("tap signInButton");
				// The archived account is refused: the app stays on SignInActivity and shows the
				// email message.
				Assert.Contains("activity: SignInActivity", signIn);
				Assert.Contains("emailMessage", signIn);
			}
			finally
			{
				device.Stop();
			}
		}
	}
}
