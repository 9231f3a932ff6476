/*
 * Assigns an IngredientType to an ingredient. Only Id and the two link ids are stored, because the
 * Ingredient and Type objects are marked Ignore.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Ingredients
{
    public partial class IngredientClassification
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual Ingredient Ingredient { get; set; }
        public Guid IngredientId { get; set; }
        public Guid IngredientTypeId { get; set; }

        [Ignore]
        public virtual IngredientType Type { get; set; }
    }
}
