/*
 * Shows one recipe's details. OnCreate reads the recipe Id and an hour from the intent, wires the
 * close and more-info buttons, then awaits the user Id, the recipe DTO, the equipment and the
 * processes from the services. The DTO's ingredient list drives both the macronutrient totals and
 * the ingredient rows, while equipment and processes fill their own sections. Finally the header
 * image, rating, favorite button and rating clicks are set up through _base. The section methods
 * look up views by resource Id, so they rely on SetContentView having already run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Views;
using TelriRel.Droid.Fragments;
using Telrador.Common.Models.Domain;
using Telrador.Common.Models.Domain.Ingredients;
using Telrador.Common.Models.Domain.Processes;
using Telrador.Common.Models.Domain.Recipes;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Nutrients;
using Telrador.Common.Services.Interfaces;
using TinyIoC;
using FragmentActivity = Android.Support.V4.App.FragmentActivity;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NutritionRecipeDetailsActivity : BaseActivity
    {
        /// <summary>
        /// The three services are resolved from the TinyIoC container in the constructor, so they
        /// must be registered before Android creates this activity.
        /// </summary>
        private readonly IIngredientService _ingredientService;
        /// <summary>
        /// The hour sent to the recipe service and to the more-info screen; OnCreate sets it once
        /// and it is never null afterwards.
        /// </summary>
        private int? _currentHour;
        private IRecipeService _recipeService;
        private IUserService _userService;

        public NutritionRecipeDetailsActivity()
        {
            _recipeService = TinyIoCContainer.Current.Resolve<IRecipeService>();
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
            _ingredientService = TinyIoCContainer.Current.Resolve<IIngredientService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            AttachComponentsLoader();

            // Guid.Parse throws if the "Id" extra is missing or is not a GUID, so every caller
            // must supply it.
            var id = Guid.Parse(Intent.GetStringExtra("Id"));
            // A non-empty "Hour" extra is parsed as an integer, and int.Parse throws on
            // non-numeric text; otherwise the current UTC hour, 0 to 23, is used.
            _currentHour = !string.IsNullOrEmpty(Intent.GetStringExtra("Hour"))
                ? int.Parse(Intent.GetStringExtra("Hour"))
                : DateTime.UtcNow.Hour;
            var inflater = LayoutInflater;
            SetContentView(Resource.Layout.activity_nutrition_details);

            var name = FindViewById<TextView>(Resource.Id.text_name);
            var headerImage = FindViewById<ImageView>(Resource.Id.recipe_image);
            var description = FindViewById<TextView>(Resource.Id.text_description);
            var calculatedCalories = FindViewById<TextView>(Resource.Id.calculatedKCAL);
            var textFat = FindViewById<TextView>(Resource.Id.textFat);
            var textCarbs = FindViewById<TextView>(Resource.Id.textCarbs);
            var textProt = FindViewById<TextView>(Resource.Id.textProt);
            var favoriteButton = FindViewById<ImageView>(Resource.Id.favorite_button);
            var ingredientsLayout = FindViewById<LinearLayout>(Resource.Id.layout_ingredients);
            var parentLayout = FindViewById<LinearLayout>(Resource.Id.parentLayout);
            var equipmentLayout = parentLayout.FindViewById<LinearLayout>(Resource.Id.layout_equipment);
            var processLayout = parentLayout.FindViewById<LinearLayout>(Resource.Id.layout_process);
            var ingredientsText = FindViewById<TextView>(Resource.Id.text_ingredients);
            var closeButton = FindViewById<ImageView>(Resource.Id.close_button);
            var moreInfoButton = FindViewById<Button>(Resource.Id.info_button);
            var equipmentText = FindViewById<TextView>(Resource.Id.text_equipment);
            var processesText = FindViewById<TextView>(Resource.Id.text_processes);
            var mealsText = FindViewById<TextView>(Resource.Id.text_meals);

            closeButton.Click += (a, c) =>
            {
                OnBackPressed();
            };

            // The more-info screen receives the hour under the key "CurrentHour", not under "Hour"
            // as read above.
            moreInfoButton.Click += (a, c) =>
            {
                var intent = new Intent(this, typeof(NutritionRecipeMoreInfoActivity));
                intent.PutExtra("Id", id.ToString());
                intent.PutExtra("CurrentHour", _currentHour.ToString());
                StartActivity(intent);
            };

            List<TextView> numberViews = new List<TextView> {
                calculatedCalories,
                textFat,
                textCarbs,
                textProt
            };

            List<TextView> sectionHeadings = new List<TextView> {
                ingredientsText, equipmentText, processesText, mealsText
            };

            // Fonts are applied to the numeric fields and section headings before any await, so
            // they are styled while the data is still loading.
            _base.SetHeadingTypeFace(numberViews, sectionHeadings);

            var userId = await _userService.GetStoredUserIdAsync();
            // The hour chosen above goes into the recipe lookup, so the DTO's calculated amounts
            // and calories depend on it.
            var item = await _recipeService.GetRecipeDTOAsync(userId, id, _currentHour);
            var equipment = await _recipeService.GetEquipmentAsync(id);
            var processes = await _recipeService.GetProcessesAsync(id);

            // None of these section methods awaits anything internally, so each one fills its
            // views before the next line runs.
            GetAdditionalNutritionInfo(item.Ingredients);

            LoadIngredientsAsync(item.Ingredients, ingredientsLayout, inflater);
            LoadEquipmentAsync(equipment, equipmentLayout, inflater);
            LoadProcessesAsync(processes, processLayout, inflater);
            
            name.Text = item.Recipe.Name;
            description.Text = item.Recipe.Description;
            calculatedCalories.Text = item.CalculatedKCAL.ToString();

            // Without a featured image the header keeps what the layout shows; the URL is the S3
            // base followed by the file name and extension.
            if (item.Recipe.FeaturedImage != null)
            {
                var url = _base.S3UrlImages + item.Recipe.FeaturedImage.FileName + item.Recipe.FeaturedImage.FileExtension;
                await _base.SetImageFromUrlAsync(url, headerImage);
            }
            
            // The cast truncates the average, e.g. 4.8 becomes 4.
            var rating = (int)item.Recipe.AverageRating;
            await _base.CalculateRatingAsync(rating, parentLayout, id, null);

            // Both the favorite state and the rating click handlers are keyed on the recipe Id.
            await _base.SetupFavoriteButtonAsync(favoriteButton, id, ReferenceType.Recipe);
            await _base.InitRatingClickEventsAsync(parentLayout, id, FeedbackType.Recipe);
        }

        /// <summary>
        /// Sums fat, carbohydrate and protein over every ingredient. Each element amount is scaled
        /// by the ingredient's calculated amount divided by 100 and added to the total that matches
        /// the element type's abbreviation.
        /// </summary>
        private async Task GetAdditionalNutritionInfo(List<IngredientDTO> items)
        {
            var textProt = FindViewById<TextView>(Resource.Id.textProt);
            var textCarbs = FindViewById<TextView>(Resource.Id.textCarbs);
            var textFat = FindViewById<TextView>(Resource.Id.textFat);


            var calculatedFatInGrams = 0.0f;
            var calculatedCarbsInGrams = 0.0f;
            var calculatedProtInGrams = 0.0f;

            foreach (var item in items)
            {
                // Element amounts count per 100 units of ingredient: a calculated amount of 200
                // gives a factor of 2, so a fat element of 10 adds 20.
                var ingredientAmountFactor = item.CalculatedAmount / 100;
                var ingredientElements = item.Ingredient.IngredientElements;

                foreach (var element in ingredientElements)
                {
                    var nutritionElement = element.NutritionalElement;
                    var currentElementAmount = element.ElementAmount * ingredientAmountFactor;

                    // Element types other than FAT, CARB and PROT add nothing.
                    switch (nutritionElement.Type.Abrv)
                    {
                        case "FAT":
                            calculatedFatInGrams += currentElementAmount;
                            break;
                        case "CARB":
                            calculatedCarbsInGrams += currentElementAmount;
                            break;
                        case "PROT":
                            calculatedProtInGrams += currentElementAmount;
                            break;
                    }
                }
            }

            // Totals are rounded down to whole numbers, e.g. 20.7 shows as 20. An empty ingredient
            // list shows 0 for all three.
            textProt.Text = Math.Floor(calculatedProtInGrams).ToString();
            textCarbs.Text = Math.Floor(calculatedCarbsInGrams).ToString();
            textFat.Text = Math.Floor(calculatedFatInGrams).ToString();
        }
        
        /// <summary>
        /// The equipment rows are built by _base.AddItems from the given list into parentLayout.
        /// </summary>
        private async Task LoadEquipmentAsync(List<Equipment> items, LinearLayout parentLayout, LayoutInflater inflater)
        {
            _base.AddItems(parentLayout, inflater, null, null, items);
        }

        /// <summary>
        /// Inflates one row per ingredient, showing its name and either the localized optional text
        /// or its amount and unit. It hides the divider on the last row and opens the ingredient
        /// detail screen on tap.
        /// </summary>
        private async Task LoadIngredientsAsync(List<IngredientDTO> items, LinearLayout parentLayout,
            LayoutInflater inflater)
        {
            // The last item is found up front so that its divider can be hidden. It is null for an
            // empty list, and then no rows are added.
            var lastItem = items.LastOrDefault();
            foreach (var ingredient in items)
            {
                // The row is inflated with attachToRoot false and added explicitly once it is
                // filled.
                var viewItem = inflater.Inflate(Resource.Layout.item_ingredient, parentLayout, false);
                var layout = viewItem.FindViewById<LinearLayout>(Resource.Id.layout_item);
                var nameTextView = viewItem.FindViewById<TextView>(Resource.Id.text_name);
                var amountTextView = viewItem.FindViewById<TextView>(Resource.Id.text_amount);
                var lineView = viewItem.FindViewById<View>(Resource.Id.view_line);

                amountTextView.SetTypeface(null, TypefaceStyle.Bold);

                // A classification with type abbreviation SSNG marks the ingredient optional;
                // thanks to the null-conditional, an ingredient with no classifications counts as
                // not optional.
                var optionalClassification = ingredient.Ingredient.IngredientClassifications?.FirstOrDefault(x =>
                    x.Type.Abrv == "SSNG");

                var isOptional = optionalClassification != null;

                // Amounts that are not optional read as the calculated amount, a space, then the
                // unit type.
                var textAmount = isOptional
                    ? GetText(Resource.String.optional)
                    : ingredient.CalculatedAmount + " " + ingredient.UnitType;

                nameTextView.Text = ingredient.Ingredient.Name;
                amountTextView.Text = textAmount;

                // The match is by ingredient Id, so any row that shares the last ingredient's Id
                // also loses its divider.
                if (ingredient.Ingredient.Id == lastItem?.Ingredient.Id)
                {
                    lineView.Visibility = ViewStates.Gone;
                }

                // The lambda captures this iteration's ingredient, so each row opens its own
                // ingredient's details.
                layout.Click += (a, c) =>
                {
                    var intent = new Intent(this, typeof(NutritionIngredientDetailsActivity));
                    intent.PutExtra("Id", ingredient.Ingredient.Id.ToString());
                    StartActivity(intent);
                };
                
                parentLayout.AddView(viewItem);
            }
        }

        /// <summary>
        /// Loads and draws UI for processes
        /// </summary>
        private async Task LoadProcessesAsync(List<ProcessDTO> items, LinearLayout parentLayout, LayoutInflater inflater)
        {
            // Appends the count to the heading's existing text, e.g. three processes add " (3)".
            var countProcesses = items.Count;
            var countTextView = FindViewById<TextView>(Resource.Id.text_processes);
            countTextView.Text += $" ({countProcesses})";

            var circles = new List<TextView>();

            // Load and add processes
            foreach (var item in items.OrderBy(x => x.Process.StepNumber))
            {

                // Each step reads as the With value, a colon, a line break and a space, then the
                // Do value.
                var processText = item.Process.With + ": " + System.Environment.NewLine + " " + item.Process.Do;
                var viewItem = inflater.Inflate(Resource.Layout.item_process, parentLayout, false);
                var itemText = viewItem.FindViewById<TextView>(Resource.Id.text);
                var circleText = viewItem.FindViewById<TextView>(Resource.Id.stepNumberCircleText);
                var layout = viewItem.FindViewById<LinearLayout>(Resource.Id.layout_item);

                circleText.Text = item.Process.StepNumber.ToString();
                itemText.Text = processText;
                circles.Add(circleText);
                parentLayout.AddView(viewItem);
            }

            // The step-number circles get the numeric typeface, the same role the nutrient numbers
            // play above, once all rows exist.
            _base.SetHeadingTypeFace(circles, null);
        }
    }
}
