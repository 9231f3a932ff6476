/*
 * Feedback row that rates a referenced item for a user. Type is named by its full path, and User
 * is marked Ignore, leaving UserId stored.
 */
using SQLite;
using System;

namespace Telrador.Common.Models.Shared
{
    public class Feedback
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public FeedbackRating Rating { get; set; }
        public Guid ReferenceId { get; set; }
        public Telrador.Common.Models.Enum.FeedbackType Type { get; set; }
		[Ignore]
        public virtual Telrador.Common.Models.Users.User User { get; set; }
        public Guid UserId { get; set; }
    }
}
