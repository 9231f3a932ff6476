/*
 * Ties a user to a DietPhase from StartDate to EndDate, with a daily calorie figure and an
 * IsActive flag. Phase and User are marked Ignore, leaving PhaseId and UserId stored.
 */
using Telrador.Common.Models.Shared;
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class UserPhase
    {
        public float DailyCalorieIntake { get; set; }
        public DateTimeOffset EndDate { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public bool IsActive { get; set; }
        [Ignore]
        public virtual DietPhase Phase { get; set; }
        public Guid PhaseId { get; set; }
        public DateTimeOffset StartDate { get; set; }
		[Ignore]
        public virtual User User { get; set; }
        public Guid UserId { get; set; }
    }
}
