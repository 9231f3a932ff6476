using Telrador.Common.Models.Nutrients;
using Telrador.Common.Services.Models;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Interfaces
{
	/// <summary>
	/// The nutrient service interface.
	/// </summary>
	public interface INutrientService : IRestService<Nutrient>
    {
        /// <summary>
        /// Filters the by name async.
        /// </summary>
        /// <returns>The by name async.</returns>
        /// <param name="dto">Paging params.</param>
        Task<PagingDTO<Nutrient>> FilterByNameAsync(PagingParamsDTO dto);
    }
}
