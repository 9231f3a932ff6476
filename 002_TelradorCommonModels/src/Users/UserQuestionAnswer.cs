/*
 * Stores a user's bool Answer to a question. Question is named by its full path and, like User, is
 * marked Ignore, so QuestionId and UserId are what persists.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class UserQuestionAnswer
    {
        public bool Answer { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual Telrador.Core.QuestionsAndReasons.Question Question { get; set; }
        public Guid QuestionId { get; set; }
        [Ignore]
        public virtual User User { get; set; }
        public Guid UserId { get; set; }
    }
}
