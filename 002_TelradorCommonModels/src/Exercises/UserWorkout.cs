using SQLite;
using System;
using System.Collections.Generic;

namespace Telrador.Common.Models.Exercises
{
    /// <summary>
    /// One workout session for a user. Its exercises are not stored on this row, only in
    /// WorkoutExercise rows.
    /// </summary>
    public class UserWorkout
    {
        /// <summary>
        /// Number of cycles for workout
        /// </summary>
        public int Cycles
        {
            get;
            set;
        }

        /// <summary>
        /// Workout Date
        /// </summary>
        public DateTimeOffset Date
        {
            get;
            set;
        }

        /// <summary>
        ///Primary key
        /// </summary>
        [PrimaryKey]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Workout intensity level
        /// </summary>
        public int Intensity
        {
            get;
            set;
        }

        /// <summary>
        /// Rating of workout satisfaction
        /// </summary>
        public int? Satisfaction
        {
            get;
            set;
        }

        /// <summary>
        /// Reference to user
        /// </summary>
        public Guid UserId
        {
            get;
            set;
        }

        /// <summary>
        /// List of workout exercises
        /// </summary>
        [Ignore]
        public virtual ICollection<WorkoutExercise> WorkoutExercise
        {
            get;
            set;
        }

        /// <summary>
        /// Workout is active if is true
        /// </summary>
        public bool WorkoutStarted
        {
            get;
            set;
        }
    }
}
