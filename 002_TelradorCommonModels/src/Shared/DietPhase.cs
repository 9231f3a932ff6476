/*
 * Diet phase row with a multiplier, an Index and an optional length in days. MealPercentages is
 * marked Ignore, and DietPhaseMealPercentage rows point back to the phase through PhaseId.
 */
using System;
using System.Collections.Generic;

using SQLite;

namespace Telrador.Common.Models.Shared
{
    public partial class DietPhase
    {
        public string Abrv { get; set; }
        public int? DurationInDays { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual ICollection<DietPhaseMealPercentage> MealPercentages { get; set; }
        public string Name { get; set; }
        public float PhaseMultiplier { get; set; }
        public int Index { get; set; }
    }
}
