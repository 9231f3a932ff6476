using System;
using SQLite;

namespace Telrador.Common.Models.Shared
{
    public partial class DietPhaseMealPercentage
    {
        /// <summary>
        /// No PrimaryKey; this class is mapped differently from the ignored MealPercentages on
        /// DietPhase.
        /// </summary>
        [Ignore]
        public virtual DietPhase DietPhase { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// Share of the day's intake for one meal slot, chosen by MealsPerDaySelector and
        /// MealIndex.
        /// </summary>
        public int MealIndex { get; set; }
        public int MealsPerDaySelector { get; set; }
        public float Percentage { get; set; }
        public Guid PhaseId { get; set; }
    }
}
