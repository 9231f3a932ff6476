using SQLite;
using System;

namespace Telrador.Common.Models.Exercises
{
    /// <summary>
    /// Join row placing an exercise in a user workout. Both navigation properties are [Ignore], so
    /// they must be filled from ExerciseId and WorkoutId.
    /// </summary>
    public class WorkoutExercise
    {
        /// <summary>
        /// Reference to exercise
        /// </summary>
        [Ignore]
        public virtual Exercise Exercise
        {
            get;
            set;
        }

        /// <summary>
        /// ExerciseId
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
        /// Reference to workout data
        /// </summary>
        [Ignore]
        public virtual UserWorkout Workout
        {
            get;
            set;
        }

        /// <summary>
        /// WorkoutId
        /// </summary>
        public Guid WorkoutId
        {
            get;
            set;
        }
    }
}
