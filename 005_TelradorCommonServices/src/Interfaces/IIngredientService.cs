using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Services.Models;

namespace Telrador.Common.Services.Interfaces
{
	/// <summary>
	/// The ingredient service interface.
	/// </summary>
	public interface IIngredientService : IRestService<Ingredient>
    {
        /// <summary>
        /// Filters the by name async.
        /// </summary>
        /// <returns>The by name async.</returns>
        /// <param name="dto">Paging params.</param>
        Task<PagingDTO<Ingredient>> FilterByNameAsync(PagingParamsDTO dto);

        /// <summary>
        /// Gets the ingredient elements async.
        /// </summary>
        /// <returns>The ingredient elements async.</returns>
        /// <param name="id">ID.</param>
        Task<List<IngredientElement>> GetIngredientElementsAsync(Guid id);
    }
}
