// Jobs J10-J12, J15, J16, J18 and the change-weight screen: onboarding and the profile edit screens, driven on the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Messaging;
using Telrador.Backend;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Implementation;
using Xunit;

namespace TelriRel.Tests
{
	/// <summary>
	/// This class shares the "Backend" collection and fixture. Each test makes its own account, so
	/// the accounts do not collide.
	/// </summary>
	[Collection("Backend")]
	public class OnboardingTests
	{
		private readonly BackendFixture backend;

		public OnboardingTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		/// <summary>
		/// A GUID address gives every test a new account that nothing else touches.
		/// </summary>
		private static string NewEmail() => Guid.NewGuid().ToString("N") + "@onboarding.test";

		/// <summary>
		/// A set-up account in the given phase, with its activity factor.
		/// </summary>
		private Account SetUpAccount(string email, string phase = "PREP")
		{
			var account = AppDevice.SetUpAccount(backend, email, phase);
			var profile = account.User.UserProfile;
			// One assignment chain sets all three factors to 1.65, and UpdateProfile writes the
			// changed profile back to the store.
			profile.ActivityFactor = profile.ActivityFactorWork = profile.ActivityFactorSport = 1.65f;
			backend.Store.UpdateProfile(account, profile);
			return account;
		}

		private Task<StandIn.Device> SignInAsync(string email) => AppDevice.SignInAsync(backend, email);

		/// <summary>
		/// This fills every general-info field. The caller picks the weight and target, so the same
		/// helper gives valid values or values at a limit; the first test asserts the date
		/// 1990-5-17.
		/// </summary>
		private static void FillGeneralInfo(StandIn.Device device, string weight, string target)
		{
			device.Run("type profile_general_input_name Anna Berg");
			device.Run("select profile_general_input_gender 1");
			device.Run("tap profile_general_input_dateOfBirth");
			device.Run("date 1990-5-17");
			device.Run("type profile_general_input_height 172");
			device.Run("type profile_general_input_weight " + weight);
			device.Run("type profile_general_input_target " + target);
		}

		/// <summary>
		/// Returns the weight history as UserService reads it from the fixture's database, so the
		/// tests can check the weight the device saved.
		/// </summary>
		private async Task<List<UserWeight>> LocalWeightsAsync() => await new UserService(backend.Database).GetUserWeightHistoryAsync();

