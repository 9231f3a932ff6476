using Telrador.Common.Models.Shared;
using SQLite;
using System;

namespace Telrador.Common.Models.Exercises
{
    /// <summary>
    /// Join row linking an exercise to a body zone, with an optional intensity level.
    /// </summary>
    public class ExerciseBodyZone
    {
        /// <summary>
        /// Reference to body zone
        /// </summary>
        [Ignore]
        public virtual BodyZone BodyZone
        {
            get;
            set;
        }

        /// <summary>
        /// Body zone Id
        /// </summary>
        public Guid BodyZoneId
        {
            get;
            set;
        }

        /// <summary>
        /// Exercise Id
        /// </summary>
        public Guid ExerciseId
        {
            get;
            set;
        }

        /// <summary>
        /// Primary key
        /// </summary>
        [PrimaryKey]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Intensity level: None/low/mid/high
        /// </summary>
        public int? Intensity
        {
            get;
            set;
        }
    }
}
