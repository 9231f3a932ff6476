/*
 * A user reminder with a start date, frequency, type and active flag. ReferenceId names its
 * target, and User is marked Ignore, so only UserId is stored.
 */
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Users;
using System;

using SQLite;

namespace Telrador.Common.Models.Shared
{
    public partial class Reminder
    {
        public bool Active { get; set; }
        /// <summary>
        /// DateTime without an offset, unlike the DateTimeOffset fields on other rows here.
        /// </summary>
        public DateTime DateStart { get; set; }
        public ReminderFrequency Frequency { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public Guid ReferenceId { get; set; }
        public ReminderType Type { get; set; }
        [Ignore]
        public User User { get; set; }
        public Guid UserId { get; set; }
    }
}
