using Telrador.Common.Models.Shared;
using SQLite;
using System;

namespace Telrador.Common.Models.Exercises
{
    /// <summary>
    /// Join row linking an exercise to a function, with an optional intensity level.
    /// </summary>
    public class ExerciseFunction
    {
        /// <summary>
        /// Exercise Id
        /// </summary>
        public Guid ExerciseId
        {
            get;
            set;
        }

        /// <summary>
        /// Reference to exercise functions
        /// </summary>
        [Ignore]
        public virtual Function Function
        {
            get;
            set;
        }

        /// <summary>
        /// Exercise functions Id
        /// </summary>
        public Guid FunctionId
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
