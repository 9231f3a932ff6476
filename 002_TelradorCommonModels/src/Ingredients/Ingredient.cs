/*
 * Describes an ingredient as a sqlite-net row, with scalar fields such as name, glycaemic index
 * and calories stored as columns. Creator and the three child collections are marked Ignore. Those
 * children point back through their own IngredientId, so loading them takes separate queries, and
 * saving an ingredient does not save them.
 */
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Users;
using System;
using System.Collections.Generic;

using SQLite;

namespace Telrador.Common.Models.Ingredients
{
    public partial class Ingredient
    {
        public AverageRating AverageRating { get; set; }
		[Ignore]
        public virtual User Creator { get; set; }
        public Guid CreatorId { get; set; }
        public IngredientEnvImpact EnvImpact { get; set; }
        public float GlycaemicIndex { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual ICollection<IngredientAllergen> IngredientAllergens { get; set; }
        [Ignore]
        public virtual ICollection<IngredientClassification> IngredientClassifications { get; set; }
        [Ignore]
        public virtual ICollection<IngredientElement> IngredientElements { get; set; }
        /// <summary>
        /// Nullable, so an unknown calorie figure stays NULL instead of reading as 0.
        /// </summary>
        public float? KcalPer100x { get; set; }
        public string Name { get; set; }
        public IngredientQuality Quality { get; set; }
        public Taste Taste { get; set; }
        public UnitType Unit { get; set; }
    }
}
