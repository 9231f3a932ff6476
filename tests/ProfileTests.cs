// Jobs J13, J14, J17 and J19-J24, the profile section, driven on the device: overview, progress, phase photos,
// avatar, allergies, goals and the phase.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Messaging;
using Telrador.Backend;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Users;
using Xunit;

namespace TelriRel.Tests
{
	/// <summary>
	/// The xUnit "Backend" collection runs these tests one after another, which matters because
	/// they change shared backend state and a process-wide environment variable.
	/// </summary>
	[Collection("Backend")]
	public class ProfileTests
	{
		// A 16x16 PNG.
		private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAIAAACQkWg2AAAAFklEQVR42mPwWR9AEmIY1TCqYfhqAAD0tksQZnkWnQAAAABJRU5ErkJggg==");

		/// <summary>
		/// The shared fixture. Tests read and change its Store directly, both to seed accounts
		/// before sign-in and to check what the app saved.
		/// </summary>
		private readonly BackendFixture backend;

		public ProfileTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		/// <summary>
		/// An account with a complete profile in the preparation phase, the first reason and the first question
		/// answered yes, signed in on a fresh device (which routes it to Home); prepare changes the account before the
		/// sign-in.
		/// </summary>
		private async Task<(StandIn.Device, Account)> SignInSetUpUserAsync(string email, Action<Account> prepare = null, bool programStarted = true)
		{
			// The account must exist in the store before the device signs in, so prepare runs in
			// between. Its changes are then part of the first data the app loads.
			var account = AppDevice.SetUpAccount(backend, email, programStarted: programStarted);
			prepare?.Invoke(account);
			// Returns the signed-in device together with the same account object. Later asserts
			// read that object to see what the app saved.
			return (await AppDevice.SignInAsync(backend, email), account);
		}

		/// <summary>
		/// From Home, the profile button of the bottom toolbar: the overview.
		/// </summary>
		private static string OpenProfile(StandIn.Device device)
		{
			// The returned string is the screen dump after the tap. Callers assert on its text.
			return device.Run("tap ToolbarLayout#5");
		}

		/// <summary>
		/// Writes the PNG bytes to a new temporary file and returns its path. Tests pass that path
		/// in a "photo" command to answer a pending camera or gallery request.
		/// </summary>
		private static string WriteImage()
		{
			// The "N" format gives 32 hex digits with no hyphens, so each call gets a file name of
			// its own.
			var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
			File.WriteAllBytes(path, Png);
			return path;
		}

		[Fact]
		public async Task OverviewShowsTheStoredProfile()
		{
			var (device, _) = await SignInSetUpUserAsync("overview@profile.test", a =>
			{
				// The first seeded allergen, shown below as "Gluten".
				backend.Store.SaveAllergies(a, new[] { backend.Store.Seed.Allergens[0].Id });
				// Two history entries, 72 kg ten days ago and 67 kg now. Only the latest counts as
				// the current weight.
				a.User.UserWeightHistory.Add(new UserWeight { Id = Guid.NewGuid(), UserId = a.User.Id, DateMeasured = DateTime.UtcNow.AddDays(-10), Weight = 72 });
				a.User.UserWeightHistory.Add(new UserWeight { Id = Guid.NewGuid(), UserId = a.User.Id, DateMeasured = DateTime.UtcNow, Weight = 67 });
			});
			try
			{
				var screen = OpenProfile(device);
				Assert.Contains("activity: ProfileSectionActivity", screen);
				Assert.Contains("profile_full_name \"Kim\"", screen);
				// The expected date is formatted with the test process's current culture rather
				// than written as a literal.
				Assert.Contains("profile_birth_date \"" + new DateTime(1990, 1, 1).ToShortDateString() + "\"", screen);
				Assert.Contains("profile_height \"170 cm\"", screen);
				Assert.Contains("profile_weight \"70 kg\"", screen);
				Assert.Contains("profile_goal_weight \"65 kg\"", screen);
				// The latest weight, 3 of the 5 kg from 70 to 65 lost.
				Assert.Contains("profile_current_weight \"67 kg\"", screen);
				// The 72 kg entry plays no part in this figure. Progress is measured from the
				// profile's 70 kg, not from the oldest history entry.
				Assert.Contains("profile_percentage \"60.00 %\"", screen);
				Assert.Contains("profile_current_phase \"Preparation\"", screen);
				Assert.Contains("image_text_view_text \"Gluten\"", screen);
				Assert.Contains("image_text_view_text \"I want to lose weight\"", screen);
				// One of the two nutrition questions and none of the activity ones answered yes.
				Assert.Contains("text_view_category_name \"Nutrition\"\n          ProgressBar progress_bar progress=50/100", screen);
				Assert.Contains("text_view_category_name \"Activity\"\n          ProgressBar progress_bar progress=0/100", screen);
				// No avatar was uploaded, so the default icon is shown.
				Assert.Contains("avatar_picture image=ic_account_circle_gray", screen);
				Assert.Empty(device.Errors);
			}
			finally
			{
				// Stopping in finally releases the device even when an assertion above fails.
				device.Stop();
			}
		}

