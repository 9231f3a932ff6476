/*
 * Logs a completed exercise for a user, with a Count and a completion time. The exercise is linked
 * only by ExerciseId, since no navigation exists for it, while User is marked Ignore.
 */
using Telrador.Common.Models.Exercises;
using Telrador.Common.Models.Users;
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class UserExercise
    {
        public int Count { get; set; }
        public DateTimeOffset DateCompleted { get; set; }
        public Guid ExerciseId { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual User User { get; set; }
        public Guid UserId { get; set; }
    }
}
