/*
 * Connects the app's account features to the server and to the on-device database for the single
 * signed-in user. Calls that go to the server pass an endpoint name to the base class's post or
 * request helpers, and several of them copy the server's answer into local tables. Related data
 * such as phases, reasons, allergies, answers, weights, filters and the avatar is kept in separate
 * local tables, and the readers join it back onto the objects by id. The stored user's id, read
 * from the first user row, is used for most server calls and is Guid.Empty when no user is stored.
 * Most local writes replace a whole table: they delete everything first, then add the new rows.
 */
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Telrador.Common.Data.Context;
using Telrador.Common.Data.Generic;
using Telrador.Common.Data.Helpers;
using Telrador.Common.Models.Domain.Exercises;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.Domain.QuestionsAndReasons;
using Telrador.Common.Models.Domain.Recipes;
using Telrador.Common.Models.Domain.Settings;
using Telrador.Common.Models.Domain.Shared;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using Telrador.Core.QuestionsAndReasons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Implementation
{
	/// <summary>
	/// Uses the base class's server helpers for account endpoints, and one local table for each
	/// entity the user record refers to.
	/// </summary>
	public class UserService : RestService<User>, IUserService
	{
		private IApplicationDatabase<Allergen> _allergenRepo;
		private IApplicationDatabase<Avatar> _avatarRepo;
		private IApplicationDatabase<DietPhase> _dietPhaseRepo;
		private IApplicationDatabase<Filter> _filtersRepo;
		private IApplicationDatabase<UserProfile> _profileRepo;
		private IApplicationDatabase<UserQuestionAnswer> _questionAnswersRepo;
		private IApplicationDatabase<ApplicationSettings> _settingsRepo;
		private IApplicationDatabase<TelradorReason> _telradorReasonsRepo;
		private IApplicationDatabase<UserAllergy> _userAllergiesRepo;
		private IApplicationDatabase<UserPhase> _userPhaseRepo;
		private IApplicationDatabase<UserReason> _userReasonsRepo;
		private IApplicationDatabase<UserWeight> _userWeightRepo;
		private IApplicationDatabase<UserWorkout> _userWorkoutRepo;

		/// <summary>
		/// Each table handle comes from the same context, so every method here works on one local
		/// database.
		/// </summary>
		public UserService(ApplicationDbContext dbContext) : base(dbContext)
		{
			_allergenRepo = dbContext.GetDb<Allergen>();
			// _userRepo is inherited from the base class and is assigned here along with the other
			// tables.
			_userRepo = dbContext.GetDb<User>();
			_userPhaseRepo = dbContext.GetDb<UserPhase>();
			_profileRepo = dbContext.GetDb<UserProfile>();
			_dietPhaseRepo = dbContext.GetDb<DietPhase>();
			_userWorkoutRepo = dbContext.GetDb<UserWorkout>();
			_avatarRepo = dbContext.GetDb<Avatar>();
			_filtersRepo = dbContext.GetDb<Filter>();
			_userWeightRepo = dbContext.GetDb<UserWeight>();
			_settingsRepo = dbContext.GetDb<ApplicationSettings>();
			_userReasonsRepo = dbContext.GetDb<UserReason>();
			_questionAnswersRepo = dbContext.GetDb<UserQuestionAnswer>();
			_telradorReasonsRepo = dbContext.GetDb<TelradorReason>();
			_userAllergiesRepo = dbContext.GetDb<UserAllergy>();
		}

		/// <summary>
		/// The service name that the base class reads for this service's requests.
		/// </summary>
		protected override string ServiceEndpoint => "accounts";

		public async Task<AverageRating> AddFeedbackAsync(Feedback feedback, ShortGuid userId)
		{
			// The server answers with the item's updated average rating, and only that part of the
			// reply is returned.
			var averageRatingDto = await CustomPostAsync<AverageRatingBindingDTO, Feedback, ShortGuid>(feedback, userId, "addFeedback");
			return averageRatingDto.AverageRating;
		}

		public async Task AddToFavoritesAsync(ShortGuid userId, ShortGuid itemId, ReferenceType type)
		{
			// The favorite's id is made on the client with a new Guid before the record is posted.
			var model = new UserFavorite { Id = Guid.NewGuid(), ReferenceId = itemId, UserId = userId, Type = type };
			await CustomPostAsync<UserFavorite>(model, userId, "addFavorite");
		}

		public async Task<bool> AddUserIntakeHistoryAsync(ShortGuid userId, UserIntakeBindingDTO intakeHistory)
		{
			var resultList = await CustomPostAsync<UserIntakeBindingDTO, UserIntakeBindingDTO, ShortGuid>(intakeHistory, userId, "addIntakeHistory");
			// Success means the server sent back a reply body; what it contains is not checked.
			return resultList != null;
		}

		public async Task<bool> ArchiveUserAsync()
		{
			// When no user is stored this is Guid.Empty, and that id is still sent.
			var id = await GetStoredUserIdAsync();
			var response = await RequestCustomEndpoint<ShortGuid>(id, "deactivate");
			return response != null;
		}

		public async Task<bool> ChangeApplicationLanguageAsync(string locale, string email = null)
		{
			var result = false;
			// The language is changed only when a user is stored. Without one, nothing is posted
			// and the method returns false.
			var existingUser = await _userRepo.GetFirstAsync();
			if (existingUser != null)
			{
				// The full user with its joined data is loaded so that the local update writes the
				// whole record back with the new locale. The server is told first, and the local
				// result decides the return value.
				var storedUser = await GetStoredUserAsync();
				storedUser.Locale = locale;
				await CustomPostAsync<string, string>(storedUser.Locale, GuidToShortGuidConverter.ToShortGuid(storedUser.Id), "storeUserLocale");
				result = await _userRepo.UpdateAsync(storedUser);
			}

			return result;
		}

		public async Task<bool> ChangePasswordAsync(ChangePasswordBindingDTO dto)
		{
			// Sent without authentication and keyed by email, so it can be called before sign-in.
			var result = await CustomPostAsync<ChangePasswordBindingDTO, ChangePasswordBindingDTO, string>(dto, dto.Email, "changepassword", withAuth: false);
			return result != null;
		}

		public async Task<UserPhase> ChangePhaseDayAsync(int day)
		{
			// The server receives one less than the caller's day; for example, day 3 is posted as
			// 2.
			day--;
			var id = await GetStoredUserIdAsync();
			var newPhase = await CustomPostAsync<UserPhase, int, ShortGuid>(day, id, "changePhaseDay");
			if (newPhase != null)
			{
				// A returned phase becomes the active stored phase, and all earlier stored phases
				// are marked inactive.
				await StoreCurrentPhaseAsync(newPhase.Phase, newPhase);
			}

			return newPhase;
		}

		public async Task<UserPhase> ChangeUserPhaseAsync(Guid id, DietPhase phase)
		{
			// Only posts the change. Unlike ChangePhaseDayAsync, the result is not stored locally.
			return await CustomPostAsync<UserPhase, DietPhase, ShortGuid>(phase, id.ToShortGuid(), "changephase");
		}

		public async Task<bool> CheckIfFavoriteAsync(ShortGuid userId, ShortGuid itemId)
		{
			// The server returns a favorite record when the item is a favorite, so a non-null
			// reply means true.
			var result = await CustomPostAsync<UserFavorite, string, ShortGuid>(itemId.ToString(), userId, "checkFavorite");
			return result != null;
		}

		public async Task<Feedback> CheckIfFeedbackExistsAsync(ShortGuid userId, ShortGuid itemId)
		{
			return await CustomPostAsync<Feedback, string, ShortGuid>(itemId.ToString(), userId, "checkFeedback");
		}

		public async Task<bool> CheckIfPrepPhaseAsync()
		{
			// Relies on GetStoredUserAsync having joined each user phase to its diet phase. A
			// missing active phase or diet phase gives false.
			return (await GetStoredUserAsync()).UserPhase.FirstOrDefault(x => x.IsActive)?.Phase?.Abrv == "PREP";
		}

		/// <summary>
		/// Asks for a weigh-in only during the "DIET" phase. It asks when no weight is stored at
		/// all, or when it is day 7 or 14 of the phase and nothing has been recorded for today's
		/// UTC date.
		/// </summary>
		public async Task<bool> CheckIfWeightUpdateNecessaryAsync()
		{
			var phase = await GetCurrentStoredPhaseAsync();

			if (phase?.Phase != null && phase.Phase.Abrv == "DIET")
			{
				var currentDate = DateTime.UtcNow;
				// Whole days since the phase start, counted in UTC. For example, a start 7 days
				// and 5 hours ago gives 7; a start 6 days and 23 hours ago gives 6.
				var dayInPhase = (currentDate - phase.StartDate).Days;

				var weightHistory = await GetUserWeightHistoryAsync();

				if (weightHistory == null || !weightHistory.Any())
				{
					return true;
				}

				// With a history present, day 7 and no entry today gives true. Day 7 with an entry
				// today gives false, and day 8 always gives false.
				return (!weightHistory.Any(x => x.DateMeasured.Date == currentDate.Date) && (dayInPhase == 7 ||
					   dayInPhase == 14));
			}

			return false;
		}

		public async Task<bool> CheckProgramStartedAsync()
		{
			// Reads the flag from the single stored profile row.
			var userProfile = await _profileRepo.GetFirstAsync();

			return userProfile.ProgramStarted;
		}

		public async Task<bool> CheckUserByEmailAsync(string email)
		{
			// The raw response is used instead of a deserialized body, so only the HTTP status
			// decides the result. The call is made without authentication.
			var result = await RequestCustomEndpointWithoutDeserializeAsync<string>(email, "exists", withAuth: false);
			return result != null && result.IsSuccessStatusCode;
		}

		public async Task<bool> CheckUserPhaseAsync()
		{
			var phase = (await GetStoredUserAsync())?.UserPhase?.FirstOrDefault(x => x.IsActive);
			// True only when an active phase exists and its end date has not passed in UTC.
			return phase != null && phase.EndDate >= DateTime.UtcNow;
		}

		/// <summary>
		/// When an email is given, the server must first confirm that it exists. Then the local
		/// profile must have height, weight, target weight, gender and a real birth date, where
		/// DateTime.MinValue counts as no date.
		/// </summary>
		public async Task<bool> CheckUserProfileFields(string email = null)
		{
			var result = true;
			if (!string.IsNullOrEmpty(email))
			{
				result = await CheckUserByEmailAsync(email);
			}

			if (result)
			{
				var profile = await _profileRepo.GetFirstAsync();
				result = profile != null && profile.Height != null && profile.Weight != null && profile.TargetWeight != null && profile.DateOfBirth != null && profile.DateOfBirth != DateTime.MinValue && profile.Gender != null;
			}

			return result;
		}

		public async Task<bool> CheckUserQuestionAnswersAsync()
		{
			var list = await _questionAnswersRepo.GetAllAsync();
			// The null-conditional makes a null list compare as false instead of throwing.
			return list?.Count > 0;
		}

		public async Task<bool> CheckUserReasonsAsync()
		{
			var reasonsList = await _userReasonsRepo.GetAllAsync();
			return reasonsList?.Count > 0;
		}

		/// <summary>
		/// Clears every local table the service uses, then calls the base class's
		/// DestroyBearerTokenAsync. Each delete overwrites result, so the returned value is the
		/// outcome of the last delete that ran.
		/// </summary>
		public async Task<bool> DestroyLocalDataAsync()
		{
			var result = false;
			result = await _userAllergiesRepo.DeleteAllAsync(null);
			result = await _allergenRepo.DeleteAllAsync(null);
			result = await _avatarRepo.DeleteAllAsync(null);
			result = await _dietPhaseRepo.DeleteAllAsync(null);
			result = await _filtersRepo.DeleteAllAsync(null);

			result = await _profileRepo.DeleteAllAsync(null);
			result = await _userPhaseRepo.DeleteAllAsync(null);
			result = await _userWeightRepo.DeleteAllAsync(null);
			result = await _userWorkoutRepo.DeleteAllAsync(null);
			result = await _userReasonsRepo.DeleteAllAsync(null);
			result = await _userRepo.DeleteAllAsync(null);
			result = await _telradorReasonsRepo.DeleteAllAsync(null);
			result = await _questionAnswersRepo.DeleteAllAsync(null);

			// After the bulk clear, the answers table is read again, and any rows still found are
			// deleted by passing them in explicitly.
			var questionAnswerList = await _questionAnswersRepo.GetAllAsync();
			if (questionAnswerList.Any()) result = await _questionAnswersRepo.DeleteAllAsync(questionAnswerList);

			await DestroyBearerTokenAsync();
			return result;
		}

		public async Task<List<Allergen>> GetAllAllergensAsync()
		{
			return await _allergenRepo.GetAllAsync();
		}

		public async Task<List<DietPhase>> GetAllDietPhasesAsync()
		{
			// The server is asked only when the local read returns null. An empty list is returned
			// as it is.
			var list = await _dietPhaseRepo.GetAllAsync();
			if (list == null)
			{
				list = await StoreAllDietPhasesAsync();
			}

			return list;
		}

		public async Task<List<Question>> GetAllQuestionsAsync()
		{
			// Questions are always fetched from the server, with Guid.Empty as the id and without
			// authentication.
			return await RequestCustomEndpoint<List<Question>>(Guid.Empty, "getQuestions", withAuth: false);
		}

		public async Task<Avatar> GetAvatarAsync()
		{
			var list = await _avatarRepo.GetAllAsync();
			return list != null && list.Count > 0 ? list.FirstOrDefault() : null;
		}

		/// <summary>
		/// A phase from the server replaces the active stored phase through StoreCurrentPhaseAsync.
		/// When the server returns nothing, local data is left unchanged.
		/// </summary>
		public async Task<UserPhase> GetCurrentPhaseAsync(Guid id)
		{
			var phase = await RequestCustomEndpoint<UserPhase>(id, "curphase");

			if (phase == null)
			{
				return null;
			}

			await StoreCurrentPhaseAsync(phase.Phase, phase);

			return phase;
		}

		/// <summary>
		/// User phases and diet phases are stored in separate tables, so the active user phase gets
		/// its Phase joined back in by PhaseId. The join is null when that diet phase is not
		/// stored.
		/// </summary>
		public async Task<UserPhase> GetCurrentStoredPhaseAsync()
		{
			var userPhaseList = await _userPhaseRepo.GetAllAsync();
			var dietPhaseList = await _dietPhaseRepo.GetAllAsync();

			var phase = userPhaseList?.FirstOrDefault(x => x.IsActive);

			if (phase == null)
			{
				return null;
			}

			phase.Phase = dietPhaseList?.FirstOrDefault(x => x.Id == phase.PhaseId);

			return phase;
		}

		public async Task<float> GetDailyCalorieIntakeAsync(ShortGuid userId)
		{
			// Stays 0 when the server returns no phase. A returned phase is also stored as the
			// active one.
			float? dailyCalorieIntake = 0;

			var result = await RequestCustomEndpoint<UserPhase>(userId, "getDCI");
			if (result != null)
			{
				await StoreCurrentPhaseAsync(result.Phase, result);
				dailyCalorieIntake = result.DailyCalorieIntake;
			}

			return dailyCalorieIntake.Value;
		}

		public async Task<List<Filter>> GetExerciseFiltersAsync()
		{
			// Exercise, motivation and recipe filters share one table and are told apart by their
			// boolean flags.
			var filterList = await _filtersRepo.GetAllAsync();

			return filterList.Where(x => x.IsExercise).ToList();
		}

		public async Task<List<Filter>> GetMotivationFiltersAsync()
		{
			var filterList = await _filtersRepo.GetAllAsync();

			return filterList.Where(x => x.IsMotivation).ToList();
		}

		public async Task<DietPhase> GetNextPhaseAsync()
		{
			var userId = await GetStoredUserIdAsync();
			return await RequestCustomEndpoint<DietPhase>(userId, "nextphase");
		}

		public async Task<string> GetPasswordResetCodeAsync(string email)
		{
			return await RequestCustomEndpoint<string, string>(email, "resetPassword", withAuth: false);
		}

		public async Task<List<UserPhasePhoto>> GetPhasePhotosAsync()
		{
			var userId = await GetStoredUserIdAsync();
			// The stored Guid is converted to a ShortGuid for this endpoint.
			return await RequestCustomEndpoint<List<UserPhasePhoto>>(userId.ToShortGuid(), "userPhasePhotos");
		}

		public async Task<List<Filter>> GetRecipeFiltersAsync()
		{
			var filterList = await _filtersRepo.GetAllAsync();
			return filterList.Where(x => x.IsRecipe).ToList();
		}

		public async Task<List<TelradorReason>> GetTelradorReasonsAsync()
		{
			return await _telradorReasonsRepo.GetAllAsync();
		}

		public async Task<ApplicationSettings> GetStoredApplicationSettingsAsync()
		{
			return await _settingsRepo.GetFirstAsync();
		}

		public async Task<List<UserQuestionAnswer>> GetStoredQuestionAnswersAsync()
		{
			// The stored answers are joined with the question list fetched from the server. When
			// that fetch returns null, every Question stays null.
			var userQuestions = await _questionAnswersRepo.GetAllAsync();

			var questions = await GetAllQuestionsAsync();

			foreach (var item in userQuestions)
			{
				item.Question = questions?.FirstOrDefault(x => x.Id == item.QuestionId);
			}

			return userQuestions;
		}

		/// <summary>
		/// Rebuilds the full user from its separate local tables: the first user row, then its
		/// allergies, profile with avatar, phases, weights, reasons and answers. Each child is then
		/// linked to its lookup row by id. A child whose lookup row is not stored keeps a null
		/// reference, and no stored user gives null.
		/// </summary>
		public async Task<User> GetStoredUserAsync()
		{
			var user = await _userRepo?.GetFirstAsync();

			var dietPhaseList = await _dietPhaseRepo?.GetAllAsync();

			var telradorReasonList = await _telradorReasonsRepo?.GetAllAsync();

			var allergenList = await _allergenRepo?.GetAllAsync();

			if (user != null)
			{
				user.UserAllergies = await _userAllergiesRepo.GetAllAsync();
				user.UserProfile = await _profileRepo.GetFirstAsync();

				if (user.UserProfile != null)
				{
					user.UserProfile.Avatar = await _avatarRepo.GetFirstAsync();
				}

				user.UserPhase = await _userPhaseRepo.GetAllAsync();
				user.UserWeightHistory = await _userWeightRepo.GetAllAsync();
				user.UserReasons = await _userReasonsRepo.GetAllAsync();
				user.UserQuestionAnswers = await _questionAnswersRepo.GetAllAsync();

				//Have to "manually set" because the collection objects are saved locally
				foreach (var item in user.UserReasons)
				{
					item.Reason = telradorReasonList.FirstOrDefault(x => x.Id == item.ReasonId);
				}

				foreach (var item in user.UserPhase)
				{
					item.Phase = dietPhaseList.FirstOrDefault(x => x.Id == item.PhaseId);
				}

				foreach (var item in user.UserAllergies)
				{
					item.Allergen = allergenList.FirstOrDefault(x => x.Id == item.AllergenId);
				}
			}

			return user;
		}

		public async Task<string> GetStoredUserEmailAsync()
		{
			var user = await _userRepo.GetFirstAsync();
			return user?.Email;
		}

		public async Task<Guid> GetStoredUserIdAsync()
		{
			var user = await _userRepo.GetFirstAsync();

			// Guid.Empty stands for "no stored user", and most server calls in this class pass it
			// on as it is.
			return user?.Id ?? Guid.Empty;
		}

		public async Task<List<UserAllergy>> GetUserAllergiesAsync()
		{
			// Each allergy gets its Allergen attached from the stored allergen list, or null when
			// no entry matches.
			var allergens = await _allergenRepo.GetAllAsync();
			var list = await _userAllergiesRepo.GetAllAsync();

			foreach (var item in list)
			{
				item.Allergen = allergens.FirstOrDefault(x => x.Id == item.AllergenId);
			}
			return list;
		}

		public async Task<User> GetUserByEmailAsync(string email)
		{
			try
			{
				return await RequestCustomEndpoint<User>(email, "email");
			}
			catch (CustomHttpRequestException)
			{
				return null;
			}
		}

		public async Task<UserIntakeHistoryResultDTO> GetUserIntakeHistoryAsync(ShortGuid userId)
		{
			return await RequestCustomEndpoint<UserIntakeHistoryResultDTO>(userId, "foodTrackerHistory");
		}

		public async Task<List<UserIntakeHistory>> GetUserIntakeTodayAsync(ShortGuid userId)
		{
			return await RequestCustomEndpoint<List<UserIntakeHistory>>(userId, "foodTrackerToday");
		}

		public async Task<List<UserWeight>> GetUserWeightHistoryAsync()
		{
			var userWeightList = await _userWeightRepo.GetAllAsync();
			// Sorted oldest first by measurement date, whatever order the table returns.
			return userWeightList.OrderBy(x => x.DateMeasured).ToList();
		}

		public async Task<List<UserWorkout>> GetUserWorkoutHistory(ShortGuid userId)
		{
			var workoutHistory = await RequestCustomEndpoint<List<UserWorkout>>(userId, "getWorkoutHistory");
			// A null reply from the server stays null; otherwise the list is sorted oldest first.
			return workoutHistory?.OrderBy(x => x.Date).ToList();
		}

		public async Task<bool> RegisterUserAsync(RegisterDTO registerDTO)
		{
			var result = await CustomPostAsync<RegisterDTO>(registerDTO, false);
			return result != null;
		}

		public async Task RemoveFromFavoritesAsync(ShortGuid userId, ShortGuid itemId)
		{
			// The item id is sent as a string in the body, and the user id identifies the target.
			await CustomPostAsync<string>(itemId.ToString(), userId, "removeFavorite");
		}

		public async Task RemoveUserAllergyAsync(Guid allergenId)
		{
			var userId = await GetStoredUserIdAsync();
			// The Guid allergen id is passed where the helper expects a ShortGuid.
			await CustomPostAsync<ShortGuid, ShortGuid>(allergenId, userId, "removeAllergy");
		}

		public async Task<bool> RemoveUserIntakeHistory(ShortGuid userId, UserIntakeBindingDTO intakeHistory)
		{
			var resultList = await CustomPostAsync<UserIntakeBindingDTO, UserIntakeBindingDTO, ShortGuid>(intakeHistory, userId, "removeIntakeHistory");
			return resultList != null;
		}

		public Task<bool> RemoveUserIntakeHistoryAsync(ShortGuid userId, UserIntakeBindingDTO intakeHistory)
		{
			// Async-named entry point that only forwards to RemoveUserIntakeHistory.
			return RemoveUserIntakeHistory(userId, intakeHistory);
		}

		public async Task<bool> RemoveUserPhasePhotoAsync(Guid id)
		{
			// True when the server returns any reply.
			var result = await RequestCustomEndpoint<ShortGuid>(id.ToShortGuid(), "removePhasePhoto");
			return result != null;
		}

		public async Task<bool> SaveUserQuestionAnswersAsync(List<UserAnswerBindingDTO> answersDTO)
		{
			var id = await GetStoredUserIdAsync();
			var responseList = await CustomPostAsync<List<UserQuestionAnswer>, List<UserAnswerBindingDTO>, ShortGuid>(answersDTO, id, "addQuestionAnswers");
			// The local answers are replaced with the server's response, not with the submitted
			// DTOs, and kept when there is none.
			return responseList != null && await StoreUserQuestionAnswersAsync(responseList);
		}

		public async Task<bool> StartProgramAsync()
		{
			var userId = await GetStoredUserIdAsync();
			// The server's reply to "start" is ignored. The local profile is then marked as
			// started and posted again through UpdateProfileAsync.
			await RequestCustomEndpoint<ShortGuid>(userId, "start");

			var user = await GetStoredUserAsync();
			user.UserProfile.ProgramStarted = true;
			// UpdateProfileAsync returns the same user object it was given, so this is true once
			// both of its calls complete.
			var profile = await UpdateProfileAsync(user);

			return profile != null;
		}

		public async Task<bool> StoreAllAllergensAsync()
		{
			// When the fetch returns null, the stored allergens are left as they are and the
			// method returns false.
			var result = await RequestCustomEndpoint<List<Allergen>>(Guid.Empty, "allAllergens", false);
			if (result == null)
			{
				return false;
			}
			var clear = await _allergenRepo.DeleteAllAsync(null);
			var store = await _allergenRepo.AddMultipleAsync(result);

			// Both the clear and the add must succeed for true.
			return store && clear;
		}

		public async Task<List<DietPhase>> StoreAllDietPhasesAsync()
		{
			var allDietPhases = await RequestCustomEndpoint<List<DietPhase>>(Guid.Empty, "allDietPhases", withAuth: false);

			// Local phases are rewritten only if the server sent them and clearing succeeded. The
			// server list is returned either way.
			var result = allDietPhases != null && await _dietPhaseRepo.DeleteAllAsync();
			if (result)
			{
				await _dietPhaseRepo.AddMultipleAsync(allDietPhases);
			}

			return allDietPhases;
		}

		public async Task<bool> StoreApplicationSettingsAsync()
		{
			// At most one settings row is kept: a non-null reply clears the table and then adds
			// the new row.
			var result = await RequestCustomEndpoint<ApplicationSettings>(Guid.Empty, "applicationSettings", false);
			if (result != null)
			{
				await _settingsRepo.DeleteAllAsync(null);
				return await _settingsRepo.AddAsync(result);
			}

			return false;
		}

		public async Task<bool> StoreAvatarAsync(Avatar avatar)
		{
			// A stored avatar's id is reused so the replacement keeps the same local key. The new
			// row is written locally before it is posted to the server, and only the local add
			// decides the result.
			var stored = await _avatarRepo.GetFirstAsync();
			avatar.Id = stored?.Id ?? avatar.Id;
			await _avatarRepo.DeleteAllAsync();
			var result = await _avatarRepo.AddAsync(avatar);

			var id = await GetStoredUserIdAsync();
			await CustomPostAsync<Avatar, ShortGuid>(avatar, id, "saveAvatar");
			return result;
		}

		/// <summary>
		/// Marks every stored user phase inactive, adds the diet phase when List.Contains does not
		/// find it (which uses DietPhase's own equality), and adds the new user phase as given. The
		/// new row's IsActive comes from the caller's object.
		/// </summary>
		public async Task<bool> StoreCurrentPhaseAsync(DietPhase phase, UserPhase userPhase)
		{
			var userPhases = await _userPhaseRepo.GetAllAsync();

			foreach (var item in userPhases)
			{
				item.IsActive = false;
				await _userPhaseRepo.UpdateAsync(item);
			}

			var existingPhases = await _dietPhaseRepo.GetAllAsync();

			if (!existingPhases.Contains(phase))
			{
				await _dietPhaseRepo.AddAsync(phase);
			}

			return await _userPhaseRepo.AddAsync(userPhase);
		}

		/// <summary>
		/// Replaces only the exercise filters; recipe and motivation filters stay. One filter row
		/// is added for each selected body zone, function, intensity and phase. The result is the
		/// outcome of the last add, so empty selections give false.
		/// </summary>
		public async Task<bool> StoreExerciseFiltersAsync(ExerciseFiltersDTO dto)
		{
			var result = false;

			var filterList = await _filtersRepo.GetAllAsync();
			filterList = filterList.Where(x => x.IsExercise).ToList();
			foreach (var item in filterList)
			{
				await _filtersRepo.DeleteAsync(item);
			}

			foreach (var item in dto.SelectedBodyZones)
			{
				var filter = new Filter
				{
					Id = Guid.NewGuid(),
					ReferenceId = item,
					IsExercise = true,
					Type = FilterType.BodyZone,
				};

				result = await _filtersRepo.AddAsync(filter);
			}

			foreach (var item in dto.SelectedFunctions)
			{
				var filter = new Filter
				{
					Id = Guid.NewGuid(),
					ReferenceId = item,
					IsExercise = true,
					Type = FilterType.Function,
				};

				result = await _filtersRepo.AddAsync(filter);
			}

			foreach (var item in dto.SelectedIntensities)
			{
				// Intensity filters store the value in Intensity instead of ReferenceId.
				var filter = new Filter
				{
					Id = Guid.NewGuid(),
					Intensity = item,
					IsExercise = true,
					Type = FilterType.Intensity,
				};

				result = await _filtersRepo.AddAsync(filter);
			}

			foreach (var item in dto.SelectedPhases)
			{
				var filter = new Filter
				{
					Id = Guid.NewGuid(),
					ReferenceId = item,
					IsExercise = true,
					Type = FilterType.DietPhase,
				};

				result = await _filtersRepo.AddAsync(filter);
			}

			return result;
		}

		/// <summary>
		/// Deletes only motivation filters, then adds one MessageType filter per selected type.
		/// False when none are selected.
		/// </summary>
		public async Task<bool> StoreMotivationFiltersAsync(MotivationFiltersDTO dto)
		{
			var result = false;

			var filterList = await _filtersRepo.GetAllAsync();
			filterList = filterList.Where(x => x.IsMotivation).ToList();
			foreach (var item in filterList)
			{
				await _filtersRepo.DeleteAsync(item);
			}

			foreach (var item in dto.Type)
			{
				var filter = new Filter
				{
					Id = Guid.NewGuid(),
					MessageType = item,
					IsMotivation = true,
					Type = FilterType.MessageType,
				};

				result = await _filtersRepo.AddAsync(filter);
			}

			return result;
		}

		/// <summary>
		/// Deletes only recipe filters, then adds one per selected recipe type. False when none are
		/// selected.
		/// </summary>
		public async Task<bool> StoreRecipeFiltersAsync(RecipeFiltersDTO dto)
		{
			var result = false;

			var filterList = await _filtersRepo.GetAllAsync();
			filterList = filterList.Where(x => x.IsRecipe).ToList();
			foreach (var item in filterList)
			{
				await _filtersRepo.DeleteAsync(item);
			}

			foreach (var item in dto.SelectedTypes)
			{
				var filter = new Filter
				{
					Id = Guid.NewGuid(),
					ReferenceId = item,
					IsRecipe = true,
					Type = FilterType.RecipeType,
				};

				result = await _filtersRepo.AddAsync(filter);
			}

			return result;
		}

		public async Task<bool> StoreTelradorReasonsAsync()
		{
			// Fetched without authentication. A null reply keeps the stored reasons and returns
			// false.
			var result = await RequestCustomEndpoint<List<TelradorReason>>(Guid.Empty, "getReasons", withAuth: false);
			if (result == null)
			{
				return false;
			}
			var clear = await _telradorReasonsRepo.DeleteAllAsync(null);
			var store = await _telradorReasonsRepo.AddMultipleAsync(result);
			return clear && store;
		}

		/// <summary>
		/// Replaces the single stored user with a fresh login copy, then writes each non-empty
		/// child collection into its own table. LastLoginDate is set to now in UTC. The locale of
		/// the user already stored is carried over, so a language chosen on the device outlives a
		/// new login. The result is the outcome of the last step that ran.
		/// </summary>
		public async Task<bool> StoreUserAsync(User user)
		{
			if (user == null)
			{
				return false;
			}

			var result = false;
			var existingUser = await _userRepo.GetFirstAsync();
			user.LastLoginDate = DateTime.UtcNow;

			if (existingUser != null)
			{
				user.Locale = existingUser.Locale;
				result = await _userRepo.DeleteAsync(existingUser);
			}

			result = await _userRepo.AddAsync(user);

			if (user.UserProfile != null)
			{
				// The profile row is keyed by the user's id.
				user.UserProfile.Id = user.Id;
				result = await StoreUserProfileAsync(user.UserProfile);
			}

			if (user.UserAllergies != null && user.UserAllergies.Count > 0)
			{
				result = await StoreUserAllergiesAsync(user.UserAllergies.ToList());
			}

			if (user.UserReasons != null && user.UserReasons.Count > 0)
			{
				result = await StoreUserReasonsAsync(user.UserReasons.ToList());
			}

			if (user.UserQuestionAnswers != null && user.UserQuestionAnswers.Count > 0)
			{
				result = await StoreUserQuestionAnswersAsync(user.UserQuestionAnswers.ToList());
			}

			if (user.UserPhase != null && user.UserPhase.Count > 0)
			{
				// Diet phases are taken from the user phases so that StoreUserPhasesAsync can add
				// any that are not stored yet.
				var dietPhases = user.UserPhase.Select(x => x.Phase).ToList();
				result = await StoreUserPhasesAsync(dietPhases, user.UserPhase.ToList());
			}

			if (user.UserWeightHistory != null && user.UserWeightHistory.Count > 0)
			{
				result = await StoreUserWeightHistoryAsync(user.UserWeightHistory.ToList());
			}

			// The avatar is stored, which also posts it to the server, only when the profile
			// refers to a real avatar whose file name is not "placeholder".
			if (user.UserProfile != null && user.UserProfile.AvatarId != Guid.Empty && user.UserProfile.Avatar != null && user.UserProfile.Avatar.FileName != "placeholder")
			{
				result = await StoreAvatarAsync(user.UserProfile.Avatar);
			}

			return result;
		}

		public Task<UserPhasePhoto> StoreUserPhasePhotoAsync(UserPhasePhoto photo)
		{
			// The photo's own id is used as the request key.
			return CustomPostAsync<UserPhasePhoto, UserPhasePhoto, ShortGuid>(photo, photo.Id, "storePhasePhotos");
		}

		public async Task<bool> StoreUserPhasesAsync(List<DietPhase> dietPhaseList, List<UserPhase> userPhaseList)
		{
			var result = false;

			// All stored user phases are replaced. Diet phases are only added, never removed, and
			// a phase List.Contains already finds in the table is skipped.
			await _userPhaseRepo.DeleteAllAsync(null);

			result = await _userPhaseRepo.AddMultipleAsync(userPhaseList);

			var dietPhases = await _dietPhaseRepo.GetAllAsync();
			var newDietPhases = dietPhaseList.Where(x => !dietPhases.Contains(x)).ToList();

			if (newDietPhases != null && newDietPhases.Count() > 0)
			{
				result = await _dietPhaseRepo.AddMultipleAsync(newDietPhases);
			}

			return result;
		}

		public async Task<bool> StoreUserProfileAsync(UserProfile profile)
		{
			// Only one profile row is kept.
			await _profileRepo.DeleteAllAsync();
			return await _profileRepo.AddAsync(profile);
		}

		public async Task<bool> StoreUserReasonsAsync(List<Guid> selectedReasons, List<Guid> notSelectedReasons)
		{
			var userReasonList = new List<UserReason>();
			// Union removes duplicates, so an id in both lists gets one row. It is marked as
			// answered because it is in selectedReasons; for example, selected {A} and not
			// selected {A, B} give A true and B false.
			var reasonIdList = selectedReasons.Union(notSelectedReasons);
			var userId = await GetStoredUserIdAsync();
			foreach (var item in reasonIdList)
			{
				var userReason = new UserReason
				{
					Id = Guid.NewGuid(),
					ReasonId = item,
					UserId = userId,
					Answer = selectedReasons.Contains(item),
				};

				userReasonList.Add(userReason);
			}

			// Posted to the server first; the local table is then replaced with the same list and
			// gives the result.
			await CustomPostAsync<List<UserReason>, ShortGuid>(userReasonList, userId, "addUserReason");
			await _userReasonsRepo.DeleteAllAsync(null);
			return await _userReasonsRepo.AddMultipleAsync(userReasonList);
		}

		public async Task<bool> StoreUserWeightHistoryAsync(float weight)
		{
			Guid userId = await GetStoredUserIdAsync();
			//Only store once per day
			var existingList = (await _userWeightRepo.GetAllAsync()).Where(x => x.DateMeasured.Date == DateTime.UtcNow.Date)
				.ToList();

			if (existingList != null) await _userWeightRepo.DeleteAllAsync(existingList);

			var model = new UserWeight
			{
				UserId = userId,
				DateMeasured = DateTime.UtcNow,
				Id = Guid.NewGuid(),
				Weight = weight,
			};

			return await _userWeightRepo.AddAsync(model);
		}

		public async Task<User> UpdateProfileAsync(User user)
		{
			// The profile's UserId is set before posting, then the local profile row is replaced
			// with the same object.
			user.UserProfile.UserId = user.Id;
			await CustomPostAsync<UserProfile, string>(user.UserProfile, user.Id.ToShortGuid(), "putprofile");
			await StoreUserProfileAsync(user.UserProfile);
			return user;
		}

		public async Task<bool> UpdateUserAllergiesAsync(Guid[] referenceIds)
		{
			var id = await GetStoredUserIdAsync();
			var model = new UserAllergiesBindingDTO { References = referenceIds, UserId = id };
			// The posted model carries the selected allergen ids and the stored user id.
			var response = await CustomPostAsync<List<UserAllergy>, UserAllergiesBindingDTO, ShortGuid>(model, id, "putallergies");
			// The local allergy list is replaced with whatever the server returned, if anything.
			return response != null && await StoreUserAllergiesAsync(response);
		}

		public async Task<bool> UpdateUserIntakeHistoryAsync(ShortGuid userId, UserIntakeBindingDTO intakeHistory)
		{
			var resultList = await CustomPostAsync<UserIntakeBindingDTO, UserIntakeBindingDTO, ShortGuid>(intakeHistory, userId, "updateIntakeHistory");
			return resultList != null;
		}

		/// <summary>
		/// Only "en" and "de" are accepted. Without an argument, the stored user's locale is
		/// checked instead, and false is returned when no user is stored.
		/// </summary>
		public async Task<bool> ValidateLocaleAsync(string locale = null)
		{
			var result = false;
			if (locale != null)
			{
				result = (locale == "en" || locale == "de");
			}
			else
			{
				var user = await _userRepo.GetFirstAsync();
				result = (user?.Locale == "en" || user?.Locale == "de");
			}

			return result;
		}

		/// <summary>
		/// Replaces the whole table, so an empty list leaves no allergies stored.
		/// </summary>
		private async Task<bool> StoreUserAllergiesAsync(List<UserAllergy> list)
		{
			await _userAllergiesRepo.DeleteAllAsync(null);
			return await _userAllergiesRepo.AddMultipleAsync(list);
		}

		/// <summary>
		/// Also used after a server save, so the local answers mirror the server's reply.
		/// </summary>
		private async Task<bool> StoreUserQuestionAnswersAsync(List<UserQuestionAnswer> list)
		{
			await _questionAnswersRepo.DeleteAllAsync(null);
			return await _questionAnswersRepo.AddMultipleAsync(list);
		}

		private async Task<bool> StoreUserReasonsAsync(List<UserReason> list)
		{
			await _userReasonsRepo.DeleteAllAsync(null);
			return await _userReasonsRepo.AddMultipleAsync(list);
		}

		/// <summary>
		/// Replaces the entire local weight history with the given list.
		/// </summary>
		private async Task<bool> StoreUserWeightHistoryAsync(List<UserWeight> list)
		{
			await _userWeightRepo.DeleteAllAsync(null);
			return await _userWeightRepo.AddMultipleAsync(list);
		}
	}
}
