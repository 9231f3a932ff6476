using SQLite;
using System;

namespace Telrador.Common.Models.Domain.Settings
{
    /// <summary>
    /// Device-only flags about one-time prompts. Both default to false on a new row, so the prompts
    /// show until they are set.
    /// </summary>
    public class LocalSettings
    {
        /// <summary>
        /// If user discarded allergies suggestions
        /// </summary>
        public bool AllergensDiscarded { get; set; }

        /// <summary>
        /// If user discarded default reminder times
        /// </summary>
        public bool DefaultReminderTimesSet { get; set; }

        /// <summary>
        /// Primary key
        /// </summary>
        [PrimaryKey]
        public Guid Id { get; set; }
    }
}
