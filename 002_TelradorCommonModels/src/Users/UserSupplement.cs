/*
 * Holds a Count per user and SupplementId. User is marked Ignore, and the supplement is linked
 * only by its id.
 */
using Telrador.Common.Models.Users;
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class UserSupplement
    {
        public int Count { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public Guid SupplementId { get; set; }
        [Ignore]
        public virtual User User { get; set; }
        public Guid UserId { get; set; }
    }
}
