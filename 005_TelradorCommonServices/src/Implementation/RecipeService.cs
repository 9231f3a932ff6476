/*
 * Recipe calls on the recipes endpoint, each routed through RestService with the stored bearer
 * token. The data calls return null when the request fails. The favourite toggles discard the
 * response entirely.
 */
using Newtonsoft.Json.Serialization;
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Domain.Processes;
using Telrador.Common.Models.Domain.Recipes;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Models.Recipes;
using Telrador.Common.Models.Shared;
using Telrador.Common.Services.Config;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Implementation
{
    public class RecipeService : RestService<Recipe>, IRecipeService
    {
        public RecipeService(ApplicationDbContext dbContext) : base(dbContext)
        {

        }

        protected override string ServiceEndpoint { get => "recipes"; }

        public Task AddToFavoritesAsync(ShortGuid userId, ShortGuid itemId)
        {
            // Posts the item id, serialised as a JSON string, to recipes/{userId}/addFavorite; the
            // parsed Recipe or null is dropped, so callers cannot tell success from failure.
            return CustomPostAsync<string>(itemId.ToString(), userId, "addFavorite");
        }

        public Task<PagingDTO<Recipe>> FilterByNameAsync(PagingParamsDTO dto)
        {
            return CustomPostAsync<PagingDTO<Recipe>, PagingParamsDTO, string>(dto, "name", "filter");
        }

        public Task<List<RecipeType>> GetAllRecipeTypesAsync(Guid id)
        {
            return RequestCustomEndpoint<List<RecipeType>>(id, "allRecipeTypes", true);
        }

        public Task<List<Equipment>> GetEquipmentAsync(Guid id)
        {
            return RequestCustomEndpoint<List<Equipment>>(id, "equipment", true);
        }

        public Task<List<ProcessDTO>> GetProcessesAsync(Guid id)
        {
            return RequestCustomEndpoint<List<ProcessDTO>>(id, "processes", true);
        }

        public Task<RecipeDTO> GetRecipeDTOAsync(Guid userId, Guid id, int? currentHour = null)
        {
            var requestDTO = new RecipeParamsBindingDTO() {
                UserId = userId,
                CurrentHour = currentHour ?? DateTime.UtcNow.Hour
            };

            // Posts the user and hour to recipes/{id}/calculated and deserialises a RecipeDTO
            // rather than a Recipe.
            return CustomPostAsync<RecipeDTO, RecipeParamsBindingDTO, ShortGuid>(requestDTO, id, "calculated", true);
        }

        public Task<PagingDTO<Recipe>> GetRecipeFavoritesAsync(ShortGuid id, PagingParamsDTO dto)
        {
            return CustomPostAsync<PagingDTO<Recipe>, PagingParamsDTO, ShortGuid>(dto, id, "favorites", true);
        }

        public Task<List<Recipe>> GetRecipeIdeasAsync(ShortGuid id, int? currentHour = null)
        {
            // The body is just the hour as a JSON number, such as 14, posted to
            // recipes/{id}/ideas.
            return CustomPostAsync<List<Recipe>, int, ShortGuid>(currentHour ?? DateTime.Now.Hour, id, "ideas", true);
        }

        public Task RemoveFromFavoritesAsync(ShortGuid userId, ShortGuid itemId)
        {
            // Mirror of AddToFavoritesAsync using the removeFavorite action.
            return CustomPostAsync<string>(itemId.ToString(), userId, "removeFavorite");
        }
    }
}
