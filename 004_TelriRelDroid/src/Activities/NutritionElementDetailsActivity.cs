/*
 * Loads the nutrient whose Guid is in the "Id" extra and shows its name and its energy per unit.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Shows the nutrient of the "Id" extra: its name and energy per unit.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NutritionElementDetailsActivity : BaseActivity
    {
        private readonly INutrientService _nutrientService;

        public NutritionElementDetailsActivity()
        {
            _nutrientService = TinyIoCContainer.Current.Resolve<INutrientService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_Nutrition_ElementDetails);

            TextView elementName = FindViewById<TextView>(Resource.Id.ElementName);
            TextView caloriesPerUnit = FindViewById<TextView>(Resource.Id.CaloriesPerUnit);

            _base.SetHeadingTypeFace(null, new List<TextView>() { elementName }, null);

            // Guid.Parse throws if the "Id" extra is missing or malformed.
            var nutrient = await _nutrientService.GetAsync(Guid.Parse(Intent.GetStringExtra("Id")));
            elementName.Text = nutrient.Name;
            // For example, KcalPerUnit 4 with Unit g shows "4 kcal/g".
            caloriesPerUnit.Text = $"{nutrient.KcalPerUnit} kcal/{nutrient.Unit}";
        }
    }
}
