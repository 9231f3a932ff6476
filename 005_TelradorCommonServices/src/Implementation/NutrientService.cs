/*
 * Nutrient requests on the nutrients endpoint of RestService, adding a name filter to the
 * inherited calls.
 */
using Newtonsoft.Json.Serialization;
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Nutrients;
using Telrador.Common.Services.Config;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using System;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Implementation
{
    public class NutrientService : RestService<Nutrient>, INutrientService
    {
        public NutrientService(ApplicationDbContext dbContext) : base(dbContext)
        {

        }

        protected override string ServiceEndpoint { get => "nutrients"; }

        public async Task<PagingDTO<Nutrient>> FilterByNameAsync(PagingParamsDTO dto)
        {
            // Same route shape as the ingredient filter: the paging body goes to
            // nutrients/name/filter with the bearer token, and a failing status gives null.
            return await CustomPostAsync<PagingDTO<Nutrient>, PagingParamsDTO, string>(dto, "name", "filter", true);
        }
    }
}
