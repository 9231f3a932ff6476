/*
 * Shows the detail screen for one ingredient. OnCreate reads the ingredient's Guid from the "Id"
 * intent extra, sets the layout and hands the scrollable container to PopulateView. PopulateView
 * awaits the ingredient from the injected ingredient service, fills the name and calorie fields,
 * applies the heading typefaces and wires the back arrow. It then inflates one composition row per
 * nutritional element into the composition layout. PopulateView is async void and OnCreate does
 * not wait for it, so the views stay empty until the service call completes.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using TinyIoC;
using Formatter = Telrador.Common.Data.Helpers.Formatter;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class NutritionIngredientDetailsActivity : BaseActivity
    {
        private IIngredientService _ingredientService;

        public NutritionIngredientDetailsActivity()
        {
            // The service comes from the global TinyIoC container when the activity is
            // constructed, so it must be registered before Android creates this activity.
            _ingredientService = TinyIoCContainer.Current.Resolve<IIngredientService>();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AttachComponentsLoader();

            // Guid.Parse throws if the "Id" extra is missing or not a Guid string, so callers must
            // always supply it.
            var id = Guid.Parse(Intent.GetStringExtra("Id"));
            var inflater = LayoutInflater;

            // SetContentView must come before the FindViewById lookups, or they find no views.
            SetContentView(Resource.Layout.activity_nutrition_ingredient_details);

            var scrollContent = FindViewById<LinearLayout>(Resource.Id.scrollableContentLayout);
            PopulateView(scrollContent, inflater, id);
        }

        private async void PopulateView(LinearLayout parentLayout, LayoutInflater inflater, Guid id)
        {
            var ingredient = await _ingredientService.GetAsync(id);
            
            var heading = FindViewById<TextView>(Resource.Id.Heading1);
            var navBackButton = FindViewById<ImageView>(Resource.Id.toolbarBackButton);
            var name = parentLayout.FindViewById<TextView>(Resource.Id.ingredientName);
            var kcal = parentLayout.FindViewById<TextView>(Resource.Id.kcal);

            var compositions = parentLayout.FindViewById<LinearLayout>(Resource.Id.Composition_Layout);
            var compSummaryHead = parentLayout.FindViewById<TextView>(Resource.Id.Composition_SummaryHead);
            


            // The back arrow acts like the system back button.
            navBackButton.Click += (s, e) =>
            {
                OnBackPressed();
            };

            var checkList = new List<TextView>()
            {
                compSummaryHead,
                heading,
                kcal,
            };
            _base.SetHeadingTypeFace(checkList: checkList);
            name.Text = ingredient.Name;
            // KcalPer100x is shown as its plain ToString text, with no unit or formatting.
            kcal.Text = ingredient.KcalPer100x.ToString();

            foreach (var composition in ingredient.IngredientElements)
            {
                // With attachToRoot false, parentLayout only supplies layout parameters, and the
                // row is added to the composition layout explicitly further down.
                var view = inflater.Inflate(Resource.Layout.fragment_product_composition_individual, parentLayout, false);

                var layout = view.FindViewById<LinearLayout>(Resource.Id.compositionMacroLayout);
                var macroTitle = view.FindViewById<TextView>(Resource.Id.macroTitle);
                var macroValue = view.FindViewById<TextView>(Resource.Id.macroValue);

                macroValue.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
                macroTitle.Text = composition.NutritionalElement.Name;
                // The element's unit enum is passed as a string, and Formatter.WithMetricPrefix
                // builds the displayed amount text from the raw amount and that unit.
                macroValue.Text = Formatter.WithMetricPrefix(composition.ElementAmount, composition.NutritionalElement.Unit.ToString());

                compositions.AddView(view);
            }
        }
    }
}
