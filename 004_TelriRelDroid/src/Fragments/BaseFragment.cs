using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Graphics.Drawable;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Activities;
using TelriRel.Droid.Helpers;
using Telrador.Common.Models.Domain;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.Domain.Settings;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Nutrients;
using Telrador.Common.Models.Processes;
using Telrador.Common.Models.Recipes;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Supplements;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Implementation;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using TinyIoC;
using WebClient = System.Net.WebClient;

namespace TelriRel.Droid.Fragments
{
	public class BaseFragment : Android.Support.V4.App.Fragment
	{
		protected static Typeface _heading;
		protected static Typeface _headingSmall;
		/// <summary>
		/// Resolved once in the constructor and shared by every helper below; readonly, so a
		/// fragment keeps the same service instances for its whole life.
		/// </summary>
		protected readonly IExerciseService _exerciseService;
		protected readonly IIngredientService _ingredientService;
		protected readonly ILocalSettingsService _localSettingsService;
		protected readonly IMotivationService _motivationService;
		protected readonly INutrientService _nutrientService;
		protected readonly IRecipeService _recipeService;
		protected readonly ISupplementService _supplementService;
		protected static Typeface _tabs;
		protected readonly IUserService _userService;
		/// <summary>
		/// Loaded from the app's assets while each instance is initialised, before the constructor
		/// body runs; SetHeadingTypeFace uses it for headings and subheadings.
		/// </summary>
		private Typeface _montserratBold = Typeface.CreateFromAsset(Application.Context.Assets, "Fonts/Montserrat-Bold.ttf");

		/// <summary>
		/// Used by SetHeadingTypeFace for the regularText group only.
		/// </summary>
		private Typeface _montserratRegular =
			Typeface.CreateFromAsset(Application.Context.Assets, "Fonts/Montserrat-Regular.ttf");

		/// <summary>
		/// Divisor for each side when a view has no measured size yet: 2 turns a 1200x800 bitmap
		/// into 600x400, a quarter of the pixels.
		/// </summary>
		private readonly int _scaleDownValue = 2;

		/// <summary>
		/// Static, so it is shared by all BaseFragment instances and overwritten by whichever
		/// fragment's OnCreate finishes loading last.
		/// </summary>
		public static ApplicationSettings Settings { get; set; }
		/// <summary>
		/// Prefix built in OnCreate from the bucket URL plus the images path; callers append a file
		/// name and extension directly, with nothing inserted between.
		/// </summary>
		public string S3UrlImages;
		public string S3UrlVideos;
		/// <summary>
		/// Parsed in OnCreate from Settings; the products button opens it through an ActionView
		/// intent.
		/// </summary>
		public Android.Net.Uri ShopifyLink;

		/// <summary>
		/// The container must already hold registrations for all eight interfaces when any fragment
		/// is constructed, since every field is resolved here.
		/// </summary>
		public BaseFragment()
		{
			_recipeService = TinyIoCContainer.Current.Resolve<IRecipeService>();
			_exerciseService = TinyIoCContainer.Current.Resolve<IExerciseService>();
			_motivationService = TinyIoCContainer.Current.Resolve<IMotivationService>();
			_userService = TinyIoCContainer.Current.Resolve<IUserService>();
			_supplementService = TinyIoCContainer.Current.Resolve<ISupplementService>();
			_nutrientService = TinyIoCContainer.Current.Resolve<INutrientService>();
			_ingredientService = TinyIoCContainer.Current.Resolve<IIngredientService>();
			_localSettingsService = TinyIoCContainer.Current.Resolve<ILocalSettingsService>();

			// Seven of the eight services get OnError as their error handler;
			// _localSettingsService gets none.
			_recipeService.SetOnErrorHandler(OnError);
			_exerciseService.SetOnErrorHandler(OnError);
			_motivationService.SetOnErrorHandler(OnError);
			_userService.SetOnErrorHandler(OnError);
			_supplementService.SetOnErrorHandler(OnError);
			_nutrientService.SetOnErrorHandler(OnError);
			_ingredientService.SetOnErrorHandler(OnError);
		}

		/// <summary>
		/// Reports a handled exception to App Center without rethrowing it; every catch block in
		/// this class and OnError go through here.
		/// </summary>
		public static void SendToAppCenterCrashes(Exception e)
		{
			Microsoft.AppCenter.Crashes.Crashes.TrackError(e);
		}

		/// <summary>
		/// Loads the stored user's supplements and builds one selectable button per supplement;
		/// with none, it adds the empty_item layout to daily_product_plan_layout and stops.
		/// </summary>
		public async Task AddDailyProductPlanSectionAsync(LinearLayout parentLayout, LayoutInflater inflater)
		{
			var dailyProductPlanLayout = parentLayout.FindViewById<LinearLayout>(Resource.Id.daily_product_plan_layout);
			var supplements = await _supplementService.GetAllAsync(await _userService.GetStoredUserIdAsync());
			if (supplements == null || supplements.Count == 0)
			{
				View emptySectionView = inflater.Inflate(Resource.Layout.empty_item, dailyProductPlanLayout, false);
				dailyProductPlanLayout.AddView(emptySectionView);
				return;
			}

			// Sorted ascending by OrderIndex, so firstItem, the one selected at start, has the
			// lowest index; LINQ's OrderBy is stable, so ties keep the service's order.
			supplements = supplements.OrderBy(x => x.OrderIndex).ToList();
			var firstItem = supplements.FirstOrDefault();
			var productName = parentLayout.FindViewById<TextView>(Resource.Id.product_name);
			var dailyUsage = parentLayout.FindViewById<TextView>(Resource.Id.daily_usage);
			var usageNotes = parentLayout.FindViewById<TextView>(Resource.Id.usage_notes);
			var productList = parentLayout.FindViewById<LinearLayout>(Resource.Id.product_list);
			// One unit of weight per supplement, so with four supplements the sum is 4.
			productList.WeightSum = supplements.Count;
			// Only the name and daily-usage fields get the bold face; usageNotes keeps the
			// layout's font.
			var subheadings = new List<TextView> { productName, dailyUsage };
			SetHeadingTypeFace(null, subheadings);
			// Both lists are captured by every click handler and keep growing during the loop, so
			// a handler resets whichever buttons have been added by the time it runs, and all of
			// them once the loop has finished.
			var buttonLayoutList = new List<LinearLayout>();
			var supplementButtons = new List<DailyProductPlanButtonDTO>();

			foreach (var item in supplements)
			{
				var supplementDto = new DailyProductPlanButtonDTO();
				var view = inflater.Inflate(Resource.Layout.daily_product_plan_button, productList, false);
				var buttonLayout = view.FindViewById<LinearLayout>(Resource.Id.supplement_button);
				var buttonImage = view.FindViewById<ImageView>(Resource.Id.supplement_icon);
				var defaultResource = 0;
				var activeResource = 0;
				var layoutDefaultResource = Resource.Drawable.Button_Normal;
				var layoutActiveResource = Resource.Drawable.Button_Active;
				// The type abbreviation picks the icon pair; an abbreviation outside these seven
				// leaves both resources at 0.
				switch (item.SupplementType.Abrv)
				{
					case "OIL":
						defaultResource = Resource.Drawable.ic_daily_oil;
						activeResource = Resource.Drawable.ic_daily_oil_active;
						break;
					case "PWDR":
						defaultResource = Resource.Drawable.ic_daily_powder;
						activeResource = Resource.Drawable.ic_daily_powder_active;
						break;
					case "CRYS":
						defaultResource = Resource.Drawable.ic_daily_crystal;
						activeResource = Resource.Drawable.ic_daily_crystals_active;
						break;
					case "LIQ":
						defaultResource = Resource.Drawable.ic_daily_liquid;
						activeResource = Resource.Drawable.ic_daily_liquid_active;
						break;
					case "CAPS":
						defaultResource = Resource.Drawable.ic_daily_capsule;
						activeResource = Resource.Drawable.ic_daily_capsule_active;
						break;
					case "GLOB":
						defaultResource = Resource.Drawable.ic_daily_globule;
						activeResource = Resource.Drawable.ic_daily_globule_active;
						break;
					case "STCH":
						defaultResource = Resource.Drawable.ic_daily_strip;
						activeResource = Resource.Drawable.ic_daily_strip_active;
						break;
				}

				buttonImage.SetImageResource(defaultResource);
				supplementDto.ActiveResource = activeResource;
				supplementDto.DefaultResource = defaultResource;
				supplementDto.ImageView = buttonImage;
				supplementButtons.Add(supplementDto);
				buttonLayoutList.Add(buttonLayout);
				// A tap copies this supplement into the shared detail fields, e.g. QuantityPerDay
				// 2 shows "2X/DAY", marks this button active, then resets every other button's
				// background and icon by reference comparison.
				buttonLayout.Click += delegate
				{
					productName.Text = item.Name;
					dailyUsage.Text = $"{item.QuantityPerDay}X/DAY";
					usageNotes.Text = item.Note;
					buttonImage.SetImageResource(activeResource);
					buttonLayout.SetBackgroundResource(layoutActiveResource);
					foreach (var layout in buttonLayoutList.Where(x => x != buttonLayout))
						layout.SetBackgroundResource(layoutDefaultResource);
					foreach (var dto in supplementButtons.Where(x => x.ImageView != buttonImage))
						dto.ImageView.SetImageResource(dto.DefaultResource);
				};
				// Reference comparison against the first sorted supplement; PerformClick runs the
				// handler at once, before the view is added, so the first product's details are
				// filled in when the section appears.
				if (item == firstItem)
				{
					buttonLayout.PerformClick();
				}

				productList.AddView(view);
			}
		}

