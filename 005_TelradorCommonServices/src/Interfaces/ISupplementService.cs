using System.Collections.Generic;
using System.Threading.Tasks;
using Telrador.Common.Models.Supplements;
using Telrador.Common.Services.Models;

namespace Telrador.Common.Services.Interfaces
{
	/// <summary>
	/// The supplement service interface.
	/// </summary>
	public interface ISupplementService : IRestService<Supplement>
    {
        /// <summary>
        /// Gets all async.
        /// </summary>
        /// <returns>The all async.</returns>
        /// <param name="id">ID.</param>
        Task<List<Supplement>> GetAllAsync(ShortGuid id);

        /// <summary>
        /// Finds the by identifier async.
        /// </summary>
        /// <returns>The by identifier async.</returns>
        /// <param name="id">ID.</param>
        Task<Supplement> FindByIdAsync(ShortGuid id);
    }
}
