/*
 * Per-user notification setup holding a Firebase token and topic, a reminder type and a time. User
 * is written fully qualified and marked Ignore, so UserId is the stored link.
 */
using Telrador.Common.Models.Enum;
using System;

using SQLite;

namespace Telrador.Common.Models.Settings
{
    public partial class NotificationSettings
    {
        public string FirebaseToken { get; set; }
        public string FirebaseTopic { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public ReminderType ReminderType { get; set; }
        public DateTimeOffset Time { get; set; }
        [Ignore]
        public virtual Telrador.Common.Models.Users.User User { get; set; }
        public Guid UserId { get; set; }
    }
}
