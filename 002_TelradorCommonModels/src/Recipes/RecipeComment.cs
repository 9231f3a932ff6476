/*
 * A user's comment on a recipe. User is marked Ignore, so UserId and RecipeId are the stored
 * links.
 */
using Telrador.Common.Models.Users;
using System;

using SQLite;

namespace Telrador.Common.Models.Recipes
{
    public partial class RecipeComment
    {
        public string Comment { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public Guid RecipeId { get; set; }
        [Ignore]
        public virtual User User { get; set; }
        public Guid UserId { get; set; }
    }
}
