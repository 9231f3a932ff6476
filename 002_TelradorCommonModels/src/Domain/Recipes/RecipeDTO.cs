/*
 * Bundles a recipe with a calorie figure, a user-data flag and its ingredient list into one
 * object.
 */
using System.Collections.Generic;

using Telrador.Common.Models.Domain.Ingredients;
using Telrador.Common.Models.Recipes;

namespace Telrador.Common.Models.Domain.Recipes
{
    public class RecipeDTO
    {
        public float CalculatedKCAL { get; set; }
        public Recipe Recipe { get; set; }
        public bool UserDataExists { get; set; }
        /// <summary>
        /// Starts as an empty list, so reads and adds need no null check unless a caller assigns
        /// null.
        /// </summary>
        public List<IngredientDTO> Ingredients { get; set; } = new List<IngredientDTO>();

        public RecipeDTO() { }
    }
}
