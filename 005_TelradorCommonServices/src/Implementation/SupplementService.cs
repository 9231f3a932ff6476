/*
 * Fetches supplements through the "supplements" endpoint of the RestService base, either one by id
 * or a list ordered by OrderIndex.
 */
using System;
using System.Linq;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using Telrador.Common.Data.Context;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using Task = System.Threading.Tasks.Task;
using Telrador.Common.Models.Supplements;

namespace Telrador.Common.Services.Implementation
{
    public class SupplementService : RestService<Supplement>, ISupplementService
    {
        public SupplementService(ApplicationDbContext dbContext) : base(dbContext)
        {
        }

        protected override string ServiceEndpoint => "supplements";

        public Task<Supplement> FindByIdAsync(ShortGuid id)
        {
            // The base task is returned directly, without being awaited here.
            return RequestCustomEndpoint<Supplement>(id, "getSingle", true);
        }

        public async Task<List<Supplement>> GetAllAsync(ShortGuid id)
        {
            var result = await RequestCustomEndpoint<List<Supplement>>(id, "getAll", true);
            // A null response becomes an empty list, so this method never returns null. Items are
            // sorted ascending by OrderIndex.
            return result == null ? new List<Supplement>() : result.OrderBy(x => x.OrderIndex).ToList();
        }
    }
}