		[Fact]
		public async Task NewAccountWalksTheChainToHomeAndThenSignsInStraightToHome()
		{
			var email = NewEmail();
			var device = await AppDevice.SignInNewUserAsync(backend, email);
			try
			{
				Assert.Contains("activity: ProfileEditGeneralInfoActivity", device.Screen);
				FillGeneralInfo(device, "90", "80");
				Assert.Contains("activity: ProfileEditActivityFactorActivity", device.Run("tap profile_general_saveButton"));
				var user = backend.Store.ByEmail(email).User;
				// The saved profile is checked on the account while the activity-factor screen is
				// open. The first weighing, 90, is the only entry in the history.
				Assert.Equal(("Anna Berg", 1, new DateTime(1990, 5, 17), 172f, 90f, 80f), (user.UserProfile.FullName, user.UserProfile.Gender, user.UserProfile.DateOfBirth, user.UserProfile.Height, user.UserProfile.Weight, user.UserProfile.TargetWeight));
				Assert.Equal("PREP", backend.Store.ByEmail(email).ActivePhase.Phase.Abrv);
				Assert.Equal(90f, Assert.Single(await LocalWeightsAsync()).Weight);

				device.Run("seek work_activity_seekBar 3");
				Assert.Contains("sport_activity_selection_bar_text \"Sport: Sport once a week\"", device.Run("seek sport_activity_seekBar 1"));
				Assert.Contains("activity: TelradorReasonsActivity", device.Run("tap task_save"));
				// Seek 3 gives a work factor of 1.85 and seek 1 a sport factor of 1.45. The
				// overall 1.65 equals their mean.
				Assert.Equal(1.65, user.UserProfile.ActivityFactor.Value, 2);
				Assert.Equal((1.85f, 1.45f), (user.UserProfile.ActivityFactorWork.Value, user.UserProfile.ActivityFactorSport.Value));

				// Label 1 is tapped twice and label 2 once, so the answers read false, true, false
				// in seed order.
				device.Run("tap textLabel#1");
				device.Run("tap textLabel#2");
				Assert.Contains("activity: TelradorReasonsActivity", device.Run("tap textLabel#1"));
				Assert.Contains("activity: QuestionnaireActivity", device.Run("tap continueButton"));
				Assert.Equal(new[] { false, true, false }, backend.Store.Seed.Reasons.Select(r => user.UserReasons.Single(u => u.ReasonId == r.Id).Answer));

				// Yes, no, a right swipe and a left swipe give true, false, true, false, in the
				// order of the seeded questions.
				device.Run("tap yesButton");
				device.Run("tap noButton");
				device.Run("swipe itemLayout right");
				Assert.Contains("activity: ProfileSetupSuccessActivity", device.Run("swipe itemLayout left"));
				Assert.Equal(new[] { true, false, true, false }, backend.Store.Seed.Questions.Select(q => user.UserQuestionAnswers.Single(a => a.QuestionId == q.Id).Answer));
				Assert.Contains("activity: HomeActivity", device.Run("tap homePageButton"));
			}
			finally
			{
				device.Stop();
			}

			// A second sign-in on a new device, after the chain completed, must land straight on
			// Home.
			device = await SignInAsync(email);
			try
			{
				Assert.Contains("activity: HomeActivity", device.Screen);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task GeneralInfoShowsAMessageForEachWrongInputAndSavesNothing()
		{
			var email = NewEmail();
			var device = await AppDevice.SignInNewUserAsync(backend, email);
			try
			{
				// Saving the empty form shows a message under every required field.
				var screen = device.Run("tap profile_general_saveButton");
				Assert.Contains("profile_general_validation_name \"Please enter your name.\"", screen);
				Assert.Contains("profile_general_validation_dateOfBirth \"This field is required.\"", screen);
				Assert.Contains("profile_general_validation_height \"Please enter your height in whole centimetres, below 250.\"", screen);
				Assert.Contains("profile_general_validation_weight \"Please enter a weight below 300 kg.\"", screen);
				Assert.Contains("profile_general_validation_target \"Please enter your target weight.\"", screen);
				// A fractional height fails the same whole-centimetre rule, and no error is shown.
				device.Run("type profile_general_input_height 182.5");
				screen = device.Run("tap profile_general_saveButton");
				Assert.Contains("profile_general_validation_height \"Please enter your height in whole centimetres, below 250.\"", screen);
				Assert.DoesNotContain("error:", screen);

				// Each value now sits just past a limit: age 17, weight 300, target 35 and height
				// 250. Only the name is valid, and the null FullName below shows that nothing was
				// saved.
				var young = DateTime.Today.AddYears(-17);
				FillGeneralInfo(device, "300", "35");
				device.Run("tap profile_general_input_dateOfBirth");
				device.Run($"date {young.Year}-{young.Month}-{young.Day}");
				device.Run("type profile_general_input_height 250");
				screen = device.Run("tap profile_general_saveButton");
				Assert.Contains("activity: ProfileEditGeneralInfoActivity", screen);
				Assert.DoesNotContain("profile_general_validation_name", screen);
				Assert.Contains("profile_general_validation_dateOfBirth \"You must be at least 18 years old.\"", screen);
				Assert.Contains("profile_general_validation_height", screen);
				Assert.Contains("profile_general_validation_weight", screen);
				Assert.Contains("profile_general_validation_target \"Please enter a target weight above 35 kg.\"", screen);
				Assert.Null(backend.Store.ByEmail(email).User.UserProfile.FullName);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task GeneralInfoAtTheTargetInTheDietMovesThePhaseOnAndEditedReasonsRenewTheInspirationReminder()
		{
			var email = NewEmail();
			var account = SetUpAccount(email, "DIET");
			// Clearing the gender leaves the profile incomplete, and the test expects sign-in to
			// open general info.
			account.User.UserProfile.Gender = null;
			// The GUID makes the topic unique to this test, so it can be found among the
			// subscribed topics.
			var reminder = new NotificationSettings { Id = Guid.NewGuid(), UserId = account.User.Id, ReminderType = ReminderType.Inspiration, Time = DateTimeOffset.Now.Date.AddHours(18), FirebaseTopic = "Inspiration" + Guid.NewGuid().ToString("N") };
			account.User.NotificationSettings.Add(reminder);
			var device = await SignInAsync(email);
			try
			{
				Assert.Contains("activity: ProfileEditGeneralInfoActivity", device.Screen);
				// A weight of 64 against a target of 65 in DIET must move the phase on to STAB1
				// when saved.
				FillGeneralInfo(device, "64", "65");
				// A hip of 0 gives no waist-hip ratio.
				device.Run("type profile_general_input_hip 0");
				device.Run("type profile_general_input_waist 80");
				Assert.Contains("activity: ProfileSectionActivity", device.Run("tap profile_general_saveButton"));
				Assert.Equal("STAB1", account.ActivePhase.Phase.Abrv);
				Assert.Equal((0f, 80f, null), (account.User.UserProfile.HipCircumference, account.User.UserProfile.WaistCircumference, account.User.UserProfile.WaistHipRatio));

				Assert.Contains(reminder.FirebaseTopic, FirebaseMessaging.Instance.Topics);
				Assert.Contains("backButton", device.Run("tap edit_reasons_button"));
				// The set-up already answers the first reason yes, so turning on the second gives
				// true, true, false.
				device.Run("tap textLabel#2");
				Assert.Contains("activity: ProfileSectionActivity", device.Run("tap continueButton"));
				Assert.Equal(new[] { true, true, false }, backend.Store.Seed.Reasons.Select(r => account.User.UserReasons.Single(u => u.ReasonId == r.Id).Answer));
				// Editing the reasons replaces the inspiration reminder: the time stays, the topic
				// now carries the second reason's Abrv, the new topic is subscribed and the old
				// one is dropped.
				var renewed = account.User.NotificationSettings.Single(s => s.ReminderType == ReminderType.Inspiration);
				Assert.Equal(reminder.Time, renewed.Time);
				Assert.Contains(backend.Store.Seed.Reasons[1].Abrv, renewed.FirebaseTopic);
				Assert.Contains(renewed.FirebaseTopic, FirebaseMessaging.Instance.Topics);
				Assert.DoesNotContain(reminder.FirebaseTopic, FirebaseMessaging.Instance.Topics);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task WeighInInTheDietRejectsTooHighAWeightAndAtTheTargetMovesThePhaseOnToHome()
		{
			var email = NewEmail();
			var account = SetUpAccount(email, "DIET");
			// With no weight history, sign-in opens the current-weight screen.
			account.User.UserWeightHistory.Clear();
			account.User.UserProfile.HipCircumferenceTarget = 95;
			account.User.UserProfile.WaistCircumferenceTarget = 80;
			var device = await SignInAsync(email);
			try
			{
				Assert.Contains("activity: ProfileEditCurrentWeightActivity", device.Screen);
				device.Run("type targetWeight 300");
				var screen = device.Run("tap saveProfileButton");
				Assert.Contains("errorMessage0 \"Please enter a weight below 300 kg.\"", screen);
				// The rejected 300 leaves the set-up weight of 70 untouched.
				Assert.Equal(70f, account.User.UserProfile.Weight);

				device.Run("type targetWeight 64.5");
				Assert.Contains("activity: HomeActivity", device.Run("tap saveProfileButton"));
				Assert.Equal(64.5f, account.User.UserProfile.Weight);
				// The targets stay with the weigh-in's measures.
				Assert.Equal((95f, 80f), (account.User.UserProfile.HipCircumferenceTarget, account.User.UserProfile.WaistCircumferenceTarget));
				// 64.5 in DIET moves the phase to STAB1 and is the only local weight.
				Assert.Equal("STAB1", account.ActivePhase.Phase.Abrv);
				Assert.Equal(64.5f, Assert.Single(await LocalWeightsAsync()).Weight);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task AnEndedPhaseIsCongratulatedAtTheWeighInAndChangeWeightFromProgressSavesAndReturnsThere()
		{
			var email = NewEmail();
			var account = SetUpAccount(email);
			// Day 8 of PREP counts as an ended phase, so sign-in opens the weigh-in with a
			// congratulations dialog.
			backend.Store.SetPhaseDay(account, 8);
			var device = await SignInAsync(email);
			try
			{
				var screen = device.Screen;
				Assert.Contains("activity: ProfileEditCurrentWeightActivity", screen);
				// Searching only after "dialog:" ties the greeting to the dialog part of the dump.
				// Without that marker IndexOf returns -1 and Substring throws.
				Assert.Contains("Kim, congratulations!", screen.Substring(screen.IndexOf("dialog:")));
				Assert.Contains("You have completed your phase. Your next phase starts now.", screen);
				device.Run("tap btnModalAccept");
				Assert.Contains("activity: ProfileEditActivityFactorActivity", device.Run("tap saveProfileButton"));
				Assert.Contains("activity: ProfileSectionActivity", device.Run("tap task_save"));
				// The weigh-in moved the phase from PREP to DIET.
				Assert.Equal("DIET", account.ActivePhase.Phase.Abrv);

				device.Run("tap TabButton#2");
				Assert.Contains("activity: ChangeWeightActivity", device.Run("tap changeWeightHistoryButton"));
				device.Run("type ChangeWeightEditText 300");
				Assert.Contains("errorMessage0 \"Please enter a weight below 300 kg.\"", device.Run("tap ChangeWeightButton"));
				device.Run("type ChangeWeightEditText 65");
				screen = device.Run("tap ChangeWeightButton");
				Assert.Contains("activity: ProfileSectionActivity", screen);
				Assert.Contains("changeWeightHistoryButton", screen);
				Assert.Equal(65f, account.User.UserProfile.Weight);
				// 65 from the change-weight screen in DIET moves the phase on to STAB1, and
				// today's UTC entry in the weight history holds that value.
				Assert.Equal("STAB1", account.ActivePhase.Phase.Abrv);
				Assert.Equal(65f, (await LocalWeightsAsync()).Single(w => w.DateMeasured.Date == DateTime.UtcNow.Date).Weight);
			}
			finally
			{
				device.Stop();
			}
		}
	}
}