		/// <summary>
		/// Builds a content card per exercise; tapping opens ExerciseDetailsActivity with the
		/// exercise Id as a string. Nothing inside is awaited, so it runs to completion
		/// synchronously and returns a finished task.
		/// </summary>
		public async Task AddExerciseItems(LinearLayout parentLayout, LayoutInflater inflater,
			PagingDTO<Exercise> pagedItems = null, bool isFavoritesSection = false, bool fromActivity = false)
		{
			var loadingSpinner = parentLayout.FindViewById<ProgressBar>(Resource.Id.loading_spinner);
			// A null pagedItems leaves items null and leads to the empty layout.
			var items = pagedItems?.ModelList;

			if (items == null || items.Count == 0)
			{
				View emptySectionView = inflater.Inflate(Resource.Layout.empty_item, parentLayout, false);
				var noContentLabel = emptySectionView.FindViewById<TextView>(Resource.Id.no_content_label);
				// Only a favorites section gets the explanatory empty text; other sections show an
				// empty label. The empty view is added whether or not the fragment is attached.
				noContentLabel.Text = isFavoritesSection ? GetText(Resource.String.recently_marked_favorites_empty_text) : "";
				parentLayout.AddView(emptySectionView);
				return;
			}

			foreach (var item in items)
			{
				var view = inflater.Inflate(Resource.Layout.content_card, parentLayout, false);
				// Converted before the closure so each handler keeps its own item's id.
				var id = item.Id.ToString();
				var button = view.FindViewById<LinearLayout>(Resource.Id.content_card_button);
				var contentTitle = view.FindViewById<TextView>(Resource.Id.content_title);
				contentTitle.Text = item.Name;
				button.Click += delegate
				{
					var intent = new Intent(Application.Context, typeof(ExerciseDetailsActivity));
					intent.PutExtra("Id", id);
					StartActivity(intent);
				};
				// After a search the list may hold only the fragment's own spinner.
				if (loadingSpinner != null)
				{
					loadingSpinner.Visibility = ViewStates.Gone;
				}
				// A card built while the fragment is detached and not called from an activity is
				// discarded, not kept for later.
				if (fromActivity || IsAdded) // Validation to work on tabs (ViewPager)
				{
					parentLayout.AddView(view);
				}
			}
		}

		/// <summary>
		/// Loads one page of exercises filtered by name, using default paging when none is given,
		/// and returns the page's PagingInfo, or null when the service returned null.
		/// </summary>
		public async Task<PagingInfo> AddExerciseList(LinearLayout parentLayout, LayoutInflater inflater,
			PagingParamsDTO pagingDto = null)
		{
			if (pagingDto == null)
			{
				pagingDto = new PagingParamsDTO();
			}

			PagingDTO<Exercise> items = await _exerciseService.FilterByNameAsync(pagingDto);
			await AddExerciseItems(parentLayout, inflater, items);
			return items?.PagingInfo;
		}


		/// <summary>
		/// Runs synchronously despite its name; clearing the wrapper first means a repeated call
		/// leaves one section, not two.
		/// </summary>
		public void AddGetTelradorProductsSectionAsync(LinearLayout wrapper, LayoutInflater inflater)
		{
			wrapper.RemoveAllViews();
			View view = inflater.Inflate(Resource.Layout.product_plan_get_telrador, wrapper, false);
			var button = view.FindViewById<Button>(Resource.Id.get_telrador_products_button);
			var title = view.FindViewById<TextView>(Resource.Id.get_telrador_products_title);
			var headings = new List<TextView> { title };
			var subheadings = new List<TextView> { button };
			SetHeadingTypeFace(headings, subheadings);
			button.Click += delegate
			{
				// ShopifyLink stays null until OnCreate has loaded the settings; until then the tap
				// does nothing.
				if (ShopifyLink == null)
					return;
				// ActionView hands the link to whatever installed app handles that URI.
				var intent = new Intent(Intent.ActionView, ShopifyLink);
				StartActivity(intent);
			};
			wrapper.AddView(view);
		}

		/// <summary>
		/// Builds a plain text row per item and reads Name and Id through reflection, so T must
		/// expose public properties with exactly those names.
		/// </summary>
		public void AddItems<T>(LinearLayout parentLayout, LayoutInflater inflater, Type activityType,
			PagingDTO<T> pagedItems = null, List<T> items = null) where T : class, new()
		{
			var loadingSpinner = parentLayout.FindViewById<ProgressBar>(Resource.Id.loading_spinner);
			// pagedItems takes precedence whenever it is non-null, even if its ModelList is empty
			// and items holds data.
			var data = pagedItems != null ? pagedItems.ModelList : items;

			if (data == null || data.Count == 0)
			{
				View emptySectionView = inflater.Inflate(Resource.Layout.empty_item, parentLayout, false);
				var emptySectionIcon = emptySectionView.FindViewById<ImageView>(Resource.Id.empty_section_icon);
				var emptySectionTitle = emptySectionView.FindViewById<TextView>(Resource.Id.empty_section_title);
				var emptySectionText = emptySectionView.FindViewById<TextView>(Resource.Id.no_content_label);

				// The empty state hides icon and title and always shows the favorite-recipes text,
				// whatever T is.
				emptySectionIcon.Visibility = ViewStates.Gone;
				emptySectionTitle.Visibility = ViewStates.Gone;
				emptySectionText.Text = GetText(Resource.String.favorite_recipes_empty_text);

				parentLayout.AddView(emptySectionView);
				return;
			}

			// Compared by reference so the divider is hidden on the final row only.
			var lastItem = data.LastOrDefault();
			foreach (var item in data)
			{
				var view = inflater.Inflate(Resource.Layout.simple_item, parentLayout, false);
				var button = view.FindViewById<LinearLayout>(Resource.Id.simple_item_button);
				var content = view.FindViewById<TextView>(Resource.Id.simple_item_content);
				var verticalLine = view.FindViewById<View>(Resource.Id.vertical_line);
				content.Text = GetProperty(item, "Name").ToString();

				if (item == lastItem)
				{
					verticalLine.Visibility = ViewStates.Gone;
				}

				// Without an activity type the rows are shown but do nothing when tapped.
				if (activityType != null)
				{
					button.Click += delegate
					{
						var intent = new Intent(Application.Context, activityType);
						// The Id is read through reflection at tap time, not when the row is
						// built.
						intent.PutExtra("Id", GetProperty(item, "Id").ToString());
						StartActivity(intent);
					};
				}

				parentLayout.AddView(view);
			}

			// Hidden only after all rows are added; the empty branch returns before this and
			// leaves the spinner as it was.
			if (loadingSpinner != null)
			{
				loadingSpinner.Visibility = ViewStates.Gone;
			}
		}

