/*
 * Links a user to an item of kind Type through ReferenceId. The class has no SQLite attributes, so
 * Id is not marked as a key.
 */
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Users;
using System;

namespace Telrador.Common.Models.Domain.Users
{
    public partial class UserFavorite
    {
        public Guid Id { get; set; }
        public Guid ReferenceId { get; set; }
        public ReferenceType Type { get; set; }
        public Guid UserId { get; set; }
    }
}
