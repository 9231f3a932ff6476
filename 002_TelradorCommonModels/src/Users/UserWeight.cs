/*
 * One weight measurement for a user, with the DateTime it was measured. User is marked Ignore, so
 * UserId is the stored link.
 */
using Telrador.Common.Models.Users;
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class UserWeight
    {
        public DateTime DateMeasured { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public User User { get; set; }
        public Guid UserId { get; set; }
        public float Weight { get; set; }
    }
}
