/*
 * Contract for the recipe REST service. It extends IRestService with name filtering, paged
 * favorites, recipe ideas, and per-recipe equipment, processes and types.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Telrador.Common.Models.Domain.Processes;
using Telrador.Common.Models.Recipes;
using Telrador.Common.Services.Models;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Domain.Recipes;

namespace Telrador.Common.Services.Interfaces
{
	public interface IRecipeService : IRestService<Recipe>
    {
        Task AddToFavoritesAsync(ShortGuid userId, ShortGuid itemId);

        Task<PagingDTO<Recipe>> FilterByNameAsync(PagingParamsDTO dto);

        Task<List<RecipeType>> GetAllRecipeTypesAsync(Guid id);

        Task<List<Equipment>> GetEquipmentAsync(Guid id);

        Task<List<ProcessDTO>> GetProcessesAsync(Guid id);

        /// <summary>
        /// currentHour is optional; when omitted it is passed as null, as with GetRecipeIdeasAsync.
        /// </summary>
        Task<RecipeDTO> GetRecipeDTOAsync(Guid userId, Guid id,int? currentHour = null);

        /// <summary>
        /// Favorites are paged per the given parameters, whereas ideas come back as a plain list.
        /// </summary>
        Task<PagingDTO<Recipe>> GetRecipeFavoritesAsync(ShortGuid userId, PagingParamsDTO dto);

        Task<List<Recipe>> GetRecipeIdeasAsync(ShortGuid userId, int? currentHour = null);

        Task RemoveFromFavoritesAsync(ShortGuid userId, ShortGuid itemId);
    }
}
