using System;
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

            var nutrient = await _nutrientService.GetAsync(Guid.Parse(Intent.GetStringExtra("Id")));
            FindViewById<TextView>(Resource.Id.ElementName).Text = nutrient.Name;
            FindViewById<TextView>(Resource.Id.CaloriesPerUnit).Text = $"{nutrient.KcalPerUnit} kcal/{nutrient.Unit}";
        }
    }
}
