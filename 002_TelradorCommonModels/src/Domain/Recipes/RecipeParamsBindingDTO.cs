/*
 * Carries a user Guid and an hour as recipe parameters. CurrentHour is a plain int, and nothing
 * here checks its range.
 */
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Models.Recipes;
using System;

namespace Telrador.Common.Models.Domain.Recipes
{
    public class RecipeParamsBindingDTO
    {
        /// <summary>
        /// Current hour
        /// </summary>
        public int CurrentHour
        {
            get;
            set;
        }

        /// <summary>
        /// User Id
        /// </summary>
        public Guid UserId
        {
            get;
            set;
        }
    }
}
