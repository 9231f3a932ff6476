/*
 * Gives typed access to motivational messages by handing every call to the RestService base with
 * an id or key and an action name such as "filter", "getDTO", "favorites" or "ideas". It keeps no
 * state of its own, and the database context only goes on to the base constructor. Paged queries
 * use CustomPostAsync with a PagingParamsDTO body, and single requests use RequestCustomEndpoint.
 */
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.MotivationalMessages;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Implementation
{
    public class MotivationService : RestService<MotivationalMessage>, IMotivationService
    {
        public MotivationService(ApplicationDbContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// The methods below give only an action name and a key, so this endpoint value decides
        /// which resource every one of them reaches.
        /// </summary>
        protected override string ServiceEndpoint => "motivationalmessages";

        public async Task<PagingDTO<MotivationalMessageDTO>> FilterByNameAsync(PagingParamsDTO dto)
        {
            // This has the same call shape as the favorites query below, but it passes the literal
            // "name" where that query passes a user id.
            return await CustomPostAsync<PagingDTO<MotivationalMessageDTO>, PagingParamsDTO, string>(dto, "name", "filter", true);
        }

        /// <summary>
        /// Gets motivation data transfer object.
        /// </summary>
        /// <returns>MotivationDTO</returns>
        public async Task<MotivationalMessageDTO> GetMotivationalMessageDTOAsync(ShortGuid id)
        {
            return await RequestCustomEndpoint<MotivationalMessageDTO>(id, "getDTO", true);
        }

        /// <summary>
        /// Gets list of user favorites
        /// </summary>
        /// <param name="id">User Id</param>
        /// <returns>Paged list of MotivationDTO</returns>
        public async Task<PagingDTO<MotivationalMessageDTO>> GetMotivationFavoritesAsync(ShortGuid id, PagingParamsDTO dto)
        {
            // Unlike GetMotivationIdeasAsync, favorites are paged, so the user id goes as the key
            // and the paging parameters go as the body.
            return await CustomPostAsync<PagingDTO<MotivationalMessageDTO>, PagingParamsDTO, ShortGuid>(dto, id, "favorites", true);
        }

        /// <summary>
        /// Gets all random motivational messages
        /// </summary>
        /// <param name="id">User Id</param>
        public async Task<List<MotivationalMessageDTO>> GetMotivationIdeasAsync(ShortGuid id)
        {
            return await RequestCustomEndpoint<List<MotivationalMessageDTO>>(id, "ideas", true);
        }
    }
}
