// Stand-in for the app's backend, its data: the seed (seed.json, read at start) and the accounts made while it runs,
// all kept in memory, with the work the REST calls do on them (accounts, tokens, phases, calories, upserts, ratings,
// paging, recipes, workouts).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Telrador.Common.Data.Helpers;
using Telrador.Common.Models.Coupons;
using Telrador.Common.Models.Domain.Exercises;
using Telrador.Common.Models.Domain.Ingredients;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.Domain.Processes;
using Telrador.Common.Models.Domain.QuestionsAndReasons;
using Telrador.Common.Models.Domain.Recipes;
using Telrador.Common.Models.Domain.Settings;
using Telrador.Common.Models.Domain.Shared;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Nutrients;
using Telrador.Common.Models.Recipes;
using Telrador.Common.Models.Settings;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Supplements;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Models;
using Telrador.Common.Services.Resolvers;
using Telrador.Core.QuestionsAndReasons;

namespace Telrador.Backend
{
    /// <summary>
    /// The seed file's shape; its keys follow the client's JSON naming. The bucket URL in the application settings is
    /// relative to this server, and Objects maps "bucket/key" to the base64 bytes of a stored object.
    /// </summary>
    public class Seed
    {
        public string ClientToken { get; set; }
        public string MinimumAppVersion { get; set; }
        public ApplicationSettings ApplicationSettings { get; set; }
        public Dictionary<string, string> Objects { get; set; }
        public List<DietPhase> DietPhases { get; set; }
        public List<Question> Questions { get; set; }
        public List<TelradorReason> Reasons { get; set; }
        public List<Allergen> Allergens { get; set; }
        public List<Nutrient> Nutrients { get; set; }
        public List<Ingredient> Ingredients { get; set; }
        public List<Equipment> Equipment { get; set; }
        public List<Recipe> Recipes { get; set; }
        public List<RecipeIngredient> RecipeIngredients { get; set; }
        public List<RecipeEquipment> RecipeEquipment { get; set; }
        public List<Exercise> Exercises { get; set; }
        public List<ExerciseEquipment> ExerciseEquipment { get; set; }
        public List<ProcessDTO> Processes { get; set; }
        public List<MotivationalMessageDTO> MotivationalMessages { get; set; }
        public List<Supplement> Supplements { get; set; }
        public List<Coupon> Coupons { get; set; }
    }

    /// <summary>
    /// One registered user: the graph the client reads (profile, phases, reasons, answers, allergies, reminders,
    /// weights) plus what only the server keeps.
    /// </summary>
    public class Account
    {
        public User User { get; set; }
        public string Password { get; set; }
        public string ResetCode { get; set; }
        public List<UserFavorite> Favorites { get; } = new List<UserFavorite>();
        public List<UserWorkout> Workouts { get; } = new List<UserWorkout>();
        public List<UserPhasePhoto> Photos { get; } = new List<UserPhasePhoto>();

        public UserPhase ActivePhase => User.UserPhase.FirstOrDefault(p => p.IsActive);
    }

    public class Store
    {
        public static readonly JsonSerializerSettings Json = new JsonSerializerSettings
        {
            ContractResolver = new SnakeCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore
        };

        public Seed Seed { get; }
        public List<Account> Accounts { get; } = new List<Account>();
        public Dictionary<string, Account> Tokens { get; } = new Dictionary<string, Account>();
        public List<Feedback> Feedback { get; } = new List<Feedback>();
        public Dictionary<Guid, MediaFile> Media { get; } = new Dictionary<Guid, MediaFile>();
        public Dictionary<string, (byte[] Data, string Type)> Objects { get; } = new Dictionary<string, (byte[] Data, string Type)>();

