/*
 * Contract for the motivational message service on top of IRestService. Its queries return
 * MotivationalMessageDTO rather than the MotivationalMessage entity the base service works with.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.MotivationalMessages;
using Telrador.Common.Services.Models;

namespace Telrador.Common.Services.Interfaces
{
    public interface IMotivationService : IRestService<MotivationalMessage>
    {
        Task<PagingDTO<MotivationalMessageDTO>> FilterByNameAsync(PagingParamsDTO pagingDto);

        Task<MotivationalMessageDTO> GetMotivationalMessageDTOAsync(ShortGuid id);

        /// <summary>
        /// Favorites come back paged per the given paging parameters, while ideas at the next
        /// member return a plain list.
        /// </summary>
        Task<PagingDTO<MotivationalMessageDTO>> GetMotivationFavoritesAsync(ShortGuid id, PagingParamsDTO pagingDto);

        Task<List<MotivationalMessageDTO>> GetMotivationIdeasAsync(ShortGuid id);
    }
}
