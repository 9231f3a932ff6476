using System;

namespace Telrador.Common.Models.Domain.Exercises
{
    /// <summary>
    /// Workout request parameters. All of them are nullable, so null means the value was not
    /// supplied.
    /// </summary>
    public class WorkoutParameterBindingDTO
    {
        /// <summary>
        /// Current date
        /// </summary>
        public DateTime? CurrentDate { get; set; }

        /// <summary>
        /// If it's a new set
        /// </summary>
        public bool? NewSet { get; set; }

        /// <summary>
        /// Previous workout satisfaction score
        /// </summary>
        public int? PreviousSatisfaction { get; set; }
    }
}
