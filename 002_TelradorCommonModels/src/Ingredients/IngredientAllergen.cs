/*
 * Joins an ingredient to an allergen by id, with both objects marked Ignore. Unlike most rows
 * here, Id carries no PrimaryKey attribute.
 */
using Telrador.Common.Models.Shared;
using System;
using SQLite;

namespace Telrador.Common.Models.Ingredients
{
    public partial class IngredientAllergen
    {
        [Ignore]
        public virtual Allergen Allergen { get; set; }
        public Guid AllergenId { get; set; }
        public Guid Id { get; set; }
        [Ignore]
        public virtual Ingredient Ingredient { get; set; }
        public Guid IngredientId { get; set; }
    }
}
