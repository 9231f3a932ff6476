/*
 * Contract for notification settings on top of IRestService. It reads, adds, updates and deletes
 * settings, either as whole objects or by ReminderType, and builds topic names from a reminder
 * type, time and locale.
 */
using Telrador.Common.Models.Settings;
using System;
using System.Threading.Tasks;
using Telrador.Common.Models.Enum;
using Telrador.Common.Services.Models;
using Telrador.Core.QuestionsAndReasons;
using System.Collections.Generic;

namespace Telrador.Common.Services.Interfaces
{
	public interface INotificationService : IRestService<NotificationSettings>
    {
        Task<NotificationSettings> GetCurrentSettingsAsync(ReminderType reminderType);

        Task<bool> DeleteNotificationSettingsAsync(NotificationSettings notificationSettings);

        Task<bool> DeleteSettingByTypeAsync(ReminderType reminderType);

        Task<NotificationSettings> AddNotificationSettingsAsync(NotificationSettings notificationSettings, ShortGuid userId);

        Task<NotificationSettings> UpdateNotificationSettingsAsync(NotificationSettings notificationSettings, ShortGuid userId);

		/// <summary>
		/// The only synchronous member; reasons and questions are optional and default to null.
		/// </summary>
		string GenerateTopicName(ReminderType reminderType, DateTimeOffset time, string locale, List<TelradorReason> reasons = null, List<Question> questions = null);

        /// <summary>
        /// These two shortcuts take a time and a firebaseId instead of a full settings object and
        /// user id.
        /// </summary>
        Task<NotificationSettings> AddWorkoutSettingsAsync(DateTimeOffset time, string firebaseId);

        Task<NotificationSettings> AddInspirationSettingsAsync(DateTimeOffset time, string firebaseId);
    }
}
