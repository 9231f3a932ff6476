/*
 * Shows one exercise and its steps. It parses the Guid in the "Id" extra, then loads the exercise
 * and its process steps. If either comes back null, the screen stays empty. Otherwise it adds one
 * row per step in step-number order, each followed by its attachment gallery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Shows one exercise, from an "Id" extra holding a Guid, with its process steps and each
    /// step's attachments; an attachment opens the image or video viewer.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ExerciseDetailsActivity : BaseActivity
    {
        private readonly IExerciseService _exerciseService;

        public ExerciseDetailsActivity()
        {
            _exerciseService = TinyIoCContainer.Current.Resolve<IExerciseService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_Workout_ExerciseDetails);

            // Guid.Parse throws if the extra is missing or not a Guid, so callers must always
            // supply it.
            var id = Guid.Parse(Intent.GetStringExtra("Id"));
            var inflater = LayoutInflater;
            TextView exerciseName = FindViewById<TextView>(Resource.Id.ExerciseName);
            TextView description = FindViewById<TextView>(Resource.Id.Description);
            LinearLayout processLayout = FindViewById<LinearLayout>(Resource.Id.ProcessLayout);

            _base.SetHeadingTypeFace(null, new List<TextView>() { exerciseName }, null);

            var exercise = await _exerciseService.GetByIdAsync(id);
            var processes = await _exerciseService.GetAllProcessStepsAsync(id);

            // Either result missing leaves the screen showing only its layout, with no name,
            // description or steps.
            if (exercise == null || processes == null)
            {
                return;
            }

            exerciseName.Text = exercise.Name;
            description.Text = exercise.Description;

            // Sorted by StepNumber, so the order the service returns doesn't matter. Each gallery
            // is awaited inside the loop, so the steps appear one by one.
            foreach (var item in processes.OrderBy(x => x.Process.StepNumber))
            {
                var viewItem = inflater.Inflate(Resource.Layout.item_process, processLayout, false);
                viewItem.FindViewById<TextView>(Resource.Id.stepNumberCircleText).Text = item.Process.StepNumber.ToString();
                viewItem.FindViewById<TextView>(Resource.Id.text).Text = item.Process.Do;
                processLayout.AddView(viewItem);

                // The step's attachments are shown after its text, each opening its viewer.
                await _base.AddItemsToGallery(viewItem.FindViewById<LinearLayout>(Resource.Id.layout_item), inflater,
                    item.Attachments, item.Process.StepNumber);
            }
        }
    }
}
