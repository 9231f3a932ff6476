// Jobs J40-J42, exercise details with the image and video viewers, and the workout player, driven on the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StandIn;
using Telrador.Backend;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Users;
using Xunit;

namespace TelriRel.Tests
{
	/// <summary>
	/// Part of the "Backend" collection, so its changes to the shared seed never overlap another
	/// test in it.
	/// </summary>
	[Collection("Backend")]
	public class WorkoutTests
	{
		private readonly BackendFixture backend;

		public WorkoutTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		/// <summary>
		/// A fresh address per test, so accounts in the shared store never collide.
		/// </summary>
		private static string NewEmail() => Guid.NewGuid().ToString("N") + "@workout.test";

		/// <summary>
		/// The account signed in on a fresh device, which then opens the workout section from Home's bottom toolbar.
		/// </summary>
		private async Task<Device> OpenWorkoutSectionAsync(Account account)
		{
			// Signs in with the account's own email on a new device.
			var device = await AppDevice.SignInAsync(backend, account.User.Email);
			device.Run("tap ToolbarLayout#3");
			return device;
		}

		private Account NewAccount() => AppDevice.SetUpAccount(backend, NewEmail());

		/// <summary>
		/// Matching the id between spaces keeps it from matching as part of a longer token. The
		/// matched lines are trimmed for comparison.
		/// </summary>
		private static List<string> Lines(string screen, string id) => screen.Split('\n').Where(l => l.Contains(" " + id + " ")).Select(l => l.Trim()).ToList();

		/// <summary>
		/// Exercise names in WorkoutExercise id order, the order the screens are expected to list
		/// them.
		/// </summary>
		private static List<string> Names(UserWorkout workout) => workout.WorkoutExercise.OrderBy(x => x.Id).Select(x => x.Exercise.Name).ToList();

