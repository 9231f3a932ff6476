/*
 * Builds today's workout screen: monthly workout statistics, a tile for each exercise of today's
 * workout, and a training button. OnCreateView returns the view at once while AddWorkout fills it
 * asynchronously. AddWorkout loads the user id and today's workout, then fills in the statistics
 * through AddWorkoutStats and hides the spinner. When there is a workout and the fragment is still
 * added, it sets the intensity and duration, adds the exercise tiles ordered by Id and shows the
 * training button. Tapping the button marks the workout as started through the exercise service
 * and then opens the player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using TelriRel.Droid.Activities;
using Telrador.Common.Services.Models;
using Application = Android.App.Application;

namespace TelriRel.Droid.Fragments
{
    public class WorkoutTodaysPlanFragment : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.WorkoutTodaysPlanFragment, container, false);
            // AddWorkout is started but not awaited, so the view is returned at once and fills in
            // when the service calls finish; a failure goes to App Center.
            AddWorkout(view, inflater).ContinueWith(t => SendToAppCenterCrashes(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            SetHeadingTypeFaces(view);

            return view;
        }

        private async Task AddWorkout(View view, LayoutInflater inflater)
        {
            var userId = await _userService.GetStoredUserIdAsync();
            var todaysWorkout = await _exerciseService.GetWorkoutIdeaAsync(userId);
            var workoutHistory = await _userService.GetUserWorkoutHistory(userId);
            var workoutStarted = todaysWorkout != null && todaysWorkout.WorkoutStarted;
            var avatarButton = view.FindViewById<ImageView>(Resource.Id.UserAvatar);
            var plusWorkoutButton = view.FindViewById<LinearLayout>(Resource.Id.PlusWorkoutButton);
            var trainingButton = view.FindViewById<Button>(Resource.Id.TrainingButton);

            // The statistics are filled in and the spinner hidden even when there is no workout
            // for today.
            await AddWorkoutStats(view);

            var loadingSpinner = view.FindViewById<LinearLayout>(Resource.Id.LoadingSpinner).FindViewById<ProgressBar>(Resource.Id.TordeVo);
            loadingSpinner.Visibility = ViewStates.Gone;

            // With no workout for today, or once the fragment is gone, there is nothing to show.
            if (todaysWorkout == null || !IsAdded)
                return;

            trainingButton.Click += async (sender, e) =>
            {
                // The workout is marked as started on the service before the player opens.
                await _exerciseService.StartUserWorkoutAsync(todaysWorkout.Id);
                var intent = new Intent(Application.Context,
                    typeof(WorkoutPlayerActivity));
                StartActivity(intent);
            };

            var intensityValue = view.FindViewById<TextView>(Resource.Id.IntensityValue);
            var timeValue = view.FindViewById<TextView>(Resource.Id.TimeValue);
            // For example, an intensity of 7 is shown as the localized label followed by ": 7/10".
            intensityValue.Text = GetText(Resource.String.intensity) + ": " + todaysWorkout.Intensity + "/10";
            // The duration in minutes is cycles times the number of exercises. For example, 3
            // cycles of 5 exercises shows "15 min".
            timeValue.Text = String.Format("{0} min", todaysWorkout.Cycles * todaysWorkout.WorkoutExercise.Count);

            var workoutExercises = todaysWorkout.WorkoutExercise.OrderBy(x => x.Id).ToList();
            var workoutList = view.FindViewById<LinearLayout>(Resource.Id.WorkoutList);

            foreach (var exercise in workoutExercises)
            {
                var nextWorkoutExerciseView = inflater.Inflate(Resource.Layout.NextWorkoutExercise, workoutList, false);

                var drillName = nextWorkoutExerciseView.FindViewById<TextView>(Resource.Id.DrillName);
                var drillImage = nextWorkoutExerciseView.FindViewById<ImageView>(Resource.Id.DrillImage);
                var workoutTile = nextWorkoutExerciseView.FindViewById<LinearLayout>(Resource.Id.WorkoutExerciseTile);

                drillName.Text = exercise.Exercise.Name;
                if (exercise.Exercise.FeaturedImageId != null)
                {
                    // The image address is the S3UrlImages base followed by the file name and its
                    // extension.
                    var imageUrl = S3UrlImages + exercise.Exercise.FeaturedImage.FileName + exercise.Exercise.FeaturedImage.FileExtension;
                    // A Glide failure is reported and the tile is still added, just without its
                    // image.
                    try
                    {
                        Glide.With(this).Load(imageUrl).Into(drillImage);
                    }
                    catch (Exception exc)
                    {
                        SendToAppCenterCrashes(exc);
                    }
                }

                workoutTile.Click += (sender, e) =>
                {
                    var intent = new Intent(Application.Context,
                        typeof(WorkoutDetailsActivity));
                    // Each tile passes the workout's Id as a string under the key "Id" to the
                    // details screen.
                    intent.PutExtra("Id", todaysWorkout.Id.ToString());
                    

                    StartActivity(intent);
                };
                // Tiles are added only while the fragment is attached, since the awaits above can
                // finish after it has left.
                if (IsAdded && !IsDetached)
                {
                    workoutList.AddView(nextWorkoutExerciseView);
                }

            }
            // This is reached only when there is a workout and the fragment was added, so the
            // button stays hidden otherwise.
            trainingButton.Visibility = ViewStates.Visible;
        }

        private async Task AddWorkoutStats(View view)
        {
            var userId = await _userService.GetStoredUserIdAsync();
            var workoutHistory = await _userService.GetUserWorkoutHistory(userId);
            var thisYear = DateTime.UtcNow.Year;
            var currentMonth = DateTime.UtcNow.Month;
            // The previous month's year comes from the same AddMonths(-1) call, so in January the
            // previous month is December of the year before.
            var previousMonth = DateTime.UtcNow.AddMonths(-1).Month;
            var previousMonthYear = DateTime.UtcNow.AddMonths(-1).Year;
            
            var currentMonthWorkout = view.FindViewById<TextView>(Resource.Id.CurrentMonthWokrout);
            var lastMonthWorkout = view.FindViewById<TextView>(Resource.Id.LastMonthWorkout);
            var totalWorkout = view.FindViewById<TextView>(Resource.Id.TotalWorkout);
            // Only started workouts are counted. With no history, ?. yields null and the text
            // falls back to "0".
            currentMonthWorkout.Text = workoutHistory?.Where(x => x.Date.Month == currentMonth && x.Date.Year == thisYear).Where(x => x.WorkoutStarted).Count().ToString() ?? "0";
            lastMonthWorkout.Text = workoutHistory?.Where(x => x.Date.Month == previousMonth && x.Date.Year == previousMonthYear).Where(x => x.WorkoutStarted).Count().ToString() ?? "0";
            totalWorkout.Text = workoutHistory?.Where(x => x.WorkoutStarted).Count().ToString() ?? "0";
        }
        private void SetHeadingTypeFaces(View view)
        {
            var buttonTitles = new List<TextView>()
            {
                view.FindViewById<Button>(Resource.Id.TrainingButton)

            };
            // The statistics title and the three counters get the heading typeface, and the
            // training button gets the button one.
            var statisticsTitles = new List<TextView>()
            {
                view.FindViewById<TextView>(Resource.Id.StatisticsTitle),
                view.FindViewById<TextView>(Resource.Id.CurrentMonthWokrout),
                view.FindViewById<TextView>(Resource.Id.LastMonthWorkout),
                view.FindViewById<TextView>(Resource.Id.TotalWorkout)
            };
            SetHeadingTypeFace(statisticsTitles, buttonTitles, null);
        }
    }
}
