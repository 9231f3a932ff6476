using Telrador.Common.Models.Shared;
using SQLite;
using System;

namespace Telrador.Common.Models.Exercises
{
    /// <summary>
    /// Join row linking an exercise to a diet phase. DietPhase is not stored, so it must be
    /// resolved from DietPhaseId.
    /// </summary>
    public class ExerciseClassification
    {
        /// <summary>
        /// Reference to diet phase param
        /// </summary>
        [Ignore]
        public virtual DietPhase DietPhase
        {
            get;
            set;
        }

        /// <summary>
        /// Diet phase Id
        /// </summary>
        public Guid DietPhaseId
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
    }
}
