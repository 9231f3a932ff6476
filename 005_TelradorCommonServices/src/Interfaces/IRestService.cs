/*
 * Generic contract every entity service here builds on. It covers bearer-token handling, error
 * hooks, CRUD by ShortGuid, paged queries and calls to custom endpoints. The handler delegate
 * types come from RestService<T>, so implementations are tied to that class.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Telrador.Common.Services.Implementation;
using Telrador.Common.Services.Models;
using Telrador.Common.Models.Users;

namespace Telrador.Common.Services.Interfaces
{
	public interface IRestService<T> where T : class, new()
    {
        Task<T> GetAsync(ShortGuid id);

        Task<PagingDTO<T>> GetAllAsync();

        Task<OAuthToken> GetBearerTokenAsync();

        /// <summary>
        /// The token argument is optional and defaults to null.
        /// </summary>
        Task<bool> IsBearerTokenExpiredAsync(OAuthToken bearerToken = null);

        Task<PagingDTO<T>> FindAsync(int? page = null, int? pageCount = null, string filter = null);

        /// <summary>
        /// Like the static RestServiceExtensions version, returns false when a handler cannot be
        /// added unless multipleCallbacks is true.
        /// </summary>
        bool SetOnBearerTokenInvalidHandler(RestService<T>.BearerInvalidErrorFunc bearerInvalidErrorFunc, bool multipleCallbacks = false);

        void SetOnErrorHandler(RestService<T>.ErrorFunc func);

        void SetOnNetworkErrorHandler(RestService<T>.NetworkErrorFunc func);

        Task<OAuthToken> AuthenticateAsync(string username = null, string password = null);

        Task<T> PostAsync(T postObject);

        Task<T> CustomPostAsync<E>(E postObject, bool withAuth = true)
            where E : class;

        /// <summary>
        /// This overload adds a target id and a custom endpoint; the other posts without them. Both
        /// send authentication unless withAuth is false.
        /// </summary>
        Task<T> CustomPostAsync<E>(E postObject, ShortGuid id, string customEndpoint, bool withAuth = true) 
            where E : class;

        Task PutAsync(T putObject);

        Task<bool> DeleteAsync(ShortGuid id);

        Task DestroyBearerTokenAsync();

        Task<E> RequestCustomEndpoint<E>(ShortGuid entityToFilter, string customEndpoint, bool withAuth = true)
            where E : class;

        Task<E> RequestCustomEndpoint<E, D>(D entityToFilter, string customEndpoint, bool withAuth = true) 
            where E : class
            where D : class;

        /// <summary>
        /// Returns the raw response, which callers can pass to EnsureSuccessStatusCodeAsync or
        /// DeserializeContentAsTypeAsync.
        /// </summary>
        Task<HttpResponseMessage> RequestCustomEndpointWithoutDeserializeAsync<D>(D id, string customEndpoint, bool withAuth = true)
            where D : class;
    }
}
