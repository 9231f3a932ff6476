/*
 * Stores a user's bool Answer for a TelradorReason. Reason is marked Ignore, so ReasonId and
 * UserId are the stored links.
 */
using Telrador.Core.QuestionsAndReasons;
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class UserReason
    {
        public bool Answer { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public TelradorReason Reason { get; set; }
        public Guid ReasonId { get; set; }
        public Guid UserId { get; set; }
    }
}