		/// <summary>
		/// Adds one thumbnail per attachment, in order; each image download is awaited before its
		/// view is added, so the gallery fills one item at a time, while videos get a placeholder
		/// picture.
		/// </summary>
		public async Task AddItemsToGallery(LinearLayout galleryLayout, LayoutInflater inflater,
			List<ProcessAttachment> attachments, int stepNumber)
		{
			foreach (var attachment in attachments)
			{
				var isImage = attachment.MediaFile.Type == MediaType.Image;
				View view = inflater.Inflate(Resource.Layout.video_thumbnail, galleryLayout, false);
				var button = view.FindViewById<LinearLayout>(Resource.Id.content_card_button);
				var mediaThumbnail = view.FindViewById<ImageView>(Resource.Id.video_thumbnail);

				// The URL is prefix plus name plus extension: prefix P, name "a1" and extension
				// ".jpg" give "Pa1.jpg".
				var mediaUrl = isImage ? S3UrlImages + attachment.MediaFile.FileName + attachment.MediaFile.FileExtension : S3UrlVideos + attachment.MediaFile.FileName + attachment.MediaFile.FileExtension;

				Type type;
				if (isImage)
				{
					// Not rounded, EXIF rotation on; the returned success flag is not checked, so
					// a failed download leaves an empty thumbnail that still opens the viewer.
					await SetImageFromUrlAsync(mediaUrl, mediaThumbnail, false);
					type = typeof(ImageViewActivity);
				}
				else
				{
					mediaThumbnail.SetImageResource(Resource.Drawable.video_screen);
					type = typeof(VideoViewActivity);
				}

				// type and mediaUrl are declared inside the loop, so each handler keeps its own
				// attachment's values.
				button.Click += delegate
				{
					var intent = new Intent(Application.Context, type);
					intent.PutExtra("Url", mediaUrl);
					StartActivity(intent);
				};
				galleryLayout.AddView(view);
			}
		}

		/// <summary>
		/// Loads the stored user's favorite recipes and marks the section as favorites so an empty
		/// result shows the explanatory text.
		/// </summary>
		public async Task<PagingInfo> AddMealFavorites(LinearLayout parentLayout, LayoutInflater inflater,
			PagingParamsDTO pagingDto = null, bool noImage = false)
		{
			if (pagingDto == null)
			{
				pagingDto = new PagingParamsDTO();
			}

			PagingDTO<Recipe> items = await _recipeService.GetRecipeFavoritesAsync(await _userService.GetStoredUserIdAsync(), pagingDto);
			await AddMealItems(parentLayout, inflater, items, null, null, true, noImage);
			return items?.PagingInfo;
		}

		/// <summary>
		/// Builds the recipe ideas for the current phase and hour; without a stored phase it adds
		/// nothing, not even an empty view.
		/// </summary>
		public async Task AddMealIdeas(LinearLayout parentLayout, LayoutInflater inflater, int? currentHour = null, bool fromActivity = false)
		{
			var userPhase = await _userService.GetCurrentStoredPhaseAsync();
			if (userPhase?.Phase == null)
			{
				return;
			}

			// Only these three phase codes get time-based supplement cards; every other phase goes
			// straight to the recipe ideas.
			if (userPhase.Phase.Abrv == "DIET" || userPhase.Phase.Abrv == "STAB1" || userPhase.Phase.Abrv == "STAB2")
			{
				// Up to hour 9, the AddTelrador360 card replaces the recipe ideas entirely,
				// because the method returns here.
				if (currentHour <= 9)
				{
					await AddTelrador360(parentLayout, inflater);
					return;
				}
				else if (currentHour <= 15)
				{
					if (currentHour > 9 && userPhase.Phase.Abrv == "DIET")
					{
						await AddTelradorEnergy(parentLayout, inflater);
					}
				}
			}
			// currentHour goes to the service and on into AddMealItems, which puts it into every
			// detail intent.
			var recipes = await _recipeService.GetRecipeIdeasAsync(await _userService.GetStoredUserIdAsync(), currentHour);
			await AddMealItems(parentLayout, inflater, null, recipes, currentHour, false, false, fromActivity);
		}

		/// <summary>
		/// Core builder for recipe cards: pagedItems wins over ideaItems, each card gets a favorite
		/// toggle and a details tap, and header images are gathered and downloaded after the loop.
		/// </summary>
		public async Task AddMealItems(LinearLayout parentLayout, LayoutInflater inflater,
			PagingDTO<Recipe> pagedItems = null, List<Recipe> ideaItems = null, int? currentHour = null,
			bool isFavoritesSection = false, bool noImage = false, bool fromActivity = false)
		{
			var loadingSpinner = parentLayout.FindViewById<ProgressBar>(Resource.Id.loading_spinner);
			var items = pagedItems != null ? pagedItems.ModelList : ideaItems;
			var imageList = new List<ImageViewBindingDTO>();

			if (items == null || items.Count == 0)
			{
				View emptySectionView = inflater.Inflate(Resource.Layout.empty_item, parentLayout, false);
				var noContentLabel = emptySectionView.FindViewById<TextView>(Resource.Id.no_content_label);
				noContentLabel.Text = isFavoritesSection ? GetText(Resource.String.recently_marked_favorites_empty_text) : "";
				// Logs whether the fragment is attached when the result is empty, under a fixed
				// debug tag.
				var alertMessage = $"AddMealItems [IsAdded]: {IsAdded}";
				Android.Util.Log.WriteLine(Android.Util.LogPriority.Debug, "NutritionRecipeFragment", alertMessage);

				// Here the empty view depends on IsAdded alone; fromActivity is not consulted in
				// this branch.
				if (IsAdded)
				{
					parentLayout.AddView(emptySectionView);
				}

				return;
			}

			foreach (var item in items)
			{
				View card;
				if (noImage)
				{
					card = inflater.Inflate(Resource.Layout.simple_card_item_no_image, parentLayout, false);
				}
				else
				{
					card = inflater.Inflate(Resource.Layout.simple_card_item, parentLayout, false);
				}

				var id = item.Id.ToString();
				var detailsButton = card.FindViewById<LinearLayout>(Resource.Id.content_card_button);
				var recipeName = card.FindViewById<TextView>(Resource.Id.simple_card_item_content);
				var headerImage = card.FindViewById<ImageView>(Resource.Id.simple_card_item_bg_image);

				var favoriteButton = card.FindViewById<ImageView>(Resource.Id.simple_card_item_favorite_button);
				// Awaited per card, so building waits for one favorite lookup per recipe before
				// moving on.
				await SetupFavoriteButtonAsync(favoriteButton, item.Id, ReferenceType.Recipe);

				recipeName.Text = item.Name;
				detailsButton.Click += delegate
				{
					var intent = new Intent(Application.Context, typeof(NutritionRecipeDetailsActivity));
					intent.PutExtra("Id", id);
					// A null currentHour becomes an empty string, since Nullable ToString returns
					// "" without a value.
					intent.PutExtra("Hour", currentHour.ToString());
					StartActivity(intent);
				};
				// The spinner is hidden once the first card is built. Images are fetched only
				// after every card has been added. After a search the list may hold only the
				// fragment's own spinner.
				if (loadingSpinner != null)
				{
					loadingSpinner.Visibility = ViewStates.Gone;
				}

				if (fromActivity || IsAdded)
				{
					parentLayout.AddView(card);
				}

				// The file is later applied as the background of headerImage through
				// ApplyImageToViewAsync, not as its image source.
				if (item.FeaturedImage != null && !noImage)
				{
					imageList.Add(new ImageViewBindingDTO { View = headerImage, File = item.FeaturedImage });
				}
			}

			if (!noImage)
			{
				await ApplyImagesAsync(imageList);
			}
		}

