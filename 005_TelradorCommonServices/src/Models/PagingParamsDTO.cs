/*
 * Query parameters for a paged request: page number, page size, a free-text filter and optional
 * exercise, motivation and recipe filter objects.
 */
using Telrador.Common.Models.Domain.Exercises;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.Domain.Recipes;

namespace Telrador.Common.Services.Models
{
    public class PagingParamsDTO
    {
        public ExerciseFiltersDTO ExerciseFilters { get; set; }
        public string Filter { get; set; }

        public MotivationFiltersDTO MotivationFilters { get; set; }

        public int Page { get; set; }

        public RecipeFiltersDTO RecipeFilters { get; set; }

        public int Take { get; set; }
    }
}
