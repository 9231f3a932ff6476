using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Steps through today's workout one exercise at a time, for as many rounds as its cycles. After
    /// the last round the user rates the workout on the satisfaction scale; the rating is saved with
    /// the workout and the player closes.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class WorkoutPlayerActivity : BaseActivity
    {
        private readonly IExerciseService _exerciseService;
        private readonly IUserService _userService;

        public WorkoutPlayerActivity()
        {
            _exerciseService = TinyIoCContainer.Current.Resolve<IExerciseService>();
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_Workout_Player);

            LinearLayout exercisesLayout = FindViewById<LinearLayout>(Resource.Id.ExercisesLayout);
            TextView roundNumber = FindViewById<TextView>(Resource.Id.RoundNumber);
            TextView stepNumber = FindViewById<TextView>(Resource.Id.StepNumber);
            TextView exerciseName = FindViewById<TextView>(Resource.Id.ExerciseName);
            TextView description = FindViewById<TextView>(Resource.Id.Description);
            Button nextButton = FindViewById<Button>(Resource.Id.NextButton);
            LinearLayout ratingsLayout = FindViewById<LinearLayout>(Resource.Id.RatingsLayout);

            _base.SetHeadingTypeFace(null, new List<TextView>() { exerciseName, nextButton }, null);

            var userId = await _userService.GetStoredUserIdAsync();
            var workout = await _exerciseService.GetWorkoutIdeaAsync(userId);

            if (workout == null)
            {
                return;
            }

            // The same order as on today's plan and the workout details.
            var exercises = workout.WorkoutExercise.OrderBy(x => x.Id).ToList();
            var index = 0;
            var round = 1;

            void ShowExercise()
            {
                // For example "Round 1/2" while the first of two rounds plays.
                roundNumber.Text = $"{GetText(Resource.String.workout_round)} {round}/{workout.Cycles}";
                // For example "2/3" for the second of three exercises.
                stepNumber.Text = $"{index + 1}/{exercises.Count}";
                exerciseName.Text = exercises[index].Exercise.Name;
                description.Text = exercises[index].Exercise.Description;
            }

            nextButton.Click += (a, c) =>
            {
                index++;
                // After the last exercise of a round, the next round starts from the first one.
                if (index == exercises.Count && round < workout.Cycles)
                {
                    index = 0;
                    round++;
                }

                if (index < exercises.Count)
                {
                    ShowExercise();
                    return;
                }

                // After the last round the satisfaction scale takes the exercise's place.
                exercisesLayout.Visibility = ViewStates.Gone;
                var scale = LayoutInflater.Inflate(Resource.Layout.Component_Module_SatisfactionScale, ratingsLayout, false);
                var faces = new[] { Resource.Id.Happiness1, Resource.Id.Happiness2, Resource.Id.Happiness3, Resource.Id.Happiness4, Resource.Id.Happiness5 };

                for (var i = 0; i < faces.Length; i++)
                {
                    // Happiness1 to Happiness5 rate the workout 1 to 5.
                    var satisfaction = i + 1;
                    scale.FindViewById<ImageView>(faces[i]).Click += async (s, e) => await RateAsync(workout, satisfaction);
                }

                ratingsLayout.AddView(scale);
            };

            ShowExercise();
            nextButton.Visibility = ViewStates.Visible;
        }

        private async Task RateAsync(UserWorkout workout, int satisfaction)
        {
            workout.Satisfaction = satisfaction;
            await _exerciseService.UpdateWorkoutIdeaAsync(workout.Id, workout);
            Finish();
        }
    }
}
