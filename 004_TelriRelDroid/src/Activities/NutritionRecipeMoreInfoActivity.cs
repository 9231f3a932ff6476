/*
 * Details of one recipe portion. It parses the recipe Guid and an optional hour from the extras,
 * then asks the recipe service for the portion calculated for the stored user. The name and
 * calculated kcal are shown. Each nutritional element, summed over all ingredients, becomes one
 * row.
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
using Formatter = Telrador.Common.Data.Helpers.Formatter;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// The nutrients of one recipe portion: the recipe of the "Id" extra calculated for the hour of
    /// the "CurrentHour" extra (the UTC hour when it is missing).
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NutritionRecipeMoreInfoActivity : BaseActivity
    {
        private readonly IRecipeService _recipeService;
        private readonly IUserService _userService;

        public NutritionRecipeMoreInfoActivity()
        {
            _recipeService = TinyIoCContainer.Current.Resolve<IRecipeService>();
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_Nutrition_RecipeMoreInfo);

            var id = Guid.Parse(Intent.GetStringExtra("Id"));
            // Kept as a string: an empty or missing value is passed on as null, and anything else
            // goes through int.Parse.
            var hour = Intent.GetStringExtra("CurrentHour");
            TextView name = FindViewById<TextView>(Resource.Id.RecipeName);
            TextView calories = FindViewById<TextView>(Resource.Id.CalculatedCalories);
            LinearLayout elementsLayout = FindViewById<LinearLayout>(Resource.Id.ElementsLayout);

            _base.SetHeadingTypeFace(null, new List<TextView>() { name }, null);

            var userId = await _userService.GetStoredUserIdAsync();
            // int.Parse throws if "CurrentHour" holds something other than an integer.
            var item = await _recipeService.GetRecipeDTOAsync(userId, id, string.IsNullOrEmpty(hour) ? (int?)null : int.Parse(hour));
            if (item == null)
            {
                // A missing result shows an error pop-up inside the element list and leaves the
                // name and calories empty.
                elementsLayout.AddView(LayoutInflater.Inflate(Resource.Layout.error_pop_up, elementsLayout, false));
                return;
            }

            name.Text = item.Recipe.Name;
            calories.Text = item.CalculatedKCAL.ToString();

            // Element amounts are per 100 units of the ingredient, summed over the portion.
            var elements = item.Ingredients
                .SelectMany(x => x.Ingredient.IngredientElements.Select(e => (e.NutritionalElement, Amount: e.ElementAmount * x.CalculatedAmount / 100)))
                .GroupBy(x => x.NutritionalElement.Id);
            // Grouping by element Id merges the same element across ingredients into one row. For
            // example, protein 20 per 100 in an ingredient with a calculated amount of 150 gives
            // 30. Added to 5 from a second ingredient, the row shows 35.
            foreach (var element in elements)
            {
                // Every entry in a group shares the Id, so the first one supplies the name and
                // unit.
                var nutrient = element.First().NutritionalElement;
                var view = LayoutInflater.Inflate(Resource.Layout.fragment_product_composition_individual, elementsLayout, false);
                view.FindViewById<TextView>(Resource.Id.macroTitle).Text = nutrient.Name;
                view.FindViewById<TextView>(Resource.Id.macroValue).Text = Formatter.WithMetricPrefix(element.Sum(x => x.Amount), nutrient.Unit.ToString());
                elementsLayout.AddView(view);
            }
        }
    }
}
