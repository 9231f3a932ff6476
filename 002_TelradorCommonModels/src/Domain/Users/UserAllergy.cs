/*
 * Maps a user-to-allergen link for sqlite-net. Allergen is marked Ignore, so only AllergenId is
 * stored, and the object has to be loaded separately.
 */
using Telrador.Common.Models.Shared;
using System;

using SQLite;

namespace Telrador.Common.Models.Domain.Users
{
    public partial class UserAllergy
    {
        [Ignore]
        public virtual Allergen Allergen { get; set; }
        public Guid AllergenId { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
    }
}
