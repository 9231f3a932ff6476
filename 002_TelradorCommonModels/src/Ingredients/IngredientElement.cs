/*
 * Records an ElementAmount for one ingredient and element id. NutritionalElement is marked Ignore,
 * so filling it takes a separate lookup.
 */
using Telrador.Common.Models.Nutrients;
using System;

using SQLite;

namespace Telrador.Common.Models.Ingredients
{
    public partial class IngredientElement
    {
        public float ElementAmount { get; set; }
        public Guid ElementId { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public Guid IngredientId { get; set; }

        [Ignore]
        public virtual Nutrient NutritionalElement { get; set; }
    }
}
