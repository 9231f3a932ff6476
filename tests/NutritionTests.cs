// Jobs J27-J35, the nutrition section (today's plan, recipes, favourites, ingredients, nutrients, details, rating),
// driven on the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telrador.Backend;
using Telrador.Common.Data.Helpers;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Models.Nutrients;
using Telrador.Common.Models.Recipes;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Users;
using Xunit;

namespace TelriRel.Tests
{
	/// <summary>
	/// This class shares the "Backend" collection and fixture, so seeded recipes, ingredients and
	/// nutrients must be removed in finally blocks.
	/// </summary>
	[Collection("Backend")]
	public class NutritionTests
	{
		private readonly BackendFixture backend;

		public NutritionTests(BackendFixture backend)
		{
			this.backend = backend;
		}

		/// <summary>
		/// An account with a complete profile in the given phase, signed in on a fresh device, on the nutrition section
		/// (sign-in lands on Home, whose bottom toolbar opens it).
		/// </summary>
		private async Task<(StandIn.Device, Account)> OpenNutritionAsync(string phase = "PREP")
		{
			// A unique address keeps each test's account, favourites and feedback apart in the
			// shared store.
			var email = Guid.NewGuid().ToString("N") + "@nutrition.test";
			// The phase defaults to PREP; the supplement test passes DIET.
			var account = AppDevice.SetUpAccount(backend, email, phase, programStarted: true);
			var device = await AppDevice.SignInAsync(backend, email);
			device.Run("tap ToolbarLayout#2");
			return (device, account);
		}

		/// <summary>
		/// The lines of the screen from the view with id `from` up to the one with id `to` (or the end).
		/// </summary>
		internal static string Between(string screen, string from, string to = null)
		{
			// The leading space anchors the match at the start of an id in the dump, and the end
			// is searched only from the start onward, so the slice is one meal's block. The id
			// from must be on screen, because a start of -1 makes the IndexOf or Substring call
			// throw; a missing to gives the rest of the screen.
			var start = screen.IndexOf(" " + from);
			var end = to == null ? -1 : screen.IndexOf(" " + to, start);
			return end < 0 ? screen.Substring(start) : screen.Substring(start, end - start);
		}

		private List<Recipe> AddRecipes(string name, int count)
		{
			// Recipes are created active, with numbered names such as "Paged recipe 1" to "Paged
			// recipe 25".
			var recipes = Enumerable.Range(1, count).Select(i => new Recipe { Id = Guid.NewGuid(), Name = name + " " + i, IsActive = true }).ToList();
			backend.Store.Seed.Recipes.AddRange(recipes);
			return recipes;
		}

		private void RemoveRecipes(List<Recipe> recipes)
		{
			backend.Store.Seed.Recipes.RemoveAll(recipes.Contains);
			// This also drops all feedback on these recipes, both this user's ratings and the
			// other user's rating seeded in the rating test, so later Single lookups on the shared
			// feedback list stay unambiguous.
			backend.Store.Feedback.RemoveAll(f => recipes.Any(r => r.Id == f.ReferenceId));
		}