		[Fact]
		public async Task PhaseIsEditableOnlyOnceTheProgramStarted()
		{
			// Same setup, but with the program not yet started.
			var (device, _) = await SignInSetUpUserAsync("notstarted@profile.test", programStarted: false);
			try
			{
				var screen = OpenProfile(device);
				Assert.Contains("profile_current_phase \"Preparation\"", screen);
				Assert.DoesNotContain("edit_phase_button", screen);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task ProgressShowsWeightsPhaseAndHistoryAndSharesTheChart()
		{
			var (device, _) = await SignInSetUpUserAsync("progress@profile.test", a =>
			{
				a.User.UserWeightHistory.Add(new UserWeight { Id = Guid.NewGuid(), UserId = a.User.Id, DateMeasured = DateTime.UtcNow.AddDays(-10), Weight = 72 });
				a.User.UserWeightHistory.Add(new UserWeight { Id = Guid.NewGuid(), UserId = a.User.Id, DateMeasured = DateTime.UtcNow.AddDays(-5), Weight = 71 });
				// After these two store calls, the progress tab shows Diet as the current phase on
				// day 5 of 21.
				backend.Store.ChangePhase(a, null);
				backend.Store.SetPhaseDay(a, 4);
			});
			try
			{
				OpenProfile(device);
				// The second tab of the profile section is progress.
				var screen = device.Run("tap TabButton#2");
				Assert.Contains("PlotView chart", screen);
				Assert.Contains("3 points", screen);
				// The chart's start label shows 72 kg, the oldest history entry. The profile's
				// start weight, checked next, is 70.
				Assert.Contains("startWeightDataChartTextView \"72 kg\"", screen);
				// The profile's start and target weights.
				Assert.Contains("startWeightDataTextView \"70", screen);
				Assert.Contains("targetWeightDataTextView \"65", screen);
				Assert.Contains("phaseNameLabel \"Diet\"", screen);
				Assert.Contains("phaseDayLabel \"Day 5/21\"", screen);
				// Four of the 21 days are over.
				Assert.Contains("phaseProgressBar progress=19/100", screen);
				Assert.Contains("phaseNameLabel \"Preparation\"", screen);
				Assert.Contains("phase_desc \"No progress photos yet.\"", screen);

				// The expected text ends at the stream extra's key, so the generated file URI is
				// not compared.
				Assert.Contains("outside: chooser \"Share\": android.intent.action.SEND type=image/png android.intent.extra.STREAM=", device.Run("tap weightShareButton"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task PhasePhotoIsUploadedSavedAndShownOnProgress()
		{
			var (device, account) = await SignInSetUpUserAsync("photo@profile.test");
			try
			{
				OpenProfile(device);
				device.Run("tap TabButton#2");
				// The button starts the camera, and the device waits for its result until a
				// "photo" command answers it.
				Assert.Contains("waiting for result: android.media.action.IMAGE_CAPTURE", device.Run("tap allPhotosButton"));
				var screen = device.Run("photo " + WriteImage());
				Assert.Contains("activity: ProfileSectionActivity", screen);
				Assert.Contains("phase_photo_label \"Preparation\"", screen);
				Assert.Contains("ImageView phase_photo image=bitmap", screen);

				// Exactly one photo was stored. It is marked as the start of the phase and tied to
				// the active phase.
				var photo = Assert.Single(account.Photos);
				Assert.True(photo.StartOfPhase);
				Assert.Equal(account.ActivePhase.Id, photo.UserPhaseId);
				var media = backend.Store.Media[photo.PhotoId];
				// The object key is built from the media file name with ".jpg". The bytes must
				// equal the uploaded PNG unchanged.
				Assert.Equal(Png, backend.Store.Objects["telrador-media/images/" + media.FileName + ".jpg"].Data);

				// Cancelling the camera goes back to progress and saves nothing.
				device.Run("tap allPhotosButton");
				// Going back while the camera result is pending cancels it.
				screen = device.Run("back");
				Assert.Contains("activity: ProfileSectionActivity", screen);
				Assert.Contains("phaseNameLabel", screen);
				Assert.Single(account.Photos);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task PhotoDetailsSwipeBetweenPhotosAndDeleteOnTheBackend()
		{
			var older = Guid.NewGuid();
			var newer = Guid.NewGuid();
			var (device, account) = await SignInSetUpUserAsync("details@profile.test", a =>
			{
				// The older photo was taken two days ago, the newer one a day ago.
				foreach (var (id, daysAgo) in new[] { (older, 2), (newer, 1) })
				{
					// The photos show the seed's demo image.
					var media = new MediaFile { Id = Guid.NewGuid(), FileName = "demo", FileExtension = ".png" };
					// The media entry must be in the store so the photo's PhotoId resolves.
					backend.Store.Media[media.Id] = media;
					a.Photos.Add(new UserPhasePhoto { Id = id, PhotoId = media.Id, UserPhaseId = a.ActivePhase.Id, DateTaken = DateTime.UtcNow.AddDays(-daysAgo), StartOfPhase = true });
				}
			});
			try
			{
				OpenProfile(device);
				device.Run("tap TabButton#2");
				// The first phase photo opens the details at position 1 of 2.
				Assert.Contains("counter \"1/2\"", device.Run("tap phase_photo#1"));
				// After the swipe, position 2 holds the older photo. That is the one removed
				// below, so the details list newest first.
				Assert.Contains("counter \"2/2\"", device.Run("swipe photoDetailsImage left"));
				// A photo the server no longer has stays on screen.
				Assert.Contains("dialog:", device.Run("tap navTrashButton"));
				var shown = account.Photos.Single(p => p.Id == older);
				// Removing the shown photo from the account beforehand makes the server's delete
				// fail.
				account.Photos.Remove(shown);
				var screen = device.Run("tap continueButton");
				Assert.Contains("counter \"2/2\"", screen);
				Assert.Contains("toast:", screen);
				// Putting it back lets the next delete succeed.
				account.Photos.Add(shown);

				Assert.Contains("dialog:", device.Run("tap navTrashButton"));
				// Nothing is deleted until the dialog is confirmed.
				Assert.Equal(2, account.Photos.Count);

				Assert.Contains("counter \"1/1\"", device.Run("tap continueButton"));
				// The older photo is gone and only the newer one remains.
				Assert.Equal(newer, Assert.Single(account.Photos).Id);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task AvatarFromGalleryOrCameraIsUploadedAndShownInOverviewAndMenu()
		{
			var (device, account) = await SignInSetUpUserAsync("avatar@profile.test");
			try
			{
				OpenProfile(device);
				// Opens the avatar choices, upload from the gallery or capture with the camera.
				device.Run("tap edit_avatar");
				// A file that isn't an image is not taken.
				var text = Path.GetTempFileName();
				device.Run("tap task_upload");
				// The empty file answers the gallery request. The app must neither crash nor store
				// an avatar.
				var screen = device.Run("photo " + text);
				Assert.DoesNotContain("error:", screen);
				Assert.Null(account.User.UserProfile.Avatar);

				Assert.Contains("waiting for result: android.intent.action.PICK", device.Run("tap task_upload"));
				Assert.Contains("ImageView image image=bitmap 16x16", device.Run("photo " + WriteImage()));
				var avatar = account.User.UserProfile.Avatar;
				// The avatar's file name is the user's id.
				Assert.Equal(account.User.Id.ToString(), avatar.FileName);
				Assert.Equal(Png, backend.Store.Objects["telrador-media/images/" + avatar.FileName + ".jpg"].Data);

				// The camera replaces the picture under the same avatar id.
				Assert.Contains("waiting for result: android.media.action.IMAGE_CAPTURE", device.Run("tap task_capture"));
				Assert.Contains("ImageView image image=bitmap 16x16", device.Run("photo " + WriteImage()));
				// The same id after the camera shows the existing avatar record was replaced, not
				// a new one created.
				Assert.Equal(avatar.Id, account.User.UserProfile.Avatar.Id);

				// Going back, the overview shows the new picture, and so does the side menu below.
				Assert.Contains("avatar_picture image=bitmap 16x16", device.Run("back"));
				Assert.Contains("profileAvatar image=bitmap 16x16", device.Run("tap MenuButton"));

				// An upload that fails is reported, not a crash.
				device.Run("back");
				device.Run("tap ToolbarLayout#5");
				device.Run("tap edit_avatar");
				device.Run("tap task_upload");
				// The S3 endpoint variable is changed for the whole process. That is why finally
				// sets it back to the fixture's URL.
				Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", AccountTests.ClosedUrl());
				Assert.DoesNotContain("error:", device.Run("photo " + WriteImage()));
				// The earlier avatar stays in place.
				Assert.Equal(avatar.Id, account.User.UserProfile.Avatar.Id);
			}
			finally
			{
				// Restored even when an assertion fails, so later tests in the collection reach
				// the fixture's storage.
				Environment.SetEnvironmentVariable("AWS_ENDPOINT_URL_S3", backend.Url);
				device.Stop();
			}
		}

		[Fact]
		public async Task AllergiesSaveTheFullSetAndDiscardAsksFirst()
		{
			var allergens = backend.Store.Seed.Allergens;
			// The account starts with the second seeded allergen only, shown as "Lactose".
			var (device, account) = await SignInSetUpUserAsync("allergies@profile.test", a => backend.Store.SaveAllergies(a, new[] { allergens[1].Id }));
			try
			{
				OpenProfile(device);
				// The edit screen opens with the saved allergen already checked.
				Assert.Contains("radio_button_checked\n      TextView option \"Lactose\"", device.Run("tap edit_allergies_button"));
				// Checks the first option, Gluten, in addition to Lactose.
				device.Run("tap checkbox_wrap#1");
				var screen = device.Run("tap save");
				Assert.Contains("image_text_view_text \"Gluten\"", screen);
				Assert.Contains("image_text_view_text \"Lactose\"", screen);
				// The backend holds both ids, not just the one toggled, so the save sends the full
				// selection.
				Assert.Equal(new[] { allergens[0].Id, allergens[1].Id }, account.User.UserAllergies.Select(x => x.AllergenId).OrderBy(x => x));

				device.Run("tap edit_allergies_button");
				device.Run("tap checkbox_wrap#2");
				// Discarding unsaved toggles asks for confirmation first.
				Assert.Contains("textViewModalHeading \"Discard changes?\"", device.Run("tap discard"));
				Assert.Contains("image_text_view_text \"Lactose\"", device.Run("tap btnModalAccept"));
				// Accepting the discard leaves the saved pair unchanged.
				Assert.Equal(2, account.User.UserAllergies.Count);

				// A save the server refuses keeps the allergies shown.
				backend.Store.Deactivate(account);
				device.Run("tap edit_allergies_button");
				device.Run("tap checkbox_wrap#2");
				// After the refused save, the overview still lists the earlier allergies.
				Assert.Contains("image_text_view_text \"Lactose\"", device.Run("tap save"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task GoalsExpandAndSaveTheToggledAnswers()
		{
			// A topic unique to this run, so the check that it was dropped cannot match another
			// test's topic.
			var reminderTopic = "Inspiration" + Guid.NewGuid().ToString("N");
			// An inspiration reminder at 18:00 today with that topic. The goals save is expected
			// to replace the topic.
			var (device, account) = await SignInSetUpUserAsync("goals@profile.test", a => a.User.NotificationSettings.Add(new NotificationSettings { Id = Guid.NewGuid(), UserId = a.User.Id, ReminderType = ReminderType.Inspiration, Time = DateTimeOffset.Now.Date.AddHours(18), FirebaseTopic = reminderTopic }));
			try
			{
				OpenProfile(device);
				// Groups start collapsed, so no answer checkboxes show until one is expanded.
				Assert.DoesNotContain("checkbox_wrap", device.Run("tap edit_goals_button"));
				// Expanding the second group shows activity questions only.
				var screen = device.Run("tap group_arrow#2");
				Assert.Contains("option \"Do you exercise at least twice a week?\"", screen);
				Assert.DoesNotContain("option \"Do you eat breakfast every day?\"", screen);
				// Toggles the first activity question to yes.
				Assert.Contains("radio_button_checked", device.Run("tap checkbox_wrap#1"));

				// Saving returns to the overview. With one activity question now answered yes,
				// Activity moves from 0 to 50.
				Assert.Contains("text_view_category_name \"Activity\"\n          ProgressBar progress_bar progress=50/100", device.Run("tap save"));
				var exercise = backend.Store.Seed.Questions.Single(q => q.Abrv == "EXER").Id;
				Assert.True(account.User.UserQuestionAnswers.Single(x => x.QuestionId == exercise).Answer);
				// The inspiration reminder's topic carries the new answers.
				var renewed = account.User.NotificationSettings.Single(x => x.ReminderType == ReminderType.Inspiration);
				Assert.Contains("EXER", renewed.FirebaseTopic);
				// The messaging instance is subscribed to the new topic, and the old topic is no
				// longer in its list.
				Assert.Contains(renewed.FirebaseTopic, FirebaseMessaging.Instance.Topics);
				Assert.DoesNotContain(reminderTopic, FirebaseMessaging.Instance.Topics);

				// A save the server refuses keeps the answers.
				backend.Store.Deactivate(account);
				device.Run("tap edit_goals_button");
				device.Run("tap group_arrow#2");
				device.Run("tap checkbox_wrap#1");
				screen = device.Run("tap save");
				// The refused save stays on the edit screen without an error.
				Assert.Contains("activity: EditQuestionnaireAnswersActivity", screen);
				Assert.DoesNotContain("error:", screen);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task PhaseChangeThenDayMoveTheBackendPhase()
		{
			var (device, account) = await SignInSetUpUserAsync("phase@profile.test");
			try
			{
				OpenProfile(device);
				var screen = device.Run("tap edit_phase_button");
				// The first phase (index 0), Lifestyle (LF) and Long-term hold (LH) are not offered.
				Assert.Equal(new[] { "Diet", "Stabilisation 1", "Stabilisation 2" },
					screen.Split('\n').Where(l => l.Contains("actionTitle")).Select(l => l.Split('"')[1]));
				// The second offered entry, Stabilisation 1.
				device.Run("tap actionLayout#2");
				// Saving the new phase opens its day chooser at day 1 of 14.
				Assert.Contains("phaseDayBar progress=1/14", device.Run("tap saveButton"));
				Assert.Equal("STAB1", account.ActivePhase.Phase.Abrv);

				// Day 0 snaps to the first day.
				Assert.Contains("phaseDayBar progress=1/14", device.Run("seek phaseDayBar 0"));
				// Day 5 of the new phase.
				device.Run("seek phaseDayBar 5");
				Assert.Contains("profile_current_phase \"Stabilisation 1\"", device.Run("tap saveButton"));
				// Day 5, counted from 1, means the phase started 5 − 1 = 4 days before today
				// (UTC).
				Assert.Equal(DateTime.UtcNow.Date.AddDays(-4), account.ActivePhase.StartDate.UtcDateTime.Date);
				// Saving the phase unchanged opens its day, counted from 1.
				device.Run("tap edit_phase_button");
				Assert.Contains("phaseDayBar progress=5/14", device.Run("tap saveButton"));
			}
			finally
			{
				device.Stop();
			}
		}
	}
}
