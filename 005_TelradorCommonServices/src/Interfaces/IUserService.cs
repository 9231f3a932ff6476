/*
 * Contract for the user service, the widest one here, on top of IRestService<User>. It covers
 * registration, password and locale changes, and profile and avatar data. It also handles diet
 * phases and phase photos, favorites and feedback, intake and weight history, allergies, filters,
 * questions and reasons. Many members come as Store/GetStored pairs. The using static directive
 * brings RestService<User> nested members into scope.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telrador.Common.Models.Domain.QuestionsAndReasons;
using Telrador.Common.Models.Domain.Settings;
using Telrador.Common.Services.Models;
using Telrador.Common.Models.Users;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Domain.Shared;
using Telrador.Core.QuestionsAndReasons;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Domain.Exercises;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.Domain.Recipes;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Exercises;
using static Telrador.Common.Services.Implementation.RestService<Telrador.Common.Models.Users.User>;

namespace Telrador.Common.Services.Interfaces
{
	public interface IUserService : IRestService<User>
    {
        /// <summary>
        /// Exposes an error string as a read-only property rather than through a handler.
        /// </summary>
        string CurrentError { get; }

        Task<AverageRating> AddFeedbackAsync(Feedback feedback, ShortGuid userId);

        /// <summary>
        /// Adding a favorite needs a ReferenceType, but RemoveFromFavoritesAsync and
        /// CheckIfFavoriteAsync take only the user and item ids.
        /// </summary>
        Task AddToFavoritesAsync(ShortGuid userId, ShortGuid itemId, ReferenceType type);

        Task<bool> AddUserIntakeHistoryAsync(ShortGuid userId, UserIntakeBindingDTO intakeHistory);
        
        Task<bool> ArchiveUserAsync();

        Task<bool> ChangeApplicationLanguageAsync(string locale, string email = null);

        Task<bool> ChangePasswordAsync(ChangePasswordBindingDTO dto);

        /// <summary>
        /// Phase methods here take a plain Guid, while favorites, feedback and intake take
        /// ShortGuid.
        /// </summary>
        Task<UserPhase> ChangeUserPhaseAsync(Guid id, DietPhase phase);

        Task<bool> CheckIfFavoriteAsync(ShortGuid userId, ShortGuid itemId);

        Task<Feedback> CheckIfFeedbackExistsAsync(ShortGuid userId, ShortGuid itemId);

        Task<bool> CheckIfPrepPhaseAsync();

        Task<bool> CheckIfWeightUpdateNecessaryAsync();

        Task<bool> CheckProgramStartedAsync();

        Task<bool> CheckUserByEmailAsync(string email);

        Task<bool> CheckUserPhaseAsync();

        /// <summary>
        /// email is optional and defaults to null, as in ChangeApplicationLanguageAsync.
        /// </summary>
        Task<bool> CheckUserProfileFields(string email = null);

        Task<bool> CheckUserQuestionAnswersAsync();

		Task<bool> CheckUserReasonsAsync();

        Task<bool> DestroyLocalDataAsync();

        Task<List<Allergen>> GetAllAllergensAsync();

        Task<List<Question>> GetAllQuestionsAsync();

        Task<Avatar> GetAvatarAsync();

        Task<UserPhase> GetCurrentPhaseAsync(Guid id);

        Task<UserPhase> GetCurrentStoredPhaseAsync();

        Task<float> GetDailyCalorieIntakeAsync(ShortGuid userId);

        Task<List<Filter>> GetExerciseFiltersAsync();

        Task<List<Filter>> GetMotivationFiltersAsync();

        Task<DietPhase> GetNextPhaseAsync();

        Task<List<UserPhasePhoto>> GetPhasePhotosAsync();

        Task<List<Filter>> GetRecipeFiltersAsync();

        Task<string> GetPasswordResetCodeAsync(string email);

        Task<List<TelradorReason>> GetTelradorReasonsAsync();

        /// <summary>
        /// Counterpart of StoreApplicationSettingsAsync, which takes no argument.
        /// </summary>
        Task<ApplicationSettings> GetStoredApplicationSettingsAsync();

        Task<List<UserQuestionAnswer>> GetStoredQuestionAnswersAsync();

        Task<User> GetStoredUserAsync();

        Task<string> GetStoredUserEmailAsync();

        Task<Guid> GetStoredUserIdAsync();

        Task<List<UserAllergy>> GetUserAllergiesAsync();

        Task<User> GetUserByEmailAsync(string email);

        Task<UserIntakeHistoryResultDTO> GetUserIntakeHistoryAsync(ShortGuid userId);

        Task<List<UserIntakeHistory>> GetUserIntakeTodayAsync(ShortGuid userId);

        Task<List<UserWeight>> GetUserWeightHistoryAsync();

        Task<List<DietPhase>> GetAllDietPhasesAsync();

        Task<List<UserWorkout>> GetUserWorkoutHistory(ShortGuid userId);

        Task<UserPhasePhoto> StoreUserPhasePhotoAsync(UserPhasePhoto photo);

        Task<bool> RegisterUserAsync(RegisterDTO registerDTO);

        Task RemoveFromFavoritesAsync(ShortGuid userId, ShortGuid itemId);

        Task RemoveUserAllergyAsync(Guid allergenId);

        /// <summary>
        /// Add, update and remove of intake history all take the same UserIntakeBindingDTO and
        /// return a bool.
        /// </summary>
        Task<bool> RemoveUserIntakeHistoryAsync(ShortGuid userId, UserIntakeBindingDTO intakeHistory);

        Task<bool> RemoveUserPhasePhotoAsync(Guid id);

        Task<bool> SaveUserQuestionAnswersAsync(List<UserAnswerBindingDTO> answersDTO);

        Task<bool> StartProgramAsync();

        /// <summary>
        /// Takes no argument, unlike StoreAvatarAsync or StoreUserAsync, which are given the value
        /// to keep.
        /// </summary>
        Task<bool> StoreAllAllergensAsync();

        Task<bool> StoreApplicationSettingsAsync();

        Task<bool> StoreAvatarAsync(Avatar avatar);

        Task<bool> StoreCurrentPhaseAsync(DietPhase dietPhase, UserPhase userPhase);

        Task<bool> StoreExerciseFiltersAsync(ExerciseFiltersDTO dto);

        Task<bool> StoreMotivationFiltersAsync(MotivationFiltersDTO dto);

        Task<bool> StoreRecipeFiltersAsync(RecipeFiltersDTO dto);

        Task<bool> StoreTelradorReasonsAsync();

        Task<bool> StoreUserAsync(User user);

        /// <summary>
        /// Unlike the other Store methods, returns the list of diet phases rather than a bool.
        /// </summary>
        Task<List<DietPhase>> StoreAllDietPhasesAsync();

        /// <summary>
        /// Takes a diet phase list and a user phase list as separate arguments.
        /// </summary>
        Task<bool> StoreUserPhasesAsync(List<DietPhase> dietPhaseList, List<UserPhase> userPhaseList);

        /// <summary>
        /// Takes both the selected and the not-selected reason ids as separate lists.
        /// </summary>
        Task<bool> StoreUserReasonsAsync(List<Guid> selectedReasons, List<Guid> notSelectedReasons);

        Task<bool> StoreUserWeightHistoryAsync(float weight);

        Task<bool> StoreUserProfileAsync(UserProfile profile);

        Task<User> UpdateProfileAsync(User user);

        /// <summary>
        /// Takes the allergy reference ids as an array, while removal at RemoveUserAllergyAsync
        /// takes a single allergen id.
        /// </summary>
        Task<bool> UpdateUserAllergiesAsync(Guid[] referenceIds);

        Task<bool> UpdateUserIntakeHistoryAsync(ShortGuid userId, UserIntakeBindingDTO intakeHistory);

        /// <summary>
        /// Takes only a day number, with no user or phase id.
        /// </summary>
        Task<UserPhase> ChangePhaseDayAsync(int day);

        /// <summary>
        /// locale is optional and defaults to null.
        /// </summary>
        Task<bool> ValidateLocaleAsync(string locale = null);
    }
}
