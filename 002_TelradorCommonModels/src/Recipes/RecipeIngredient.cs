/*
 * Puts an amount of one ingredient into a recipe, with IsPrimary flagging it. Ingredient is marked
 * Ignore, and the row holds no unit of its own, while Ingredient has a Unit.
 */
using Telrador.Common.Models.Ingredients;
using System;

using SQLite;

namespace Telrador.Common.Models.Recipes
{
    public partial class RecipeIngredient
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual Ingredient Ingredient { get; set; }
        public float IngredientAmount { get; set; }
        public Guid IngredientId { get; set; }
        public bool IsPrimary { get; set; }
        public Guid RecipeId { get; set; }
    }
}
