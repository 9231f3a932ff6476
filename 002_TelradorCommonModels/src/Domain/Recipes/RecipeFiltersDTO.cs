/*
 * Holds the Guids of the recipe types chosen as a filter; the list is null until a caller sets it.
 */
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Models.Recipes;
using System;
using System.Collections.Generic;

namespace Telrador.Common.Models.Domain.Recipes
{
    public class RecipeFiltersDTO
    {
        /// <summary>
        /// Selected recipe types
        /// </summary>
        public List<Guid> SelectedTypes
        {
            get;
            set;
        }
    }
}
