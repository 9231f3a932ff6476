/*
 * Holds an ingredient with a calculated amount, its kcal, a primary flag and the unit of the
 * amount.
 */
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Ingredients;
using SQLite;

namespace Telrador.Common.Models.Domain.Ingredients
{
    public class IngredientDTO
    {
        public float CalculatedAmount
        {
            get;
            set;
        }

        public float CalculatedKCAL
        {
            get;
            set;
        }

        /// <summary>
        /// sqlite-net skips this property, so the ingredient object is not stored with this row.
        /// </summary>
        [Ignore]
        public Ingredient Ingredient
        {
            get;
            set;
        }

        public bool IsPrimary
        {
            get;
            set;
        }

        public UnitType UnitType
        {
            get;
            set;
        }
    }
}
