/*
 * Pairs two ingredients by id in one stored direction, so finding every match for an ingredient
 * means checking both id columns.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Ingredients
{
    public partial class SimilarIngredient
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual Ingredient Ingredient1 { get; set; }
        public Guid Ingredient1Id { get; set; }
        [Ignore]
        public virtual Ingredient Ingredient2 { get; set; }
        public Guid Ingredient2Id { get; set; }

    }
}