		[Fact]
		public async Task TodaysPlanShowsTheMealIdeasOfEachMeal()
		{
			var (device, account) = await OpenNutritionAsync();
			try
			{
				var screen = device.Screen;
				Assert.Contains("activity: NutritionSectionActivity", screen);
				// Each meal's block runs from its heading to the next heading, and dinner's runs
				// to the footer. The hour 6, 12 or 18 selects the recipe ideas the store expects
				// for that meal.
				foreach (var (from, to, hour) in new[] { ("BreafastHeading", "LunchHeading", 6), ("LunchHeading", "DinnerHeading", 12), ("DinnerHeading", "layout_footer", 18) })
				{
					var meal = Between(screen, from, to);
					Assert.All(backend.Store.RecipeIdeas(account, hour), r => Assert.Contains("simple_card_item_content \"" + r.Name + "\"", meal));
					// In the PREP phase no meal shows a supplement card, which carries the
					// content_title id.
					Assert.DoesNotContain("content_title", meal);
				}
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task DietPhaseShowsTheSupplementCardsOfTheHour()
		{
			var (device, account) = await OpenNutritionAsync("DIET");
			try
			{
				var screen = device.Screen;
				// In the DIET phase breakfast shows only the "Telrador 360" supplement and no
				// recipe ideas, lunch shows "Telrador Energy" beside its first idea, and dinner
				// shows no supplement.
				var breakfast = Between(screen, "BreafastHeading", "LunchHeading");
				Assert.Contains("content_title \"Telrador 360\"", breakfast);
				Assert.DoesNotContain("simple_card_item_content", breakfast);
				var lunch = Between(screen, "LunchHeading", "DinnerHeading");
				Assert.Contains("content_title \"Telrador Energy\"", lunch);
				Assert.Contains("simple_card_item_content \"" + backend.Store.RecipeIdeas(account, 12)[0].Name + "\"", lunch);
				Assert.DoesNotContain("content_title", Between(screen, "DinnerHeading", "layout_footer"));

				// The first content card is breakfast's supplement, so tapping it opens that
				// supplement's details.
				Assert.Contains("SupplementName \"Telrador 360\"", device.Run("tap content_card_button#1"));
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task AllergyCardOpensAllergiesAndStaysHiddenOnceDiscarded()
		{
			var (device, account) = await OpenNutritionAsync();
			try
			{
				Assert.Contains("activity: AllergiesActivity", device.Run("tap AllergiesBtn"));
				device.Run("back");
				// Coming back from allergies shows a modal, and accepting it leaves the allergy
				// card on the screen.
				Assert.Contains("AllergiesInputWrapper", device.Run("tap btnModalAccept"));
				Assert.DoesNotContain("AllergiesInputWrapper", device.Run("tap DiscardAlergensCard"));
				// Leaving for another toolbar section and returning shows that the discard lasts
				// beyond the current screen.
				device.Run("tap ToolbarLayout#4");
				var screen = device.Run("tap ToolbarLayout#2");
				Assert.Contains("activity: NutritionSectionActivity", screen);
				Assert.DoesNotContain("AllergiesInputWrapper", screen);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task RecipeCardOpensTheCalculatedRecipeItsIngredientsAndMoreInfo()
		{
			var (device, account) = await OpenNutritionAsync();
			try
			{
				var store = backend.Store;
				// The first breakfast idea is the first content card. Calculate with the same hour
				// gives the amounts and kcal the details screen must show.
				var recipe = store.RecipeIdeas(account, 6)[0];
				var dto = store.Calculate(recipe, account, 6);
				var screen = device.Run("tap content_card_button#1");
				Assert.Contains("activity: NutritionRecipeDetailsActivity", screen);
				Assert.Contains("text_name \"" + recipe.Name + "\"", screen);
				Assert.Contains("recipe_image image=bitmap", screen);
				Assert.Contains("calculatedKCAL \"" + dto.CalculatedKCAL + "\"", screen);
				// Fat, carbs and protein: each element per 100 units of its ingredient, summed, whole grams.
				var sums = new Dictionary<string, float> { ["FAT"] = 0, ["CARB"] = 0, ["PROT"] = 0 };
				foreach (var item in dto.Ingredients)
				{
					foreach (var element in item.Ingredient.IngredientElements.Where(e => sums.ContainsKey(e.NutritionalElement.Type.Abrv)))
					{
						// For example, an element at 4 per 100 in an ingredient calculated at 200
						// adds 4 × (200 / 100) = 8. Math.Floor below drops any fraction.
						sums[element.NutritionalElement.Type.Abrv] += element.ElementAmount * (item.CalculatedAmount / 100);
					}
				}
				Assert.Contains("textFat \"" + Math.Floor(sums["FAT"]) + "\"", screen);
				Assert.Contains("textCarbs \"" + Math.Floor(sums["CARB"]) + "\"", screen);
				Assert.Contains("textProt \"" + Math.Floor(sums["PROT"]) + "\"", screen);
				foreach (var item in dto.Ingredients)
				{
					// An ingredient with a classification of type SSNG shows "Optional" in place
					// of its amount and unit. A null classification list counts as not optional.
					var optional = item.Ingredient.IngredientClassifications?.Any(c => c.Type.Abrv == "SSNG") == true;
					// The break and indent follow the dump's nesting, so each amount must sit
					// directly under its own ingredient's name.
					Assert.Contains("text_name \"" + item.Ingredient.Name + "\"\n          TextView text_amount \"" + (optional ? "Optional" : item.CalculatedAmount + " " + item.UnitType) + "\"", screen);
				}
				// Each equipment item linked to the recipe in the seed must show as a
				// simple_item_content row.
				Assert.All(store.EquipmentOf(store.Seed.RecipeEquipment.Where(x => x.RecipeId == recipe.Id).Select(x => x.EquipmentId)),
					e => Assert.Contains("simple_item_content \"" + e.Name + "\"", screen));
				var steps = store.ProcessesOf(recipe.Id);
				Assert.Contains("text_processes \"Preparation (" + steps.Count + ")\"", screen);
				// steps[1] is the second step, numbered "2". Its text joins With and Do, and the
				// dump prints the line break as an escaped \n.
				Assert.Contains("stepNumberCircleText \"2\"\n        TextView text \"" + steps[1].Process.With + ": \\n " + steps[1].Process.Do + "\"", screen);

				// Spinach holds 0.028 g of vitamin C per 100 g.
				var spinach = dto.Ingredients.FindIndex(i => i.Ingredient.Name == "Spinach") + 1;
				screen = device.Run("tap layout_item#" + spinach);
				Assert.Contains("activity: NutritionIngredientDetailsActivity", screen);
				Assert.Contains("ingredientName \"Spinach\"\n    TextView kcal \"23\"", screen);
				// 0.028 g per 100 g shows on the ingredient page as 28.0 mg.
				Assert.Contains("macroTitle \"Vitamin C\"\n        TextView macroValue \"28.0 mg\"", screen);

				device.Run("back");
				screen = device.Run("tap info_button");
				Assert.Contains("activity: NutritionRecipeMoreInfoActivity", screen);
				Assert.Contains("RecipeName \"" + recipe.Name + "\"\n  TextView CalculatedCalories \"" + dto.CalculatedKCAL + "\"", screen);
				// The recipe's vitamin C scales spinach's 0.028 g per 100 by each spinach amount.
				// For example, 150 gives 0.042 g, which is then formatted with WithMetricPrefix to
				// match the screen text.
				var vitaminC = dto.Ingredients.Where(i => i.Ingredient.Name == "Spinach").Sum(i => 0.028f * i.CalculatedAmount / 100);
				Assert.Contains("macroTitle \"Vitamin C\"\n      TextView macroValue \"" + vitaminC.WithMetricPrefix("g") + "\"", screen);
			}
			finally
			{
				device.Stop();
			}
		}

		[Fact]
		public async Task RecipeDetailsFavouriteAndRatingReachTheBackend()
		{
			var recipes = AddRecipes("Rated recipe", 1);
			var recipe = recipes[0];
			// Another user's rating of 2 makes the average.
			recipe.AverageRating = AverageRating.Disliked;
			// A random user id keeps this feedback out of the Single lookup on the signed-in user
			// below.
			backend.Store.Feedback.Add(new Feedback { Id = Guid.NewGuid(), UserId = Guid.NewGuid(), ReferenceId = recipe.Id, Rating = FeedbackRating.Dislikes, Type = FeedbackType.Recipe });
			var (device, account) = await OpenNutritionAsync();
			try
			{
				device.Run("tap TabButton#2");
				device.Run("type NutritionFilter rated recipe");
				device.Run("tap SearchButton");
				var screen = device.Run("tap content_card_button#1");
				Assert.Contains("text_name \"Rated recipe 1\"", screen);
				// Before this user rates, the top button shows the seeded average of 2 stars.
				Assert.Contains("details_top_rate_button image=ic_rating_star_active_2", screen);

				screen = device.Run("tap favorite_button");
				Assert.Contains("favorite_button image=ic_star_active", screen);
				Assert.Contains("toast: Added to favourites", screen);
				Assert.Equal(ReferenceType.Recipe, account.Favorites.Single(f => f.ReferenceId == recipe.Id).Type);
				// A second tap turns the favourite off, and the account must lose it.
				Assert.Contains("toast: Removed from favourites", device.Run("tap favorite_button"));
				Assert.DoesNotContain(account.Favorites, f => f.ReferenceId == recipe.Id);

				// (2 + 5) / 2 rounds to 4.
				screen = device.Run("tap rating_star_5");
				Assert.Contains("details_top_rate_button image=ic_rating_star_active_4", screen);
				Assert.Contains("rating_star_5 image=ic_rating_star_active_5", screen);
				var feedback = backend.Store.Feedback.Single(f => f.UserId == account.User.Id);
				Assert.Equal((recipe.Id, FeedbackRating.StronglyLikes, FeedbackType.Recipe), (feedback.ReferenceId, feedback.Rating, feedback.Type));
			}
			finally
			{
				device.Stop();
				RemoveRecipes(recipes);
			}
		}

		[Fact]
		public async Task RecipeSearchPagesOnScrollAndFavouritesAreListed()
		{
			var recipes = AddRecipes("Paged recipe", 25);
			var (device, account) = await OpenNutritionAsync();
			// Only the first 24 recipes are favourites before sign-in. The 25th is added by
			// tapping its card below, so the favourites tab ends with all 25.
			account.Favorites.AddRange(recipes.Take(24).Select(r => new UserFavorite { Id = Guid.NewGuid(), UserId = account.User.Id, ReferenceId = r.Id, Type = ReferenceType.Recipe }));
			try
			{
				device.Run("tap TabButton#2");
				// Scrolling the whole list to its end first must not keep the search from starting over.
				device.Run("scroll NutritionListWrapper");
				device.Run("scroll NutritionListWrapper");
				device.Run("type NutritionFilter paged recipe");
				var screen = device.Run("tap SearchButton");
				// Cards here are counted by simple_card_item_content: 25 matches load 10, then 20,
				// then 25.
				Assert.Equal(10, screen.Split("simple_card_item_content").Length - 1);
				Assert.Contains("simple_card_item_content \"Paged recipe 10\"", screen);
				Assert.Equal(20, device.Run("scroll NutritionListWrapper").Split("simple_card_item_content").Length - 1);
				// The last, partial page is loaded too.
				screen = device.Run("scroll NutritionListWrapper");
				Assert.Equal(25, screen.Split("simple_card_item_content").Length - 1);
				Assert.Contains("simple_card_item_content \"Paged recipe 25\"", screen);
				Assert.DoesNotContain("error:", screen);

				// Card #25 is the last one loaded, which is recipes[24], the one recipe not yet a
				// favourite.
				Assert.Contains("toast: Added to favourites", device.Run("tap simple_card_item_favorite_button#25"));
				Assert.Contains(account.Favorites, f => f.ReferenceId == recipes[24].Id && f.Type == ReferenceType.Recipe);
				Assert.Equal(10, device.Run("tap TabButton#3").Split("simple_card_item_content").Length - 1);
				device.Run("scroll scrollview");
				screen = device.Run("scroll scrollview");
				Assert.Contains("simple_card_item_content \"Paged recipe 25\"", screen);
				Assert.Equal(25, screen.Split("simple_card_item_content").Length - 1);
				// A favourites card opens the same recipe details screen.
				Assert.Contains("NutritionRecipeDetailsActivity", device.Run("tap content_card_button#1"));
			}
			finally
			{
				device.Stop();
				RemoveRecipes(recipes);
			}
		}

		[Fact]
		public async Task IngredientAndNutrientSearchesOpenTheirScreens()
		{
			// Ingredients and nutrients share the names "Paged item 1" to "Paged item 25", so each
			// tab's search pages through 25 entries of its own kind.
			var ingredients = Enumerable.Range(1, 25).Select(i => new Ingredient { Id = Guid.NewGuid(), Name = "Paged item " + i }).ToList();
			var nutrients = Enumerable.Range(1, 25).Select(i => new Nutrient { Id = Guid.NewGuid(), Name = "Paged item " + i }).ToList();
			backend.Store.Seed.Ingredients.AddRange(ingredients);
			backend.Store.Seed.Nutrients.AddRange(nutrients);
			var (device, account) = await OpenNutritionAsync();
			try
			{
				device.Run("tap TabButton#4");
				// "spin" must match only the seeded Spinach. Pressing enter in the filter runs the
				// search.
				device.Run("type NutritionFilter spin");
				var screen = device.Run("enter NutritionFilter");
				Assert.Contains("simple_item_content \"Spinach\"", screen);
				Assert.Equal(1, screen.Split("simple_item_content").Length - 1);
				screen = device.Run("tap simple_item_button#1");
				Assert.Contains("activity: NutritionIngredientDetailsActivity", screen);
				device.Run("back");

				device.Run("tap TabButton#5");
				device.Run("type NutritionFilter vitamin");
				screen = device.Run("enter NutritionFilter");
				// "vitamin" must match exactly one nutrient, Vitamin C, shown below with 0 kcal/g.
				Assert.Equal(1, screen.Split("simple_item_content").Length - 1);
				screen = device.Run("tap simple_item_button#1");
				Assert.Contains("activity: NutritionElementDetailsActivity", screen);
				Assert.Contains("ElementName \"Vitamin C\"\n  TextView CaloriesPerUnit \"0 kcal/g\"", screen);
				device.Run("back");

				// A search after a scroll load starts over at page 1 on a cleared list, and each scroll loads the next page,
				// the partial last one too.
				foreach (var tab in new[] { "TabButton#4", "TabButton#5" })
				{
					device.Run("tap " + tab);
					device.Run("type NutritionFilter paged item");
					// Each pair is a command and the row count after it. Enter loads page one (10)
					// and scroll adds the next page (20). A second enter clears the list back to
					// 10, and two scrolls then reach 20 and the partial 25.
					foreach (var (command, count) in new[] { ("enter", 10), ("scroll", 20), ("enter", 10), ("scroll", 20), ("scroll", 25) })
					{
						screen = device.Run(command == "enter" ? "enter NutritionFilter" : "scroll NutritionListWrapper");
						Assert.Equal(count, screen.Split("simple_item_content").Length - 1);
					}
					Assert.Contains("simple_item_content \"Paged item 25\"", screen);
				}
			}
			finally
			{
				device.Stop();
				backend.Store.Seed.Ingredients.RemoveAll(ingredients.Contains);
				backend.Store.Seed.Nutrients.RemoveAll(nutrients.Contains);
			}
		}
	}
}