		[Fact]
		public async Task TodayCountsStartedWorkoutsAndShowsTodaysWorkout()
		{
			var account = NewAccount();
			var now = DateTimeOffset.UtcNow;
			// A month ago, started, so it counts for last month.
			account.Workouts.Add(new UserWorkout { Id = Guid.NewGuid(), Date = now.AddMonths(-1), WorkoutStarted = true });
			// Not started, so it is counted nowhere.
			account.Workouts.Add(new UserWorkout { Id = Guid.NewGuid(), Date = now.AddMonths(-1), WorkoutStarted = false });
			// A year ago and started, so it counts in the total only.
			account.Workouts.Add(new UserWorkout { Id = Guid.NewGuid(), Date = now.AddYears(-1), WorkoutStarted = true });
			var device = await OpenWorkoutSectionAsync(account);
			try
			{
				var screen = device.Screen;
				// Read after sign-in, this is the workout appended last, which the test treats as
				// today's.
				var today = account.Workouts.Last();

				Assert.Contains("activity: WorkoutSectionActivity", screen);
				// The one a year ago is in this month of another year: counted in the total only.
				Assert.Contains("TextView CurrentMonthWokrout \"0\"", screen);
				Assert.Contains("TextView LastMonthWorkout \"1\"", screen);
				Assert.Contains("TextView TotalWorkout \"2\"", screen);
				Assert.Contains("TextView IntensityValue \"Intensity: " + today.Intensity + "/10\"", screen);
				Assert.Contains("TextView TimeValue \"9 min\"", screen);
				Assert.Equal(Names(today).Select(n => "TextView DrillName \"" + n + "\"").ToList(), Lines(screen, "DrillName"));

				screen = device.Run("tap WorkoutExerciseTile#2");
				Assert.Contains("activity: WorkoutDetailsActivity", screen);
				// The first text_name line is skipped. The rest must be exactly today's exercises
				// in order.
				Assert.Equal(Names(today).Select(n => "TextView text_name \"" + n + "\"").ToList(), Lines(screen, "text_name").Skip(1).ToList());
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task DetailsListEquipmentChangeTheSetAndStartIt()
		{
			var account = NewAccount();
			var device = await OpenWorkoutSectionAsync(account);
			try
			{
				var first = account.Workouts.Last();
				var screen = device.Run("tap WorkoutExerciseTile#1");
				var exerciseIds = first.WorkoutExercise.Select(x => x.ExerciseId).ToList();
				// Equipment of every exercise in the workout, looked up through the seed's
				// exercise–equipment links.
				var equipment = backend.Store.EquipmentOf(backend.Store.Seed.ExerciseEquipment.Where(x => exerciseIds.Contains(x.ExerciseId)).Select(x => x.EquipmentId));

				Assert.Contains("TextView text_count \"Exercises (3)\"", screen);
				// Both sides are sorted because the screen order of equipment is not checked.
				Assert.Equal(equipment.Select(e => "TextView simple_item_content \"" + e.Name + "\"").OrderBy(x => x), Lines(screen, "simple_item_content").OrderBy(x => x));

				// Changing the set replaces the workout: a new id, the old one removed, and no
				// exercise shared with it.
				screen = device.Run("tap change_set_button");
				var second = account.Workouts.Last();
				Assert.Contains("activity: WorkoutDetailsActivity", screen);
				Assert.NotEqual(first.Id, second.Id);
				Assert.DoesNotContain(first, account.Workouts);
				Assert.Equal(Names(second).Select(n => "TextView text_name \"" + n + "\"").ToList(), Lines(screen, "text_name").Skip(1).ToList());
				Assert.Empty(Names(first).Intersect(Names(second)));

				Assert.Contains("activity: WorkoutPlayerActivity", device.Run("tap start_workout_button"));
				// Starting from the details marks the new workout as started.
				Assert.True(second.WorkoutStarted);
				// Starting closed the details: back leads to the section.
				Assert.Contains("activity: WorkoutSectionActivity", device.Run("back"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task PlayerStepsThroughTheExercisesAndSavesTheRating()
		{
			var account = NewAccount();
			var device = await OpenWorkoutSectionAsync(account);
			try
			{
				var today = account.Workouts.Last();
				var names = Names(today);

				// The training button starts the player directly from the section.
				var screen = device.Run("tap TrainingButton");
				Assert.Contains("activity: WorkoutPlayerActivity", screen);
				Assert.True(today.WorkoutStarted);
				Assert.Contains("TextView RoundNumber \"Round 1/3\"", screen);
				Assert.Contains("TextView StepNumber \"1/3\"", screen);
				Assert.Contains("TextView ExerciseName \"" + names[0] + "\"", screen);

				device.Run("tap NextButton");
				screen = device.Run("tap NextButton");
				Assert.Contains("TextView StepNumber \"3/3\"", screen);
				Assert.Contains("TextView ExerciseName \"" + names[2] + "\"", screen);
				// The workout's three cycles play as three rounds.
				screen = device.Run("tap NextButton");
				Assert.Contains("TextView RoundNumber \"Round 2/3\"", screen);
				Assert.Contains("TextView ExerciseName \"" + names[0] + "\"", screen);
				// From round 2 step 1, five taps give 2/3, 3/3, then round 3 at 1/3, 2/3 and 3/3.
				for (var i = 0; i < 5; i++)
				{
					screen = device.Run("tap NextButton");
				}
				Assert.Contains("TextView RoundNumber \"Round 3/3\"", screen);
				Assert.Contains("TextView StepNumber \"3/3\"", screen);
				// Past the last step of the last round, the rating screen replaces the exercises.
				screen = device.Run("tap NextButton");
				Assert.Contains("How was your workout?", screen);
				Assert.DoesNotContain("ExerciseName", screen);
				Assert.Null(today.Satisfaction);

				// Choosing a rating saves it as 4 and returns to the section.
				Assert.Contains("activity: WorkoutSectionActivity", device.Run("tap Happiness4"));
				Assert.Equal(4, today.Satisfaction);
				// Today's plan, shown again, counts the started workout.
				Assert.Contains("TextView CurrentMonthWokrout \"1\"", device.Run("tap TabButton#1"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task ExercisesPageOnScrollAndSearchByName()
		{
			var exercises = backend.Store.Seed.Exercises;
			// Twenty-five extra active exercises named "Drill 1" to "Drill 25".
			var drills = Enumerable.Range(1, 25).Select(i => new Exercise { Id = Guid.NewGuid(), Name = "Drill " + i, IsActive = true }).ToList();
			// Added to the shared seed, so finally must remove them again.
			exercises.AddRange(drills);
			var device = await OpenWorkoutSectionAsync(NewAccount());
			try
			{
				var screen = device.Run("tap TabButton#2");
				// The first page holds the first 10 exercises.
				Assert.Equal(exercises.Take(10).Select(e => "TextView content_title \"" + e.Name + "\"").ToList(), Lines(screen, "content_title"));

				// 31 exercises: the fourth page holds the last one.
				for (var i = 0; i < 3; i++)
				{
					// Each scroll loads one more page. Three scrolls reach page 4, and the list
					// then holds all 31.
					screen = device.Run("scroll exercises_scroll_holder");
				}
				Assert.Equal(exercises.Select(e => "TextView content_title \"" + e.Name + "\"").ToList(), Lines(screen, "content_title"));

				// A search after scrolling starts over at the first page and pages on.
				device.Run("type search_exercises drill");
				screen = device.Run("enter search_exercises");
				Assert.DoesNotContain("error:", screen);
				Assert.Equal(drills.Take(10).Select(e => "TextView content_title \"" + e.Name + "\"").ToList(), Lines(screen, "content_title"));
				device.Run("scroll exercises_scroll_holder");
				// Two more pages bring 25 drills: 10, 20, then 25.
				screen = device.Run("scroll exercises_scroll_holder");
				Assert.Equal(drills.Select(e => "TextView content_title \"" + e.Name + "\"").ToList(), Lines(screen, "content_title"));

				// The second card opens Drill 2's details.
				screen = device.Run("tap content_card_button#2");
				Assert.Contains("activity: ExerciseDetailsActivity", screen);
				Assert.Contains("TextView ExerciseName \"Drill 2\"", screen);
			}
			finally
			{
				device.Stop();
				// Removes only the added drills, so later tests see the seed as it was.
				exercises.RemoveAll(drills.Contains);
			}
		}

		[Fact]
		public async Task ExerciseDetailsShowStepsWhoseAttachmentsOpenTheViewers()
		{
			var device = await OpenWorkoutSectionAsync(NewAccount());
			try
			{
				var squats = backend.Store.Seed.Exercises[0];
				// Squats must have exactly one step, or Single throws.
				var step = backend.Store.ProcessesOf(squats.Id).Single().Process;
				device.Run("tap TabButton#2");
				var screen = device.Run("tap content_card_button#1");

				Assert.Contains("TextView ExerciseName \"Squats\"", screen);
				Assert.Contains("TextView Description \"" + squats.Description + "\"", screen);
				Assert.Contains("TextView stepNumberCircleText \"1\"", screen);
				Assert.Contains("TextView text \"" + step.Do + "\"", screen);
				// The step carries two attachments, shown as thumbnails.
				Assert.Equal(2, Lines(screen, "video_thumbnail").Count);

				// The first attachment opens the full-screen image viewer.
				Assert.Contains("ImageView FullscreenImage image=bitmap", device.Run("tap content_card_button#1"));
				Assert.Contains("activity: ExerciseDetailsActivity", device.Run("back"));
				// The second opens the video viewer, playing from the fixture's URL.
				Assert.Contains("VideoView VideoView video=" + backend.Url + "telrador-media/videos/demo.mp4 playing", device.Run("tap content_card_button#2"));
			}
			finally
			{
				device.Stop();
			}
		}
	}
}
