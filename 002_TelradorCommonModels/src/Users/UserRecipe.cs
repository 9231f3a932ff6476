/*
 * Holds a Count per user and RecipeId. User is marked Ignore, and the recipe is linked only by its
 * id.
 */
using Telrador.Common.Models.Recipes;
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class UserRecipe
    {
        public int Count { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public Guid RecipeId { get; set; }
        [Ignore]
        public virtual User User { get; set; }
        public Guid UserId { get; set; }
    }
}