		/// <summary>
		/// Loads one page of recipes filtered by name and returns its PagingInfo, or null when the
		/// service returned null.
		/// </summary>
		public async Task<PagingInfo> AddMealList(LinearLayout parentLayout, LayoutInflater inflater,
			PagingParamsDTO pagingDto = null, bool noImage = false)
		{
			if (pagingDto == null)
			{
				pagingDto = new PagingParamsDTO();
			}

			PagingDTO<Recipe> items = await _recipeService.FilterByNameAsync(pagingDto);
			await AddMealItems(parentLayout, inflater, items, null, null, false, noImage);
			return items?.PagingInfo;
		}

		/// <summary>
		/// Loads the stored user's favorite messages and renders them as a favorites section.
		/// </summary>
		public async Task<PagingInfo> AddMotivationFavorites(LinearLayout parentLayout, LayoutInflater inflater,
			PagingParamsDTO pagingDto = null)
		{
			if (pagingDto == null)
			{
				pagingDto = new PagingParamsDTO();
			}

			var items = await _motivationService.GetMotivationFavoritesAsync(await _userService.GetStoredUserIdAsync(), pagingDto);
			await AddMotivationItems(parentLayout, inflater, items, null, true);
			return items?.PagingInfo;
		}

		/// <summary>
		/// Fetches the stored user's motivation ideas and shows them as a non-favorites list;
		/// pagingDto is passed to neither call.
		/// </summary>
		public async Task AddMotivationIdea(LinearLayout parentLayout, LayoutInflater inflater,
			PagingParamsDTO pagingDto = null, bool fromActivity = false)
		{
			var motivations = await _motivationService.GetMotivationIdeasAsync(await _userService.GetStoredUserIdAsync());
			await AddMotivationItems(parentLayout, inflater, null, motivations, false, fromActivity);
		}

		/// <summary>
		/// Builds a quote card per message; a message with a media file gets it as a
		/// semi-transparent card background once all cards exist.
		/// </summary>
		public async Task AddMotivationItems(LinearLayout parentLayout, LayoutInflater inflater,
			PagingDTO<MotivationalMessageDTO> pagedItems = null, List<MotivationalMessageDTO> ideaItems = null,
			bool isFavoritesSection = false, bool fromActivity = false, bool noImage = false)
		{
			var loadingSpinner = parentLayout.FindViewById<ProgressBar>(Resource.Id.loading_spinner);
			var items = pagedItems != null ? pagedItems.ModelList : ideaItems;
			var imageList = new List<ImageViewBindingDTO>();

			// This empty branch hides the spinner itself and adds the empty view whether or not
			// the fragment is attached.
			if (items == null || items.Count == 0)
			{
				// After a search the list may hold only the fragment's own spinner.
				if (loadingSpinner != null)
				{
					loadingSpinner.Visibility = ViewStates.Gone;
				}
				View emptySectionView = inflater.Inflate(Resource.Layout.empty_item, parentLayout, false);
				var noContentLabel = emptySectionView.FindViewById<TextView>(Resource.Id.no_content_label);
				noContentLabel.Text = isFavoritesSection ? GetText(Resource.String.recently_marked_favorites_empty_text) : "";
				parentLayout.AddView(emptySectionView);
				return;
			}

			foreach (var item in items)
			{
				var card = inflater.Inflate(Resource.Layout.quote_card, parentLayout, false);
				var textField = card.FindViewById<TextView>(Resource.Id.content_text);
				var author = card.FindViewById<TextView>(Resource.Id.quote_card_author);
				var source = card.FindViewById<TextView>(Resource.Id.content_source);

				var favoriteButton = card.FindViewById<ImageView>(Resource.Id.quote_card_favorite_button);
				// The favorite is keyed by the inner message's Id, not by the wrapping DTO.
				await SetupFavoriteButtonAsync(favoriteButton, item.MotivationalMessage.Id, ReferenceType.MotivationalMessage);

				var detailsButton = card.FindViewById<RelativeLayout>(Resource.Id.content_card_button);
				detailsButton.Click += delegate
				{
					var intent = new Intent(Application.Context, typeof(MotivationDetailsActivity));
					intent.PutExtra("Id", item.MotivationalMessage.Id.ToString());
					// Only the file name and extension are passed, and none without a media file.
					// The details screen has to add the images base URL itself.
					if (item.MediaFile != null)
						intent.PutExtra("ImageUrl", $"{item.MediaFile.FileName}{item.MediaFile.FileExtension}");
					StartActivity(intent);
				};

				// Trim requires a non-null message text.
				textField.Text = item.MotivationalMessage.Text.Trim();

				// The author line is switched on only when present; otherwise it keeps the
				// layout's visibility.
				if (!string.IsNullOrEmpty(item.MotivationalMessage.Author))
				{
					author.Visibility = ViewStates.Visible;
					author.Text = item.MotivationalMessage.Author;
				}

				// The source text is replaced by a fixed label, and tapping it opens the stored
				// source as a URI.
				if (!string.IsNullOrEmpty(item.MotivationalMessage.Source))
				{
					source.Text = GetText(Resource.String.quote_card_source);
					source.Click += delegate
					{
						var intent = new Intent(Intent.ActionView);
						intent.SetData(Android.Net.Uri.Parse(item.MotivationalMessage.Source));
						StartActivity(intent);
					};
				}

				if (item.MediaFile != null && !noImage)
				{
					var viewBinder = new ImageViewBindingDTO { View = detailsButton, File = item.MediaFile };
					// Alpha 80 of 255 applies to the layout's own background; if the later
					// download succeeds, ApplyImageToViewAsync replaces that background and sets
					// 60, and if it fails the old background stays at 80.
					detailsButton.Background.SetAlpha(80);
					imageList.Add(viewBinder);
				}

				if (IsAdded || fromActivity) // Validation to work on tabs (ViewPager)
				{
					parentLayout.AddView(card);
				}
			}

			if (loadingSpinner != null)
			{
				loadingSpinner.Visibility = ViewStates.Gone;
			}
			if (!noImage)
			{
				await ApplyImagesAsync(imageList, true);
			}
		}

		/// <summary>
		/// Unlike the other list helpers, the default paging sets Page to 1 explicitly.
		/// </summary>
		public async Task<PagingInfo> AddMotivationList(LinearLayout parentLayout, LayoutInflater inflater,
			PagingParamsDTO pagingDto = null, bool noImage = false)
		{
			if (pagingDto == null)
			{
				pagingDto = new PagingParamsDTO
				{
					Page = 1
				};
			}

			PagingDTO<MotivationalMessageDTO> items = await _motivationService.FilterByNameAsync(pagingDto);
			await AddMotivationItems(parentLayout, inflater, items, null, false, false, noImage);
			return items?.PagingInfo;
		}

