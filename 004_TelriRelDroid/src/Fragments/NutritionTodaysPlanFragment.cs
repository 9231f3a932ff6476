/*
 * Builds today's nutrition plan screen. It shows an allergies card until the user discards it and
 * lists meal ideas for breakfast, lunch and dinner. The card's discarded state is stored through
 * _localSettingsService: both buttons set it, and RemoveAllergensInputAsync reads it each time the
 * view is built and removes the card if it is set. Meal ideas are filled into each meal section by
 * AddMealIdeas, which is given a fixed hour per meal. The headings and the allergies button then
 * get their typefaces.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Activities;

namespace TelriRel.Droid.Fragments
{
    public class NutritionTodaysPlanFragment : BaseFragment
    {
        /// <summary>
        /// The hours passed to AddMealIdeas for breakfast, dinner and lunch: 6, 18 and 12.
        /// </summary>
        private int _breakfastHour = 6;
        private int _dinnerHour = 18;
        private int _lunchHour = 12;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.NutritionTodaysPlanFragment, container, false);
            var parentLayout = view.FindViewById<LinearLayout>(Resource.Id.TodayIndex);
            var breakfast = view.FindViewById<LinearLayout>(Resource.Id.BreakfastInfo);
            var lunch = view.FindViewById<LinearLayout>(Resource.Id.LunchInfo);
            var dinner = view.FindViewById<LinearLayout>(Resource.Id.DinnerInfo);
            var allergiesLayout = view.FindViewById<LinearLayout>(Resource.Id.AllergiesInputWrapper);
            var discardCardBtn = view.FindViewById<ImageView>(Resource.Id.DiscardAlergensCard);
            var allergiesBtn = view.FindViewById<Button>(Resource.Id.AllergiesBtn);

            // The card is marked as discarded before the allergies screen opens, so it is removed
            // the next time this view is built.
            allergiesBtn.Click += (sender, e) =>
            {
                 _localSettingsService.SetAlergensCardDiscardedAsync();
                StartActivity(new Intent(Application.Context, typeof(AllergiesActivity)));
            };

            // Discarding removes the card from the layout at once and stores that choice for later
            // views.
            discardCardBtn.Click += (sender, e) =>
            {
                parentLayout.RemoveView(allergiesLayout);
                _localSettingsService.SetAlergensCardDiscardedAsync();
            };

            // This call is not awaited, so the view is returned first and the card is removed once
            // the stored flag has been read.
            RemoveAllergensInputAsync(parentLayout, allergiesLayout);
            SetHeadingTypeFaces(view);

            AddMealIdeas(breakfast, inflater, _breakfastHour);
            AddMealIdeas(lunch, inflater, _lunchHour);
            AddMealIdeas(dinner, inflater, _dinnerHour);

            return view;
        }
        private async Task RemoveAllergensInputAsync(LinearLayout parentLayout, View allergiesLayout)
        {
            var cardDiscarded = await _localSettingsService.CheckAlergensCardDiscardedAsync();
            if (cardDiscarded)
            {
                parentLayout.RemoveView(allergiesLayout);
            }
        }
        private void SetHeadingTypeFaces(View view)
        {
            var buttonTitles = new List<TextView>()
            {
                view.FindViewById<Button>(Resource.Id.AllergiesBtn)

            };
            var mealHeadings = new List<TextView>()
            {
                view.FindViewById<TextView>(Resource.Id.BreafastHeading),
                view.FindViewById<TextView>(Resource.Id.LunchHeading),
                view.FindViewById<TextView>(Resource.Id.DinnerHeading)
            };
            // The meal headings and the allergies button title are passed as separate lists, with
            // null as the last argument.
            SetHeadingTypeFace(mealHeadings, buttonTitles, null);
        }
    }
}
