/*
 * Ingredient lookups on the ingredients endpoint of RestService, each sent with the stored bearer
 * token.
 */
using Newtonsoft.Json.Serialization;
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Services.Config;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Implementation
{
    public class IngredientService : RestService<Ingredient>, IIngredientService
    {
        public IngredientService(ApplicationDbContext dbContext) : base(dbContext)
        {

        }

        protected override string ServiceEndpoint { get => "ingredients"; }

        public async Task<PagingDTO<Ingredient>> FilterByNameAsync(PagingParamsDTO dto)
        {
            // Posts the paging parameters to ingredients/name/filter, with "name" URL-encoded into
            // the path; a failing status gives null.
            return await CustomPostAsync<PagingDTO<Ingredient>, PagingParamsDTO, string>(dto, "name", "filter", true);
        }

        public async Task<List<IngredientElement>> GetIngredientElementsAsync(Guid id)
        {
            // GETs ingredients/{id}/nutrients and deserialises the list, or returns null after a
            // failing status.
            return await RequestCustomEndpoint<List<IngredientElement>>(id, "nutrients", true);
        }
    }
}