		/// <summary>
		/// Shows the current phase, day count and progress with the user's avatar; with no current
		/// phase the whole parent layout is hidden. A stored user must exist, since its Id is read
		/// without a check.
		/// </summary>
		public async Task AddProgressSection(LinearLayout parentLayout, LayoutInflater inflater)
		{
			var currentUser = await _userService.GetStoredUserAsync();
			var phase = await _userService.GetCurrentPhaseAsync(currentUser.Id);

			if (phase != null)
			{
				View view = inflater.Inflate(Resource.Layout.home_section_progress, parentLayout, false);
				var userAvatar = view.FindViewById<ImageView>(Resource.Id.content_card_icon);
				var sectionHeader = view.FindViewById<TextView>(Resource.Id.section_header);
				var phaseName = view.FindViewById<TextView>(Resource.Id.phase_name);
				var days = view.FindViewById<TextView>(Resource.Id.days);
				var moreButton = view.FindViewById<TextView>(Resource.Id.more_button);
				var progressBar = view.FindViewById<ProgressBar>(Resource.Id.progress);

				var headings = new List<TextView> { sectionHeader };
				var subheadings = new List<TextView> { phaseName, days, moreButton };

				SetHeadingTypeFace(headings, subheadings);

				// A stored avatar is downloaded with EXIF rotation and rounded; otherwise the
				// default photo is used.
				var avatar = await _userService.GetAvatarAsync();
				if (avatar != null)
				{
					var avatarUrl = S3UrlImages + avatar.FileName + avatar.FileExtension;
					await SetAvatarFromUrlAsync(avatarUrl, userAvatar);
				}
				else
				{
					userAvatar.SetImageResource(Resource.Drawable.default_user_photo);
				}

				userAvatar.Click += delegate
				{
					var intent = new Intent(Application.Context, typeof(ProfileSectionActivity));
					StartActivity(intent);
				};
				moreButton.Click += delegate
				{
					var intent = new Intent(Application.Context, typeof(ProfileSectionActivity));
					intent.PutExtra("Fragment", "Progress");
					StartActivity(intent);
				};

				// Whole days since the start plus one, so the start day counts as day 1: 36 hours
				// after the start gives Days 1 and shows day 2.
				var currentTotalDays = (DateTime.UtcNow - phase.StartDate).Days + 1;
				// LH phases show only the running count; others show it against the duration, e.g.
				// day 5 of a 30-day phase ends in "5/30".
				var daysText = phase.Phase.Abrv == "LH"
					? string.Format("{0} {1}", GetText(Resource.String.day_counter), currentTotalDays.ToString())
					: GetText(Resource.String.day_counter) + " " + currentTotalDays + "/" + phase.Phase.DurationInDays.ToString();

				phaseName.Text = phase.Phase.Name;
				days.Text = daysText;
				// For LH the bar is hidden and its progress never set.
				progressBar.Visibility = phase.Phase.Abrv != "LH" ? ViewStates.Visible : ViewStates.Gone;
				if (phase.Phase.Abrv != "LH")
					progressBar.Progress = GetPhaseProgress(phase);
				parentLayout.AddView(view);
			}
			else
			{
				parentLayout.Visibility = ViewStates.Gone;
			}
		}

		/// <summary>
		/// Looks up one supplement by a fixed id and adds a tappable card for it; if the lookup
		/// returns null nothing is added and the spinner stays.
		/// </summary>
		public async Task AddTelrador360(LinearLayout parentLayout, LayoutInflater inflater)
		{
			var loadingSpinner = parentLayout.FindViewById<ProgressBar>(Resource.Id.loading_spinner);
			var supplement = await _supplementService.FindByIdAsync(Guid.Parse("ca755344-374f-4426-a8a8-8288bac75650"));
			if (supplement != null)
			{
				var view = inflater.Inflate(Resource.Layout.simple_item_icon, parentLayout, false);
				var supplementButton = view.FindViewById<LinearLayout>(Resource.Id.content_card_button);
				var iconImage = view.FindViewById<ImageView>(Resource.Id.simple_card_item_bg_image);
				var content = view.FindViewById<TextView>(Resource.Id.content_title);
				content.Text = supplement.Name;
				if (supplement.FeaturedImage != null)
				{
					var imageUrl = S3UrlImages + supplement.FeaturedImage.FileName + supplement.FeaturedImage.FileExtension;
					await SetImageFromUrlAsync(imageUrl, iconImage);
				}
				supplementButton.Click += delegate
				{
					var intent = new Intent(Application.Context, typeof(SupplementDetailsActivity));
					intent.PutExtra("Id", supplement.Id.ToString());
					StartActivity(intent);
				};
				// Unlike most helpers, the spinner is used without a null check, so the parent
				// must contain one whenever the supplement is found.
				loadingSpinner.Visibility = ViewStates.Gone;
				parentLayout.AddView(view);
			}
		}

		/// <summary>
		/// Same card as the fixed-supplement card above but for another fixed id, with EXIF
		/// rotation off and no spinner handling.
		/// </summary>
		public async Task AddTelradorEnergy(LinearLayout parentLayout, LayoutInflater inflater)
		{
			var supplement = await _supplementService.FindByIdAsync(Guid.Parse("6d158e10-c390-45c1-bc8d-a9e5a46d68ed"));
			if (supplement != null)
			{
				var view = inflater.Inflate(Resource.Layout.simple_item_icon, parentLayout, false);
				var supplementButton = view.FindViewById<LinearLayout>(Resource.Id.content_card_button);
				var iconImage = view.FindViewById<ImageView>(Resource.Id.simple_card_item_bg_image);
				var content = view.FindViewById<TextView>(Resource.Id.content_title);
				content.Text = supplement.Name;
				if (supplement.FeaturedImage != null)
				{
					var imageUrl = S3UrlImages + supplement.FeaturedImage.FileName + supplement.FeaturedImage.FileExtension;
					await SetImageFromUrlAsync(imageUrl, iconImage, false, false);
				}

				supplementButton.Click += delegate
				{
					var intent = new Intent(Application.Context, typeof(SupplementDetailsActivity));
					intent.PutExtra("Id", supplement.Id.ToString());
					StartActivity(intent);
				};
				parentLayout.AddView(view);
			}
		}

		/// <summary>
		/// Runs synchronously despite its name; clears the layout so a repeated call leaves one
		/// section.
		/// </summary>
		public async Task AddStartProgramSectionAsync(LinearLayout layout, LayoutInflater inflater)
		{
			layout.RemoveAllViews();
			View view = inflater.Inflate(Resource.Layout.start_program_section, layout, false);
			var button = view.FindViewById<Button>(Resource.Id.start_program_button);
			var subheadings = new List<TextView> { button };
			SetHeadingTypeFace(null, subheadings);
			button.Click += delegate
			{
				var intent = new Intent(Application.Context, typeof(StartProgramActivity));
				// Starts the program flow through the host activity and finishes that host,
				// removing it from the back stack.
				Activity.StartActivity(intent);
				Activity.Finish();
			};
			layout.AddView(view);
		}

		/// <summary>
		/// Fetches the stored user's workout idea and shows it as a single workout card.
		/// </summary>
		public async Task AddWorkoutIdea(LinearLayout parentLayout, LayoutInflater inflater, Type activityType = null)
		{
			var workout = await _exerciseService.GetWorkoutIdeaAsync(await _userService.GetStoredUserIdAsync(), false);
			await AddWorkoutItem(parentLayout, inflater, workout, activityType);
		}