        public Store(string seedPath)
        {
            Seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(seedPath), Json);
            foreach (var element in Seed.Ingredients.SelectMany(i => i.IngredientElements))
            {
                element.NutritionalElement = Seed.Nutrients.First(n => n.Id == element.ElementId);
            }
            foreach (var item in Seed.Objects)
            {
                Objects[item.Key] = (Convert.FromBase64String(item.Value), item.Key.EndsWith(".mp4") ? "video/mp4" : "image/png");
            }
        }

        #region Accounts

        public Account ByEmail(string email)
        {
            return Accounts.FirstOrDefault(a => !a.User.UserProfile.IsArchived && string.Equals(a.User.Email, email, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Takes a ShortGuid or a canonical Guid.
        /// </summary>
        public Account ById(string id)
        {
            var guid = id.ToGuid();
            return Accounts.FirstOrDefault(a => !a.User.UserProfile.IsArchived && a.User.Id == guid);
        }

        public Account ByToken(string authorization)
        {
            var parts = (authorization ?? "").Split(' ');
            return parts.Length == 2 && parts[0] == "Bearer" && Tokens.TryGetValue(parts[1], out var account) ? account : null;
        }

        public User Register(RegisterDTO dto)
        {
            var id = Guid.NewGuid();
            var user = new User
            {
                Id = id,
                Email = dto.Email,
                UserProfile = new UserProfile { Id = id, UserId = id },
                UserPhase = new List<UserPhase>(),
                UserReasons = new List<UserReason>(),
                UserQuestionAnswers = new List<UserQuestionAnswer>(),
                UserAllergies = new List<UserAllergy>(),
                UserWeightHistory = new List<UserWeight>(),
                NotificationSettings = new List<NotificationSettings>()
            };
            Accounts.Add(new Account { User = user, Password = dto.Password });
            return user;
        }

        /// <summary>
        /// Checks base64 "email:password" and hands out a long-lived bearer; null when they don't match.
        /// </summary>
        public object SignIn(string basic)
        {
            string credentials;
            try
            {
                credentials = Encoding.UTF8.GetString(Convert.FromBase64String(basic ?? ""));
            }
            catch (FormatException)
            {
                return null;
            }
            var colon = credentials.IndexOf(':');
            var account = colon < 0 ? null : ByEmail(credentials.Substring(0, colon));
            if (account == null || account.Password != credentials.Substring(colon + 1))
            {
                return null;
            }

            var token = Guid.NewGuid().ToString("N");
            Tokens[token] = account;
            account.User.LastLoginDate = DateTime.UtcNow;
            return new { access_token = token, token_type = "Bearer", expires_in = 31536000 };
        }

        public void Deactivate(Account account)
        {
            account.User.UserProfile.IsArchived = true;
            foreach (var token in Tokens.Where(t => t.Value == account).Select(t => t.Key).ToList())
            {
                Tokens.Remove(token);
            }
        }

        #endregion

        #region Profile and phases

        /// <summary>
        /// Replaces the profile, keeps the avatar when none is sent, and records the weight when it changed (one entry
        /// a day).
        /// </summary>
        public User UpdateProfile(Account account, UserProfile profile)
        {
            var user = account.User;
            profile.Id = profile.UserId = user.Id;
            profile.Avatar = profile.Avatar ?? user.UserProfile.Avatar;
            profile.AvatarId = profile.Avatar?.Id ?? Guid.Empty;
            profile.IsArchived = false;
            user.UserProfile = profile;

            var history = user.UserWeightHistory;
            if (profile.Weight != null && history.LastOrDefault()?.Weight != profile.Weight)
            {
                history.Remove(history.FirstOrDefault(w => w.DateMeasured.Date == DateTime.UtcNow.Date));
                history.Add(new UserWeight { Id = Guid.NewGuid(), UserId = user.Id, DateMeasured = DateTime.UtcNow, Weight = profile.Weight.Value });
            }
            UpdateCalories(account);
            return user;
        }

        /// <summary>
        /// The first phase when there is none, else the one after the current; after the last (LH) back to DIET.
        /// </summary>
        public DietPhase NextPhase(Account account)
        {
            var phases = Seed.DietPhases.OrderBy(p => p.Index).ToList();
            var current = account.ActivePhase?.Phase;
            return current == null ? phases[0] : phases.FirstOrDefault(p => p.Index > current.Index) ?? phases.First(p => p.Abrv == "DIET");
        }

        /// <summary>
        /// Starts the given phase (the next one when null) today, as the only active one.
        /// </summary>
        public UserPhase ChangePhase(Account account, DietPhase phase)
        {
            phase = phase == null ? NextPhase(account) : Seed.DietPhases.FirstOrDefault(p => p.Id == phase.Id);
            if (phase == null)
            {
                return null;
            }

            foreach (var item in account.User.UserPhase)
            {
                item.IsActive = false;
            }
            account.User.UserPhase.Add(new UserPhase { Id = Guid.NewGuid(), UserId = account.User.Id, PhaseId = phase.Id, Phase = phase, IsActive = true });
            return SetPhaseDay(account, 0);
        }

        /// <summary>
        /// Moves the active phase's start so that today is the given day (0 = first); an open-ended phase (LH) runs
        /// ten years.
        /// </summary>
        public UserPhase SetPhaseDay(Account account, int day)
        {
            var phase = account.ActivePhase;
            if (phase == null)
            {
                return null;
            }

            phase.StartDate = DateTimeOffset.UtcNow.AddDays(-day);
            phase.EndDate = phase.StartDate.AddDays(phase.Phase.DurationInDays ?? 3650);
            return UpdateCalories(account);
        }

        /// <summary>
        /// BMR by Mifflin-St Jeor (gender 0 = man), times the activity factor (1.2 when unset) and the phase multiplier;
        /// 0 while weight, height, birth date or gender is missing. Returns the active phase.
        /// </summary>
        public UserPhase UpdateCalories(Account account)
        {
            var profile = account.User.UserProfile;
            profile.BMR = null;
            if (profile.Weight != null && profile.Height != null && profile.DateOfBirth != null && profile.Gender != null)
            {
                var age = (DateTime.UtcNow - profile.DateOfBirth.Value).TotalDays / 365.25;
                profile.BMR = (float)Math.Round(10 * profile.Weight.Value + 6.25 * profile.Height.Value - 5 * age + (profile.Gender == 0 ? 5 : -161));
            }

            var phase = account.ActivePhase;
            if (phase != null)
            {
                phase.DailyCalorieIntake = (float)Math.Round((profile.BMR ?? 0) * (profile.ActivityFactor ?? 1.2f) * phase.Phase.PhaseMultiplier);
            }
            return phase;
        }

        #endregion

        #region Upserts

        public ICollection<UserQuestionAnswer> SaveAnswers(Account account, List<UserAnswerBindingDTO> answers)
        {
            var user = account.User;
            foreach (var item in answers)
            {
                var question = Seed.Questions.FirstOrDefault(q => q.Id == item.ReferenceId);
                if (question != null)
                {
                    Upsert(user.UserQuestionAnswers, a => a.QuestionId == question.Id,
                        () => new UserQuestionAnswer { Id = Guid.NewGuid(), UserId = user.Id, QuestionId = question.Id, Question = question }).Answer = item.Answer;
                }
            }
            return user.UserQuestionAnswers;
        }

        public ICollection<UserReason> SaveReasons(Account account, List<UserReason> reasons)
        {
            var user = account.User;
            foreach (var item in reasons)
            {
                var reason = Seed.Reasons.FirstOrDefault(r => r.Id == item.ReasonId);
                if (reason != null)
                {
                    Upsert(user.UserReasons, r => r.ReasonId == reason.Id,
                        () => new UserReason { Id = item.Id, UserId = user.Id, ReasonId = reason.Id, Reason = reason }).Answer = item.Answer;
                }
            }
            return user.UserReasons;
        }

        public ICollection<UserAllergy> SaveAllergies(Account account, Guid[] references)
        {
            var user = account.User;
            user.UserAllergies = Seed.Allergens.Where(a => references?.Contains(a.Id) == true)
                .Select(a => user.UserAllergies.FirstOrDefault(x => x.AllergenId == a.Id) ?? new UserAllergy { Id = Guid.NewGuid(), UserId = user.Id, AllergenId = a.Id, Allergen = a })
                .ToList();
            return user.UserAllergies;
        }

        /// <summary>
        /// Keeps one rating per user and item; the item's average is the rounded mean of all its ratings.
        /// </summary>
        public AverageRatingBindingDTO AddFeedback(Account account, Feedback feedback)
        {
            var id = feedback.ReferenceId;
            var stored = Upsert(Feedback, f => f.UserId == account.User.Id && f.ReferenceId == id,
                () => new Feedback { Id = Guid.NewGuid(), UserId = account.User.Id, ReferenceId = id });
            stored.Rating = feedback.Rating;
            stored.Type = feedback.Type;

            var average = (AverageRating)(int)Math.Round(Feedback.Where(f => f.ReferenceId == id).Average(f => (int)f.Rating), MidpointRounding.AwayFromZero);
            foreach (var item in Seed.Recipes.Where(x => x.Id == id)) item.AverageRating = average;
            foreach (var item in Seed.Exercises.Where(x => x.Id == id)) item.AverageRating = average;
            foreach (var item in Seed.MotivationalMessages.Select(m => m.MotivationalMessage).Where(x => x.Id == id)) item.AverageRating = average;
            foreach (var item in Seed.Ingredients.Where(x => x.Id == id)) item.AverageRating = average;
            foreach (var item in Seed.Nutrients.Where(x => x.Id == id)) item.AverageRating = average;
            return new AverageRatingBindingDTO { AverageRating = average };
        }

        public static T Upsert<T>(ICollection<T> set, Func<T, bool> match, Func<T> create)
        {
            var item = set.FirstOrDefault(match);
            if (item == null)
            {
                set.Add(item = create());
            }
            return item;
        }

        #endregion

        #region Lists

        /// <summary>
        /// Page 0 counts as 1 and take 0 as 10, so that requested_count is never 0.
        /// </summary>
        public static PagingDTO<T> Page<T>(IEnumerable<T> items, PagingParamsDTO paging) where T : class
        {
            var size = paging?.Take > 0 ? paging.Take : 10;
            var page = paging?.Page > 0 ? paging.Page : 1;
            var all = items.ToList();
            var list = all.Skip((page - 1) * size).Take(size).ToList();
            return new PagingDTO<T>(list, all.Count, size, page, list.Count);
        }

        public static bool Matches(string text, PagingParamsDTO paging)
        {
            return string.IsNullOrEmpty(paging?.Filter) || (text ?? "").Contains(paging.Filter, StringComparison.OrdinalIgnoreCase);
        }

        public List<T> Favorites<T>(Account account, IEnumerable<T> items, Func<T, Guid> id)
        {
            return items.Where(i => account.Favorites.Any(f => f.ReferenceId == id(i))).ToList();
        }

        public List<Equipment> EquipmentOf(IEnumerable<Guid> equipmentIds)
        {
            return Seed.Equipment.Where(e => equipmentIds.Contains(e.Id)).ToList();
        }

        public List<ProcessDTO> ProcessesOf(Guid id)
        {
            return Seed.Processes.Where(p => p.Process.ReferenceId == id).OrderBy(p => p.Process.StepNumber).ToList();
        }

        #endregion

        #region Recipes and workouts

        /// <summary>
        /// Two recipes without the user's allergens, a different pair for each meal of the day.
        /// </summary>
        public List<Recipe> RecipeIdeas(Account account, int hour)
        {
            var allergens = account.User.UserAllergies.Select(a => a.AllergenId).ToList();
            var safe = Seed.Recipes.Where(r => r.IsActive && !Parts(r).Any(p => p.Ingredient.IngredientAllergens?.Any(a => allergens.Contains(a.AllergenId)) == true)).ToList();
            return safe.Skip(hour / 6 % Math.Max(safe.Count, 1)).Concat(safe).Distinct().Take(2).ToList();
        }

        /// <summary>
        /// Scales the recipe to the meal's share of the user's daily calories: 30 % before 11 and from 16 o'clock, 40 %
        /// in between. Without calories (no phase or an incomplete profile) the amounts stay as written.
        /// </summary>
        public RecipeDTO Calculate(Recipe recipe, Account account, int hour)
        {
            var calories = account == null ? 0 : UpdateCalories(account)?.DailyCalorieIntake ?? 0;
            var parts = Parts(recipe);
            var total = parts.Sum(p => Kcal(p.Item.IngredientAmount, p.Ingredient));
            var factor = calories > 0 && total > 0 ? calories * (hour < 11 || hour >= 16 ? 0.3f : 0.4f) / total : 1;

            var dto = new RecipeDTO { Recipe = recipe, UserDataExists = calories > 0 };
            foreach (var (item, ingredient) in parts)
            {
                var amount = (float)Math.Round(item.IngredientAmount * factor);
                dto.Ingredients.Add(new IngredientDTO { Ingredient = ingredient, IsPrimary = item.IsPrimary, UnitType = ingredient.Unit, CalculatedAmount = amount, CalculatedKCAL = (float)Math.Round(Kcal(amount, ingredient)) });
            }
            dto.CalculatedKCAL = dto.Ingredients.Sum(i => i.CalculatedKCAL);
            return dto;
        }

        /// <summary>
        /// Today's idea is kept unless a new set is asked for; a new set replaces an unstarted idea and prefers the
        /// exercises the old one lacked. Intensity 1-10 follows the exercises' intensities.
        /// </summary>
        public UserWorkout WorkoutIdea(Account account, WorkoutParameterBindingDTO parameters)
        {
            var day = (parameters?.CurrentDate ?? DateTime.UtcNow).Date;
            var today = account.Workouts.LastOrDefault(w => w.Date.UtcDateTime.Date == day);
            if (today != null && parameters?.NewSet != true)
            {
                return today;
            }
            if (today != null && !today.WorkoutStarted)
            {
                account.Workouts.Remove(today);
            }

            var previous = today?.WorkoutExercise.Select(w => w.ExerciseId).ToList() ?? new List<Guid>();
            var exercises = Seed.Exercises.Where(e => e.IsActive).OrderBy(e => previous.Contains(e.Id)).ThenBy(e => Random.Shared.Next()).Take(3).ToList();
            var workout = new UserWorkout
            {
                Id = Guid.NewGuid(),
                UserId = account.User.Id,
                Date = DateTimeOffset.UtcNow,
                Cycles = 3,
                Intensity = (int)Math.Round(exercises.Average(e => e.Intensity ?? 1) * 3) + 1
            };
            workout.WorkoutExercise = exercises.Select(e => new WorkoutExercise { Id = Guid.NewGuid(), WorkoutId = workout.Id, ExerciseId = e.Id, Exercise = e }).ToList();
            account.Workouts.Add(workout);
            return workout;
        }

        private List<(RecipeIngredient Item, Ingredient Ingredient)> Parts(Recipe recipe)
        {
            return Seed.RecipeIngredients.Where(x => x.RecipeId == recipe.Id).Select(x => (x, Seed.Ingredients.First(i => i.Id == x.IngredientId))).ToList();
        }

        private static float Kcal(float amount, Ingredient ingredient)
        {
            return amount * (ingredient.KcalPer100x ?? 0) / 100;
        }

        #endregion
    }
}
