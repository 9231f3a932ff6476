/*
 * Shows a suggested workout and its exercises. OnCreate reads whether a new set was requested,
 * starts PopulateView without waiting for it, and styles the headings. PopulateView fetches the
 * workout idea for the stored user, fills the header texts and builds one row per exercise,
 * collecting each exercise's equipment into _equipmentList without duplicate Ids along the way.
 * Only after every row is built does AddEquipment render that list. The change-set button
 * relaunches this activity with the new-set flag, and the start button starts the workout and
 * opens the player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Views;
using Telrador.Common.Services.Interfaces;
using TinyIoC;
using Android.Content.PM;
using Android.Support.V4.App;
using Com.Bumptech.Glide;
using Java.Lang;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Shared;
using Exception = System.Exception;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class WorkoutDetailsActivity : BaseActivity
    {
        private readonly IExerciseService _exerciseService;
        private readonly IUserService _userService;
        /// <summary>
        /// True when the launching intent carried any non-empty "NewSet" extra; it is passed to the
        /// workout idea request.
        /// </summary>
        private bool _newSet = false;
        /// <summary>
        /// Collects equipment across all exercises of the workout, keyed by Id so that each item
        /// appears once.
        /// </summary>
        private List<Equipment> _equipmentList = new List<Equipment>();

        public WorkoutDetailsActivity()
        {
            _exerciseService = TinyIoCContainer.Current.Resolve<IExerciseService>();
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            AttachComponentsLoader();

            var inflater = LayoutInflater;
            // Any non-empty value counts as a request for a new set, not only "true".
            _newSet = !string.IsNullOrEmpty(Intent.GetStringExtra("NewSet"));
            SetContentView(Resource.Layout.activity_workout_details);
            // PopulateView is async void, so OnCreate doesn't wait: SetTypeFaces runs while the
            // service calls are still pending.
            PopulateView(inflater);
            SetTypeFaces();
        }

        private void AddEquipment(LayoutInflater inflater)
        {
            var layout = FindViewById<LinearLayout>(Resource.Id.layout_equipment);

            _base.AddItems(layout, inflater, null, null, _equipmentList);
        }

        /// <summary>
        /// Adds this exercise's equipment items whose Id is not already collected. A null or empty
        /// result adds nothing, and any exception is reported to App Center instead of propagating.
        /// </summary>
        private async Task GetEquipment(Guid id)
        {
            try {
                var equipmentList = await _exerciseService.GetExerciseEquipmentAsync(id);

                if (equipmentList != null && equipmentList.Any())
                {
                    _equipmentList.AddRange(equipmentList.Where(x =>
                        !_equipmentList.Any(m => m.Id == x.Id)));
                }
            } catch (Exception e) {
                SendToAppCenterCrashes(e);
            }
        }

        /// <summary>
        /// Exercises are handled one at a time: each row is added, then its equipment is awaited
        /// before the next exercise starts, so _equipmentList is complete when this returns.
        /// </summary>
        private async Task GetExercises(ICollection<WorkoutExercise> exercises, LinearLayout parentLayout,
            LayoutInflater inflater)
        {
            foreach (var item in exercises)
            {
                var viewItem = inflater.Inflate(Resource.Layout.item_exercise, parentLayout, false);
                var nameTextView = viewItem.FindViewById<TextView>(Resource.Id.text_name);
                var imageView = viewItem.FindViewById<ImageView>(Resource.Id.image_item);
                var layout = viewItem.FindViewById<LinearLayout>(Resource.Id.layout_item);

                nameTextView.Text = item.Exercise.Name;

                // The image loads only when FeaturedImageId is set. The URL is the S3 base plus
                // file name and extension, and a Glide failure is reported rather than thrown.
                if (item.Exercise.FeaturedImageId != null)
                {
                    var imageUrl = _base.S3UrlImages + item.Exercise.FeaturedImage.FileName + item.Exercise.FeaturedImage.FileExtension;

                    try {
                        Glide.With(this).Load(imageUrl).Into(imageView);
                    } catch (Exception e) {
                        SendToAppCenterCrashes(e);
                    }
                }

                // Each row opens the details of the ExerciseId captured for this iteration.
                layout.Click += (a, c) =>
                {
                    // Navigate to exercise details
                    var intent = new Intent(Application.Context, typeof(ExerciseDetailsActivity));
                    intent.PutExtra("Id", item.ExerciseId.ToString());
                    StartActivity(intent);
                };

                parentLayout.AddView(viewItem);

                await GetEquipment(item.ExerciseId);
            }
        }

        private async void PopulateView(LayoutInflater inflater)
        {
            var closeButton = FindViewById<ImageView>(Resource.Id.close_button);
            closeButton.Click += (a, c) =>
            {
                OnBackPressed();
            };

            var id = await _userService.GetStoredUserIdAsync();
            var item = await _exerciseService.GetWorkoutIdeaAsync(id, _newSet);

            // A null workout ends population here, so no exercises, equipment or header texts are
            // filled and the start button is never made visible.
            if (item == null)
            {
                return;
            }

            // Exercises are listed in ascending Id order.
            var workoutExercises = item.WorkoutExercise.OrderBy(x => x.Id).ToList();
            var userId = await _userService.GetStoredUserIdAsync();
            var workouts = await _userService.GetUserWorkoutHistory(userId);

            var exercisesImage = FindViewById<ImageView>(Resource.Id.exercises_image);
            var startButton = FindViewById<Button>(Resource.Id.start_workout_button);
            var layoutSetActions = FindViewById<LinearLayout>(Resource.Id.layout_set_actions);
            var changeSetButton = FindViewById<Button>(Resource.Id.change_set_button);
            var nameTextView = FindViewById<TextView>(Resource.Id.text_name);
            var introTextView = FindViewById<TextView>(Resource.Id.text_intro);
            var mainLayout = FindViewById<LinearLayout>(Resource.Id.layout_exercises);
            var countTextView = FindViewById<TextView>(Resource.Id.text_count);
            var feedbackTextView = FindViewById<TextView>(Resource.Id.text_feedback);

            // The service call is awaited before the player opens, and Finish then removes this
            // screen from the back stack.
            startButton.Click += async (a, c) =>
            {
                await _exerciseService.StartUserWorkoutAsync(item.Id);

                var intent = new Intent(this, typeof(WorkoutPlayerActivity));
                StartActivity(intent);
                Finish();
            };

            // The button is disabled before this activity relaunches with "NewSet" set, so the new
            // instance asks for a fresh set; this instance then finishes.
            changeSetButton.Click += (a,c) =>
            {
                changeSetButton.Clickable = false;
                var intent = new Intent(this, typeof(WorkoutDetailsActivity));
                intent.PutExtra("NewSet", "true");
                StartActivity(intent);
                Finish();
            };
            
            // The title is the localized workout word followed by the workout's date in the
            // current culture's short format.
            nameTextView.Text = GetText(Resource.String.workout) + " " + item.Date.Date.ToShortDateString();
            // Intensity is shown out of 10, e.g. an intensity of 7 ends in "7/10".
            introTextView.Text = GetText(Resource.String.intensity) + ": " + item.Intensity + "/10";
            countTextView.Text += $" ({item.WorkoutExercise.Count})";
            // Minutes are cycles times the number of exercises, e.g. 3 cycles of 5 exercises shows
            // "15 min".
            feedbackTextView.Text = $"{item.Cycles * item.WorkoutExercise.Count} min";

            // The start button becomes visible only after a workout has loaded.
            startButton.Visibility = ViewStates.Visible;
            await GetExercises(workoutExercises, mainLayout, inflater);

            // This must follow the awaited GetExercises, because the equipment list is filled
            // there.
            AddEquipment(inflater);
        }

        /// <summary>
        /// Applies the heading typeface to the title, the equipment and count headings and both
        /// buttons; the numeric view list is null.
        /// </summary>
        private void SetTypeFaces()
        {
            var nameText = FindViewById<TextView>(Resource.Id.text_name);
            var equipmentText = FindViewById<TextView>(Resource.Id.text_equipment);
            var countTextView = FindViewById<TextView>(Resource.Id.text_count);
            var startButton = FindViewById<Button>(Resource.Id.start_workout_button);
            var changeSetButton = FindViewById<Button>(Resource.Id.change_set_button);

            var views = new List<TextView> {
                nameText, equipmentText, countTextView, startButton, changeSetButton
            };

            _base.SetHeadingTypeFace(null, views);
        }
    }
}
