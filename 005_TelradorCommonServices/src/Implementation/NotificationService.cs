/*
 * Manages a user's push reminder settings and keeps a server copy and a local store in step. Each
 * change goes to the server first through the "push" endpoint of the RestService base. Only a
 * non-null server result or a successful delete is then copied into the local NotificationSettings
 * repository. Looking up the current setting for a reminder type first reloads the whole local
 * store from the server's list for the stored user, then reads from it. Adding a setting deletes
 * the first existing one of the same type. Subscription topic names are built from the reminder
 * type, locale and UTC time, and for inspiration also from the user's chosen reason and question
 * codes.
 */
using Newtonsoft.Json;
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Enum;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Telrador.Common.Models.Settings;
using Telrador.Core.QuestionsAndReasons;
using Telrador.Common.Models.Users;
using Telrador.Common.Data.Generic;
using Task = System.Threading.Tasks.Task;

namespace Telrador.Common.Services.Implementation
{
    public class NotificationService : RestService<NotificationSettings>, INotificationService
    {

        /// <summary>
        /// This is the local copy of settings, and the add, update, delete and refresh methods here
        /// each change it only after a server call.
        /// </summary>
        IApplicationDatabase<NotificationSettings> _notificationRepo;
        IUserService _userService;

        public NotificationService(ApplicationDbContext dbContext, IUserService userService) : base(dbContext)
        {
            _notificationRepo = dbContext.GetDb<NotificationSettings>();
            _userService = userService;
        }

        protected override string ServiceEndpoint => "push";

        public async Task<NotificationSettings> AddInspirationSettingsAsync(DateTimeOffset time, string firebaseId)
        {
            var user = await _userService.GetStoredUserAsync();
            var language = user.Locale;

            // Only reasons answered true are kept, and they are sorted by abbreviation so the
            // order of the codes does not depend on how they are stored.
            var userTelradorReasons = user.UserReasons.Where(m => m.Answer).Select(m => m.Reason).OrderBy(m => m.Abrv).ToList();
            var questionAnswers = await _userService.GetStoredQuestionAnswersAsync();
            var userTelradorQuestions = questionAnswers.Where(m => m.Answer).Select(m => m.Question).OrderBy(m => m.Abrv).ToList();
            var topicName = GenerateTopicName(ReminderType.Inspiration, time, language, userTelradorReasons, userTelradorQuestions);

            var pushSettings = new NotificationSettings
            {
                Id = Guid.NewGuid(),
                UserId = user.Id,
                ReminderType = ReminderType.Inspiration,
                Time = time,
                FirebaseToken = firebaseId,
                FirebaseTopic = topicName
            };

            // This goes through the shared add path, which first removes the current inspiration
            // setting.
            return await AddNotificationSettingsAsync(pushSettings, user.Id);
        }

        public async Task<NotificationSettings> AddNotificationSettingsAsync(NotificationSettings notificationSettings, ShortGuid userId)
        {
            // GetCurrentSettingsAsync reloads the local store from the server before it searches,
            // so the old setting found here reflects the server's list.
            var oldSetting = await GetCurrentSettingsAsync(notificationSettings.ReminderType);
            if (oldSetting != null)
            {
                await DeleteNotificationSettingsAsync(oldSetting);
            }

            // The server write comes first. A null result leaves the local store unchanged and is
            // returned as null.
            var result = await CustomPostAsync<NotificationSettings, NotificationSettings, ShortGuid>(notificationSettings, userId, "addSettings", true);
            if (result != null)
            {
                await _notificationRepo.AddAsync(result);
            }    

            return result;
        }

        public async Task<NotificationSettings> AddWorkoutSettingsAsync(DateTimeOffset time, string firebaseId)
        {
            var user = await _userService.GetStoredUserAsync();
            var language = user.Locale;
            // Workout topics do not use reasons or questions, so none are gathered here.
            var topicName = GenerateTopicName(ReminderType.Workout, time, language);

            var pushSettings = new NotificationSettings
            {
                Id = Guid.NewGuid(),
                UserId = user.Id,
                ReminderType = ReminderType.Workout,
                Time = time,
                FirebaseToken = firebaseId,
                FirebaseTopic = topicName
            };

            return await AddNotificationSettingsAsync(pushSettings, user.Id);
        }

        public async Task<bool> DeleteNotificationSettingsAsync(NotificationSettings notificationSettings)
        {
            // The local row is removed only when the server delete reports success.
            var result = await DeleteAsync(notificationSettings.Id);
            if (result)
            {
                await _notificationRepo.DeleteAsync(notificationSettings);      
            }
            return result;
        }

        public async Task<bool> DeleteSettingByTypeAsync(ReminderType reminderType)
        {
            var settings = await GetCurrentSettingsAsync(reminderType);
            if (settings != null)
            {
                return await DeleteNotificationSettingsAsync(settings);
            }

            // Here false means no setting of that type existed, not that a delete failed.
            return false;
        }

        public string GenerateTopicName(ReminderType reminderType, DateTimeOffset time, string locale, List<TelradorReason> reasons = null, List<Question> questions = null)
        {
            var utcTime = time.ToUniversalTime();
            // Example: Workout, locale "en" and 07:05 at +02:00 give 05:05 in UTC and the topic
            // "Worken0505".
            var reminderTopic = $"{Enum.GetName(typeof(ReminderType), reminderType)}";

            reminderTopic += $"{locale}{utcTime.ToString("HH")}{utcTime.ToString("mm")}";

            if (reminderType == ReminderType.Workout)
            {
                return reminderTopic;
            }

            // Null lists and null items are both accepted, and a null item counts as an empty
            // code. The HashSet drops repeated abbreviations, so A, B, A give two codes, which are
            // joined with no separator.
            var reasonAbvs = new HashSet<string>((reasons ?? new List<TelradorReason>()).Select(m => m?.Abrv ?? ""));
            var questionAbvs = new HashSet<string>((questions ?? new List<Question>()).Select(m => m?.Abrv ?? ""));
            var reasonCode = reasons != null && reasons.Count > 0 ? string.Join("", reasonAbvs) : "";
            var questionCode = questions != null && questions.Count > 0 ? string.Join("", questionAbvs) : "";

            return $"{reminderTopic}{reasonCode}{questionCode}";
        }

        public async Task<NotificationSettings> GetCurrentSettingsAsync(ReminderType reminderType)
        {
            var userId = await _userService.GetStoredUserIdAsync();
            // The returned list is discarded. The call is made only because it replaces the local
            // store, which the next line reads.
            await GetUserNotificationSettingsAsync(userId);
            return (await _notificationRepo.GetAllAsync()).FirstOrDefault(settings => settings.ReminderType == reminderType);
        }

        public async Task<List<NotificationSettings>> GetUserNotificationSettingsAsync(Guid userId)
        {
            var results = await RequestCustomEndpoint<List<NotificationSettings>>(userId, "byUser", true);
            if (results != null)
            {
                // The whole local store is replaced rather than merged, so settings missing from
                // the server reply vanish locally. A null reply leaves the store as it was.
                await _notificationRepo.DeleteAllAsync();
                await _notificationRepo.AddMultipleAsync(results);
            }

            return results;
        }

        public async Task<NotificationSettings> UpdateNotificationSettingsAsync(NotificationSettings notificationSettings, ShortGuid userId)
        {
            var result = await CustomPostAsync<NotificationSettings, NotificationSettings, ShortGuid>(notificationSettings, userId, "updateSettings", true);
            if (result != null)
            {
                // The object stored is the one the server returned, not the argument that was
                // passed in.
                await _notificationRepo.UpdateAsync(result);
            }
            return result;
        }
    }
}
