using Telrador.Common.Models.Enum;
using SQLite;
using System;
using System.ComponentModel;

namespace Telrador.Common.Models.Domain.Shared
{
    /// <summary>
    /// Stored filter row. Type says which kind of id ReferenceId holds. The Is* flags say which
    /// list the filter applies to.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Primary key
        /// </summary>
        [PrimaryKey]
        public Guid Id { get; set; }

        /// <summary>
        /// Intensity level
        /// </summary>
        public Intensity? Intensity { get; set; }

        /// <summary>
        /// If filter is for exercises
        /// </summary>
        [DefaultValue(false)]
        public bool IsExercise { get; set; }

        /// <summary>
        /// If filter is for motivational messages
        /// </summary>
        [DefaultValue(false)]
        public bool IsMotivation { get; set; }

        /// <summary>
        /// If filter is for recipes
        /// </summary>
        [DefaultValue(false)]
        public bool IsRecipe { get; set; }

        /// <summary>
        /// Message type - recipe/exercise
        /// </summary>
        public MessageType MessageType { get; set; }

        /// <summary>
        /// Referece ID (bodyZoneId, diey phase type id, recipe type id...)
        /// </summary>
        public Guid? ReferenceId { get; set; }

        /// <summary>
        /// Filter type
        /// </summary>
        public FilterType Type { get; set; }
    }
}