		/// <summary>
		/// Shows one workout card with date, intensity and duration; a null workout adds no card
		/// and no empty view but still hides the spinner, which must exist.
		/// </summary>
		public async Task AddWorkoutItem(LinearLayout parentLayout, LayoutInflater inflater, UserWorkout item = null,
			Type activityType = null)
		{
			var loadingSpinner = parentLayout.FindViewById<ProgressBar>(Resource.Id.loading_spinner);

			if (item != null)
			{
				var id = item.Id.ToString();
				var view = inflater.Inflate(Resource.Layout.workout_idea_item, parentLayout, false);
				var workoutThumb = view.FindViewById<ImageView>(Resource.Id.simple_card_item_bg_image);
				var workoutDate = view.FindViewById<TextView>(Resource.Id.simple_card_item_content);
				var workoutIntensity = view.FindViewById<TextView>(Resource.Id.workout_intensity);
				var workoutDuration = view.FindViewById<TextView>(Resource.Id.workout_time);
				var detailsButton = view.FindViewById<LinearLayout>(Resource.Id.content_card_button);
				workoutDate.Text = GetText(Resource.String.last_workout) + " " + item.Date.Date.ToShortDateString();
				workoutIntensity.Text = GetText(Resource.String.intensity) + ": " + item.Intensity + "/10";
				// Five minutes per cycle: 4 cycles show "20 min".
				workoutDuration.Text = item.Cycles * 5 + " min";
				// Picks, among exercises that have a featured image, the image with the lowest Id;
				// every WorkoutExercise must have a non-null Exercise.
				var exerciseImage = item.WorkoutExercise
					.Where(x => x.Exercise.FeaturedImage != null)
					.Select(x => x.Exercise.FeaturedImage)
					.OrderBy(x => x.Id)
					.FirstOrDefault();
				detailsButton.Click += delegate
				{
					var intent = new Intent(Application.Context, typeof(WorkoutDetailsActivity));
					intent.PutExtra("Id", id);
					StartActivity(intent);
				};

				if (exerciseImage != null)
				{
					var imageUrl = S3UrlImages + exerciseImage.FileName + exerciseImage.FileExtension;
					await SetImageFromUrlAsync(imageUrl, workoutThumb, false, false);
				}

				parentLayout.AddView(view);
			}
			loadingSpinner.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// Sets the downloaded file as the view's background; with transparent it sets alpha 60 of
		/// 255 on whatever background the view holds after the download attempt.
		/// </summary>
		public async Task ApplyImageToViewAsync(View view, MediaFile file, bool transparent = false)
		{
			var imageUrl = S3UrlImages + file.FileName + file.FileExtension;
			await SetBackgroundImageFromUrlAsync(imageUrl, view);
			if (transparent)
			{
				view.Background.SetAlpha(60);
			}
		}

		/// <summary>
		/// Sets two things: the top icon from rating, and the five stars from the user's stored
		/// feedback or from personalRating.
		/// </summary>
		public async Task CalculateRatingAsync(int rating, View parentLayout, Guid id,
			int? personalRating = null)
		{
			Feedback feedback = null;
			var ratingStar1 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_1);
			var ratingStar2 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_2);
			var ratingStar3 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_3);
			var ratingStar4 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_4);
			var ratingStar5 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_5);
			var ratingIcon = parentLayout.FindViewById<ImageView>(Resource.Id.details_top_rate_button);
			var resource = 0;
			// The ratingIcon reflects the rating passed in. A value outside 1 to 5
			// leaves the resource at 0.
			switch (rating)
			{
				case 1:
					resource = Resource.Drawable.ic_rating_star_active_1;
					break;
				case 2:
					resource = Resource.Drawable.ic_rating_star_active_2;
					break;
				case 3:
					resource = Resource.Drawable.ic_rating_star_active_3;
					break;
				case 4:
					resource = Resource.Drawable.ic_rating_star_active_4;
					break;
				case 5:
					resource = Resource.Drawable.ic_rating_star_active_5;
					break;
			}

			ratingIcon.SetImageResource(resource);
			// Passing personalRating skips the service lookup; without it, the stored feedback for
			// this user and id decides the stars.
			if (personalRating == null)
			{
				feedback = await _userService.CheckIfFeedbackExistsAsync(await _userService.GetStoredUserIdAsync(), id);
			}

			// A found feedback wins; with no feedback and no personalRating the value is null and
			// every star shows its unselected drawable.
			var ratingValue = feedback != null ? (int)feedback.Rating : personalRating;

			// At most one star is highlighted, the one equal to the value: 3 marks star 3 active
			// and leaves stars 1, 2, 4 and 5 unselected, rather than filling stars 1 to 3.
			ratingStar1.SetImageResource(ratingValue == 1
				? Resource.Drawable.ic_rating_star_active_1
				: Resource.Drawable.ic_rating_star_2);
			ratingStar2.SetImageResource(ratingValue == 2
				? Resource.Drawable.ic_rating_star_active_2
				: Resource.Drawable.ic_rating_star_3);
			ratingStar3.SetImageResource(ratingValue == 3
				? Resource.Drawable.ic_rating_star_active_3
				: Resource.Drawable.ic_rating_star_4);
			ratingStar4.SetImageResource(ratingValue == 4
				? Resource.Drawable.ic_rating_star_active_4
				: Resource.Drawable.ic_rating_star_5);
			ratingStar5.SetImageResource(ratingValue == 5
				? Resource.Drawable.ic_rating_star_active_5
				: Resource.Drawable.ic_rating_star_6);
		}
		/// <summary>
		/// Percentage of the phase elapsed, truncated toward zero: 7.5 days into a 30-day phase
		/// gives 25. The result is not clamped, so it is negative before the start and above 100
		/// after the end.
		/// </summary>
		public int GetPhaseProgress(UserPhase phase)
		{
			var totalPhaseDays = (phase.EndDate - phase.StartDate).TotalDays;
			var daysElapsed = (DateTime.UtcNow - phase.StartDate).TotalDays;
			return (int)((daysElapsed / totalPhaseDays) * 100);
		}
		/// <summary>
		/// Uses the TimeSpan's day and hour parts: 2 days 5 hours left reads "2 days, 5 hours left
		/// in phase"; past the end both parts are negative.
		/// </summary>
		public string GetPhaseRemainingDays(UserPhase phase)
		{
			TimeSpan remainingTime = phase.EndDate - DateTime.UtcNow;
			return string.Format("{0} days, {1} hours left in phase",remainingTime.Days, remainingTime.Hours);
		}

		/// <summary>
		/// Reads one frame from the remote URL, sending an empty header dictionary; any exception
		/// inside the task surfaces through the await.
		/// </summary>
		public async Task GenerateVideoThumbnail(ImageView imageView, string url, long timeUs = 30000000L)
		{
			// The frame is extracted on a pool thread and shown on the calling thread, and the
			// default time of 30,000,000 microseconds is 30 seconds into the video.
			var thumbnail = await Task.Run(() =>
			{
				var metaRetriever = new MediaMetadataRetriever();
				metaRetriever.SetDataSource(url, new Dictionary<string, string>());
				var frame = metaRetriever.GetFrameAtTime(timeUs);
				metaRetriever.Release();
				return frame;
			});
			imageView.SetImageBitmap(thumbnail);
		}

		/// <summary>
		/// Looks the property up on the runtime type by exact, case-sensitive name; a missing
		/// property leaves the lookup null and the chained GetValue call throws.
		/// </summary>
		public object GetProperty<T>(T item, string propertyName) where T : class, new()
		{
			return item.GetType().GetProperty(propertyName).GetValue(item, null);
		}

		/// <summary>
		/// Subtracts birth year from the current UTC year and takes one off while the birthday is
		/// still ahead: born on day 20 of month 8 and checked on day 19 of month 8 twenty-four
		/// years later gives 24 - 1 = 23.
		/// </summary>
		public int GetUserAge(DateTime dateOfBirth)
		{
			DateTime today = DateTime.UtcNow;
			int age = DateTime.UtcNow.Year - dateOfBirth.Year;
			if (DateTime.UtcNow.Month < dateOfBirth.Month || (today.Month == dateOfBirth.Month && today.Day < dateOfBirth.Day))
			{
				age--;
			}

			return age;
		}

		/// <summary>
		/// Registers one tap handler per star; star 1 to star 5 map from StronglyDislikes to
		/// StronglyLikes.
		/// </summary>
		public async Task InitRatingClickEventsAsync(ViewGroup parentLayout, Guid id, FeedbackType type)
		{
			const FeedbackRating RATING_1 = FeedbackRating.StronglyDislikes;
			const FeedbackRating RATING_2 = FeedbackRating.Dislikes;
			const FeedbackRating RATING_3 = FeedbackRating.Neutral;
			const FeedbackRating RATING_4 = FeedbackRating.Likes;
			const FeedbackRating RATING_5 = FeedbackRating.StronglyLikes;

			// One Feedback object with one new Id is created here and shared by all five handlers,
			// so every tap overwrites its Rating and resubmits the same object; UserId is read
			// once at setup.
			var ratingFeedback = new Feedback
			{
				ReferenceId = id,
				UserId = await _userService.GetStoredUserIdAsync(),
				Type = type,
				Id = Guid.NewGuid()
			};

			var ratingStar1 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_1);
			var ratingStar2 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_2);
			var ratingStar3 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_3);
			var ratingStar4 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_4);
			var ratingStar5 = parentLayout.FindViewById<ImageView>(Resource.Id.rating_star_5);

			ratingStar1.Click += async delegate
			{
				ratingFeedback.Rating = RATING_1;
				await RateObjectAsync(ratingFeedback, parentLayout);
			};

			ratingStar2.Click += async delegate
			{
				ratingFeedback.Rating = RATING_2;
				await RateObjectAsync(ratingFeedback, parentLayout);
			};

			ratingStar3.Click += async delegate
			{
				ratingFeedback.Rating = RATING_3;
				await RateObjectAsync(ratingFeedback, parentLayout);
			};

			ratingStar4.Click += async delegate
			{
				ratingFeedback.Rating = RATING_4;
				await RateObjectAsync(ratingFeedback, parentLayout);
			};

			ratingStar5.Click += async delegate
			{
				ratingFeedback.Rating = RATING_5;
				await RateObjectAsync(ratingFeedback, parentLayout);
			};
		}

		/// <summary>
		/// Decodes a local file into a rounded drawable; the bounds-only decode fills options but
		/// its result is not used, and a failed decode yields null.
		/// </summary>
		public Drawable LoadAndResizeDrawableFromPath(string path)
		{
			// First decode with inJustDecodeBounds = true to check dimensions
			var options = new BitmapFactory.Options
			{
				InJustDecodeBounds = true
			};
			BitmapFactory.DecodeFile(path, options);

			// A sample size of 1 decodes every pixel at full resolution.
			options.InSampleSize = 1;

			// Decode bitmap with inSampleSize set
			options.InJustDecodeBounds = false;

			try
			{
				Bitmap bitmap = BitmapFactory.DecodeFile(path, options);
				return LoadDrawableFromBitmap(bitmap);
			}
			catch (Exception e)
			{
				SendToAppCenterCrashes(e);
				Console.WriteLine(e);
				return null;
			}
		}

		/// <summary>
		/// Wraps a bitmap in a RoundedBitmapDrawable using the fragment's Resources; a null bitmap
		/// gives null.
		/// </summary>
		public Drawable LoadDrawableFromBitmap(Bitmap bitmap, bool isRounded = true)
		{
			if (bitmap == null)
			{
				return null;
			}

			var roundedBitmapDrawable =
				RoundedBitmapDrawableFactory.Create(Resources, bitmap);
			if (isRounded)
			{
				// The corner radius equals the bitmap's width, e.g. 200 for a 200-pixel-wide
				// bitmap.
				roundedBitmapDrawable.CornerRadius = bitmap.Width;
			}

			return roundedBitmapDrawable;
		}

		/// <summary>
		/// Async void: base.OnCreate runs at once, but the settings load finishes after OnCreate
		/// has returned, so later lifecycle steps may run before the URL prefixes and link are set.
		/// </summary>
		public override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Settings = await _userService.GetStoredApplicationSettingsAsync();
			if (Settings != null)
			{
				// Prefixes are bucket URL plus path, concatenated with nothing in between.
				S3UrlVideos = Settings.S3BucketUrl + Settings.S3UrlVideos;
				S3UrlImages = Settings.S3BucketUrl + Settings.S3UrlImages;
				ShopifyLink = Android.Net.Uri.Parse(Settings.ShopifyLink);
			}
			GC.Collect();
		}

		/// <summary>
		/// Saves the feedback, then redraws: the service's returned rating drives the top icon and
		/// the submitted rating drives the stars, and passing it as personalRating skips the
		/// stored-feedback lookup.
		/// </summary>
		public async Task RateObjectAsync(Feedback feedback, View parentLayout)
		{
			var rating = await _userService.AddFeedbackAsync(feedback, feedback.UserId);
			await CalculateRatingAsync((int)rating, parentLayout, feedback.ReferenceId, (int)feedback.Rating);
		}

		/// <summary>
		/// Returns a filtered copy at the same width and height, or null after reporting a failure.
		/// </summary>
		public Bitmap RedrawBitmap(Bitmap bitmap)
		{
			try
			{
				return Bitmap.CreateScaledBitmap(bitmap, bitmap.Width, bitmap.Height, true);
			}
			catch (Exception e)
			{
				SendToAppCenterCrashes(e);
				Console.WriteLine(e);
				return null;
			}
		}

		/// <summary>
		/// Downloads, decodes and optionally EXIF-rotates an image, then always shows it as a
		/// rounded drawable without scaling. On any exception it reports it, calls the shared
		/// network error handler and leaves the view unchanged; an empty download clears the image.
		/// </summary>
		public async Task SetAvatarFromUrlAsync(string url, ImageView view, bool rotate = true)
		{
			Bitmap imageBitmap = null;

			// The using block disposes the client on every path, including the early return from
			// the catch.
			using (var webClient = new WebClient())
			{
				try
				{
					var imageBytes = await webClient.DownloadDataTaskAsync(url);
					if (imageBytes != null && imageBytes.Length > 0)
					{
						imageBitmap = await BitmapFactory.DecodeByteArrayAsync(imageBytes, 0, imageBytes.Length);
						if (rotate)
							imageBitmap = CheckAndRotateBitmap(imageBytes, imageBitmap);
					}
				}
				catch (Exception e)
				{
					SendToAppCenterCrashes(e);
					RestServiceExtensions.InvokeStaticNetworkErrorHandler(e);
					return;
				}
			}

			var imageDrawable = LoadDrawableFromBitmap(imageBitmap);
			view.SetImageDrawable(imageDrawable);
		}

		/// <summary>
		/// Downloads an image and scales it to the view's measured size, or halves each side when
		/// the size is unknown; no EXIF rotation is applied. A given callback receives the drawable
		/// instead of the view's background being set.
		/// </summary>
		public async Task SetBackgroundImageFromUrlAsync(string url, View view, Action<BitmapDrawable> setBackground = null)
		{
			Bitmap imageBitmap = null;

			using (var webClient = new WebClient())
			{
				try
				{
					var imageBytes = await webClient.DownloadDataTaskAsync(url);
					if (imageBytes != null && imageBytes.Length > 0)
					{
						imageBitmap = await BitmapFactory.DecodeByteArrayAsync(imageBytes, 0, imageBytes.Length);
						imageBitmap = view != null && view.Height > 0 && view.Width > 0
							? Bitmap.CreateScaledBitmap(imageBitmap, view.Width, view.Height, true)
							: Bitmap.CreateScaledBitmap(imageBitmap, imageBitmap.Width / _scaleDownValue, imageBitmap.Height / _scaleDownValue, true);
					}
				}
				catch (Exception e)
				{
					SendToAppCenterCrashes(e);
					RestServiceExtensions.InvokeStaticNetworkErrorHandler(e);
					return;
				}
			}

			// Reached only when no exception occurred; an empty download leaves imageBitmap null
			// here.
			var bitmapDrawable = new BitmapDrawable(Resources, imageBitmap);
			if (setBackground != null)
			{
				setBackground(bitmapDrawable);
			}
			else if (view != null)
			{
				view.Background = bitmapDrawable;
			}
		}

		public void SetHeadingTypeFace(List<TextView> headings = null, List<TextView> subheadings = null, List<TextView> regularText = null,
			List<TextView> headingLabels = null, List<TextView> labelWeightHeadings = null, List<TextView> labelRegulars = null,
			List<TextView> headerCheckList = null, List<TextView> checkList = null)
		{
			// The named lists are headings, null-checked bold lists and regular text under the
			// callers' names.
			headings = headings ?? headingLabels ?? labelWeightHeadings;
			// Only the first non-null list of each chain is used: passing both subheadings and
			// checkList styles only subheadings.
			subheadings = subheadings ?? headerCheckList ?? checkList;
			regularText = regularText ?? labelRegulars;
			// Entries in headings must be non-null; the subheading and regular groups skip null
			// entries.
			if (headings != null)
			{
				headings.ForEach(heading => heading.SetTypeface(_montserratBold, TypefaceStyle.Normal));
			}

			if (subheadings != null)
			{
				subheadings.ForEach(subheading =>
				{
					if (subheading != null)
					{
						subheading.SetTypeface(_montserratBold, TypefaceStyle.Normal);
					}
				});
			}

			if (regularText != null)
			{
				regularText.ForEach(regular =>
				{
					if (regular != null)
					{
						regular.SetTypeface(_montserratRegular, TypefaceStyle.Normal);
					}
				});
			}
		}

		/// <summary>
		/// Returns true once the view has been set and false on any exception, leaving the view
		/// unchanged. An empty download still returns true with a null bitmap; round shows a
		/// rounded drawable instead of the plain bitmap.
		/// </summary>
		public async Task<bool> SetImageFromUrlAsync(string url, ImageView view, bool round = false, bool rotate = true, bool compressImage = false)
		{
			Bitmap imageBitmap = null;
			using (var webClient = new WebClient())
			{
				try
				{
					var imageBytes = await webClient.DownloadDataTaskAsync(url);
					if (imageBytes != null && imageBytes.Length > 0)
					{
						imageBitmap = await BitmapFactory.DecodeByteArrayAsync(imageBytes, 0, imageBytes.Length);
						if (rotate)
							imageBitmap = CheckAndRotateBitmap(imageBytes, imageBitmap);
						// Scaling runs after rotation, so a rotated image is stretched to the
						// view's width and height as they stand. When the view has no size yet or compressImage is set,
						// each side of the decoded bitmap is divided by _scaleDownValue, so
						// 1000x600 becomes 500x300.
						imageBitmap = view != null && view.Height > 0 && view.Width > 0 && !compressImage
							? Bitmap.CreateScaledBitmap(imageBitmap, view.Width, view.Height, true)
							: Bitmap.CreateScaledBitmap(imageBitmap, imageBitmap.Width / _scaleDownValue, imageBitmap.Height / _scaleDownValue, true);
					}
				}
				catch (System.Net.WebException we)
				{
					// Web errors are reported only; the shared network error handler is called for
					// other exceptions alone.
					SendToAppCenterCrashes(we);
					return false;
				}
				catch (Exception e)
				{
					SendToAppCenterCrashes(e);
					RestServiceExtensions.InvokeStaticNetworkErrorHandler(e);
					return false;
				}
			}

			if (round)
			{
				var imageDrawable = LoadDrawableFromBitmap(imageBitmap);
				view.SetImageDrawable(imageDrawable);
			}
			else
			{
				view.SetImageBitmap(imageBitmap);
			}
			return true;
		}

		/// <summary>
		/// Shows the gold star when the item is not a favorite and the active star when it is, then
		/// toggles through the service on each tap using a captured flag.
		/// </summary>
		public async Task SetupFavoriteButtonAsync(ImageView button, Guid id, ReferenceType type)
		{
			var userId = await _userService.GetStoredUserIdAsync();
			var isFavorite = await _userService.CheckIfFavoriteAsync(userId, id);
			// Both messages are resolved once at setup and reused by every tap.
			var addedToastMessage = GetText(Resource.String.favorite_added_toast_message);
			var removedToastMessage = GetText(Resource.String.favorite_removed_toast_message);
			button.SetImageResource(!isFavorite
				? Resource.Drawable.ic_star_gold
				: Resource.Drawable.ic_star_active);
			button.Click += async delegate
			{
				// Disabling taps during the service call keeps a second tap from starting another
				// call before the flag flips.
				button.Clickable = false;

				if (isFavorite)
				{
					await _userService.RemoveFromFavoritesAsync(userId, id);
				}
				else
				{
					await _userService.AddToFavoritesAsync(userId, id, type);
				}

				// Flipped only after the service call completes, so the toast and icon show the
				// new state.
				isFavorite = !isFavorite;
				Toast.MakeText(Application.Context, isFavorite ? addedToastMessage : removedToastMessage, ToastLength.Long).Show();
				button.Clickable = true;
				button.SetImageResource(!isFavorite
					? Resource.Drawable.ic_star_gold
					: Resource.Drawable.ic_star_active);
			};
		}

		/// <summary>
		/// Invisible, unlike Gone, keeps the message's space reserved, so valid and invalid input
		/// give the same layout height.
		/// </summary>
		public void SetInputInvalidMessageVisibility(View view, View messageView, bool valid)
		{
			if (!valid)
			{
				messageView.Visibility = ViewStates.Visible;
				return;
			}

			messageView.Visibility = ViewStates.Invisible;
		}

		protected void OnAttachToContext(Context context)
		{
		}

		/// <summary>
		/// Applies the images one after another; each download catches its own errors, so one
		/// failure does not stop the rest.
		/// </summary>
		private async Task ApplyImagesAsync(List<ImageViewBindingDTO> list, bool transparent = false)
		{
			foreach (var item in list)
			{
				await ApplyImageToViewAsync(item.View, item.File, transparent);
			}
		}

		/// <summary>
		/// Reads the EXIF orientation from the original bytes and returns a new transformed bitmap
		/// for values above Normal, otherwise the same instance; on an error it reports it and
		/// returns the input bitmap.
		/// </summary>
		private Bitmap CheckAndRotateBitmap(byte[] imageBytes, Bitmap currentBitmap)
		{
			Bitmap rotatedBitmap = null;
			Matrix matrix = new Matrix();
			try
			{
				using var imageStream = new System.IO.MemoryStream(imageBytes);
				using var exif = new ExifInterface(imageStream);
				// A missing orientation tag defaults to Normal, which leaves the bitmap untouched.
				var orientation = exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Normal);
				// EXIF orientations above Normal turn by 180 (3, 4), 90 (5, 6) or 270 degrees
				// (7, 8), and 2, 4, 5 and 7 are also mirrored.
				if (orientation > (int)Android.Media.Orientation.Normal)
				{
					// Orientation 6 rotates 90 degrees without mirroring; 7 rotates 270 and is
					// then mirrored horizontally by the PostScale below.
					matrix.PreRotate(orientation >= 7 ? 270 : orientation >= 5 ? 90 : orientation >= 3 ? 180 : 0);
					if (orientation == 2 || orientation == 4 || orientation == 5 || orientation == 7)
						matrix.PostScale(-1, 1);
					// The new bitmap is returned alongside the original, which is not recycled
					// here.
					rotatedBitmap = Bitmap.CreateBitmap(currentBitmap, 0, 0, currentBitmap.Width, currentBitmap.Height, matrix, false);
					matrix.Dispose();
					matrix = null;
				}
			}
			catch (Exception e)
			{
				SendToAppCenterCrashes(e);
				Console.WriteLine("---ERROR---");
				Console.WriteLine(e.Message);
			}
			return rotatedBitmap ?? currentBitmap;
		}

		/// <summary>
		/// When no active connection is connected, opens CheckConnectionActivity, finishes the host
		/// activity and returns false; Context must be available, so the fragment must be attached.
		/// </summary>
		private bool CheckConnection()
		{
			var connectivityManager = (ConnectivityManager)Context.GetSystemService(Context.ConnectivityService);
			var activeConnection = connectivityManager.ActiveNetworkInfo;
			var isOnline = activeConnection != null && activeConnection.IsConnected;
			if (!isOnline)
			{
				var intent = new Intent(Application.Context, typeof(CheckConnectionActivity));
				StartActivity(intent);
				Activity.Finish();
			}
			return isOnline;
		}

		/// <summary>
		/// Registered with the services in the constructor; a failed request is only reported to
		/// crash tracking, with nothing shown to the user.
		/// </summary>
		private void OnError(CustomHttpRequestException e)
		{
			SendToAppCenterCrashes(e);
		}
	}
}
