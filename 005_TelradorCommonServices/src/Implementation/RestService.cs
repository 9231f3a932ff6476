/*
 * Generic base for the typed REST clients: the constructor joins RestConfig.BaseEndpoint with the
 * subclass's ServiceEndpoint and installs process-wide JSON settings, and every call then goes
 * through Request. Request builds a fresh HttpClient, attaches a bearer token from
 * AuthenticateAsync when authentication is wanted, adds a UserId header from the stored user and
 * reports failing statuses to App Center. The public methods check the status, then either raise
 * OnResponseError and return null or deserialise the body. Tokens and the current user live in the
 * local database reached through ApplicationDbContext, and AuthenticateAsync is where new tokens
 * are stored.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Telrador.Common.Services.Config;
using Telrador.Common.Services.Interfaces;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Net.Http.Handlers;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Telrador.Common.Services.Resolvers;
using System.Net;
using Telrador.Common.Services.Models;
using Telrador.Common.Services.Extensions;
using Newtonsoft.Json.Converters;
using Microsoft.AppCenter.Crashes;
using Telrador.Common.Data.Generic;
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Users;

namespace Telrador.Common.Services.Implementation
{
    /// <summary>
    /// Static members exist once per closed generic type, so RestService&lt;Recipe&gt; and
    /// RestService&lt;Coupon&gt; keep separate static events and handler registrations.
    /// </summary>
    public abstract class RestService<T> : IRestService<T> where T : class, new()
    {
        public delegate void ErrorFunc(CustomHttpRequestException e);
        public delegate void BearerInvalidErrorFunc();
        public delegate void NetworkErrorFunc(HttpRequestException e);

        /// <summary>
        /// Raised by Request when no usable token is stored; being static, a handler set through
        /// any instance of the same closed type fires for all of them.
        /// </summary>
        public static event BearerInvalidErrorFunc OnBearerInvalidError;
        public static event NetworkErrorFunc OnNetworkError;

        /// <summary>
        /// Raised with the caught exception when a call sees a failing status; DeleteAsync and the
        /// raw-response method do not raise it.
        /// </summary>
        public event ErrorFunc OnResponseError;

        protected static int _customHttpRequestExceptionCounter = 0;

        protected ApplicationDbContext _applicationDbContext;
        protected IApplicationDatabase<OAuthToken> _oauthRepo;
        protected IApplicationDatabase<User> _userRepo;

        private readonly string _apiEndpoint;
        private readonly string _authenticationEndpoint;
        private readonly string _baseEndpoint;
        private readonly string _clientTokenHeaderName;
        /// <summary>
        /// Set only by the CustomPostAsync overload that posts to the bare service endpoint, and
        /// never cleared, so it can still hold a message from an earlier request.
        /// </summary>
        private string _currentError;

        protected abstract string ServiceEndpoint { get; }
        public string CurrentError => _currentError;

        protected RestService(ApplicationDbContext dbContext)
        {
            _baseEndpoint = RestConfig.BaseEndpoint;
            // The ServiceEndpoint override runs before the derived constructor body, so overrides
            // must not depend on derived fields; the subclasses return constants.
            _apiEndpoint = _baseEndpoint + GetServiceEndpoint();
            _authenticationEndpoint = RestConfig.AuthenticationUrl;
            _clientTokenHeaderName = RestConfig.ClientTokenHeaderName;
            _applicationDbContext = dbContext;

            _oauthRepo = dbContext.GetDb<OAuthToken>();
            _userRepo = dbContext.GetDb<User>();

            // Replaces JsonConvert.DefaultSettings for the whole process each time any service is
            // constructed.
            SetupJsonDeserializer();
        }

        public bool SetOnBearerTokenInvalidHandler(BearerInvalidErrorFunc bearerInvalidErrorFunc, bool multipleCallbacks = false)
        {
            // Refuses a second handler and returns false unless multipleCallbacks is set; true
            // means the handler was added.
            if (OnBearerInvalidError != null && !multipleCallbacks)
            {
                return false;
            }

            OnBearerInvalidError += bearerInvalidErrorFunc;
            return true;
        }

        public void SetOnErrorHandler(ErrorFunc func)
        {
            // Only the first handler is kept; later calls are ignored with nothing returned to
            // signal it.
            if (OnResponseError != null)
            {
                return;
            }

            OnResponseError += func;
        }

        public void SetOnNetworkErrorHandler(NetworkErrorFunc func)
        {
            // Same first-wins rule, but on the static event shared by every instance of this
            // closed type.
            if (OnNetworkError != null)
            {
                return;
            }

            OnNetworkError += func;
        }

        private string GetServiceEndpoint()
        {
            return ServiceEndpoint;
        }

        #region REST Api call methods
        /// <summary>
        /// Returns a stored unexpired token as-is and ignores any credentials. It logs in only when
        /// credentials are given and no valid token is stored. Otherwise it returns null, or a
        /// marker token when the stored one has expired.
        /// </summary>
        public async Task<OAuthToken> AuthenticateAsync(string username = null, string password = null)
        {
            OAuthToken bearerToken = await GetBearerTokenAsync();
            if (bearerToken != null)
            {
                var isExpired = await IsBearerTokenExpiredAsync(bearerToken);
                // return if we have an existing token
                if (!isExpired)
                {
                    return bearerToken;
                }

                // if no username or password, remove existing token and return
                if (username == null || password == null)
                {
                    await DestroyBearerTokenAsync();
                    var newBearerToken = new OAuthToken();
                    // The "-1" ExpiresIn is the marker Request checks to tell an expired session
                    // from a missing one; it is never stored.
                    newBearerToken.ExpiresIn = "-1";
                    return newBearerToken;
                }
            }

            if (username == null || password == null)
            {
                // No stored token and no credentials leaves nothing to authenticate with.
                return null;
            }

            // Convert the login credentials to a base64 String
            var basicAuthToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", username, password)));

            // Set up for a REST method call with authentication headers
            using (var httpClient = new HttpClient())
            {
                // Uses the scheme from RestConfig.AuthenticationType with the base64 credentials
                // and adds the configured client token header.
                SetupAuthRestRequest(httpClient, basicAuthToken);

                // Create form url encoded content
                var formContent = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string,string>("grant_type", RestConfig.GrantType)
                };

                // Api Call - form url encoded post request
                HttpResponseMessage response = null;
                try
                {
                    response = await httpClient.PostAsync(_authenticationEndpoint, new FormUrlEncodedContent(formContent));
                }
                catch (Exception ex)
                {
                    // Reported to the global network handler, as in Request, and login fails.
                    RestServiceExtensions.InvokeStaticNetworkErrorHandler(ex);
                    return null;
                }

                try
                {
                    await response.EnsureSuccessStatusCodeAsync();
                }
                catch (CustomHttpRequestException e)
                {
                    // A failing status reaches the instance error handler, and login yields null.
                    OnResponseError?.Invoke(e);

                    await response?.Content?.ReadAsStringAsync();
                    return null;
                }

                bearerToken = await response.DeserializeContentAsTypeAsync<OAuthToken>();

                if (bearerToken != null)
                {
                    // The receipt time is stamped locally because IsBearerTokenExpiredAsync
                    // measures ExpiresIn from it.
                    bearerToken.DateReceived = DateTimeOffset.Now;
                    // Old tokens are deleted first so GetFirstAsync finds the new one.
                    await DestroyBearerTokenAsync();
                    await _oauthRepo.AddAsync(bearerToken);
                }

                return bearerToken;
            }
        }

        public async Task<bool> DeleteAsync(ShortGuid id)
        {
            // DELETE goes to {service endpoint}/{id}.
            var requestUrl = string.Format("{0}/{1}", _apiEndpoint, id.ToString());
            var response = await Request(async (client) =>
            {
                return await client.DeleteAsync(requestUrl);
            });

            try
            {
                await response.EnsureSuccessStatusCodeAsync();
                return true;
            }
            catch (CustomHttpRequestException)
            {
                // A failing status gives false without raising OnResponseError.
                return false;
            }
            
        }

        public Task DestroyBearerTokenAsync()
        {
            // Removes every stored token, so authenticated requests fail until AuthenticateAsync
            // is given credentials again.
            return _oauthRepo.DeleteAllAsync();
        }

        public async Task<PagingDTO<T>> FindAsync(int? page = null, int? pageCount = null, string filter = null)
        {
            var response = await Request(async (client) =>
            {
                return await client.GetAsync(_apiEndpoint);
            });

            try
            {
                await response.EnsureSuccessStatusCodeAsync();
            }
            catch (CustomHttpRequestException e)
            {
                OnResponseError?.Invoke(e);
                return null;
            }

            return await response.DeserializeContentAsTypeAsync<PagingDTO<T>>();
        }
        
        /// <summary>
        /// Virtual so a subclass can change how the full list is fetched; it GETs the bare service
        /// endpoint and expects a paged wrapper.
        /// </summary>
        public virtual async Task<PagingDTO<T>> GetAllAsync()
        {
            var response = await Request(async (client) =>
            {
                return await client.GetAsync(_apiEndpoint);
            });

            try
            {
                await response.EnsureSuccessStatusCodeAsync();
            }
            catch (CustomHttpRequestException e)
            {
                OnResponseError?.Invoke(e);
                return null;
            }

            return await response.DeserializeContentAsTypeAsync<PagingDTO<T>>();
        }

        public async Task<T> GetAsync(ShortGuid id)
        {
            // GET {service endpoint}/{id}; a failing status raises OnResponseError and returns
            // null.
            var requestUrl = string.Format("{0}/{1}", _apiEndpoint, id.ToString());
            var response = await Request(async (client) =>
            {
                return await client.GetAsync(requestUrl);
            });

            try
            {
                await response.EnsureSuccessStatusCodeAsync();
            }
            catch (CustomHttpRequestException e)
            {
                OnResponseError?.Invoke(e);
                return null;
            }

            return await response.DeserializeContentAsTypeAsync<T>();
        }

        public Task<OAuthToken> GetBearerTokenAsync()
        {
            // Reads the first token in the local store; AuthenticateAsync clears the store before
            // adding a token.
            return _oauthRepo?.GetFirstAsync();
        }

        public async Task<bool> IsBearerTokenExpiredAsync(OAuthToken bearerToken = null)
        {
            // A missing argument falls back to the stored token; with none at all, the token
            // counts as expired.
            bearerToken = bearerToken ?? await GetBearerTokenAsync();
            if (bearerToken == null)
            {
                return true;
            }

            // ExpiresIn is a string of seconds parsed with the current culture; a null or
            // non-numeric value makes double.Parse throw.
            var expiresIn = double.Parse(bearerToken.ExpiresIn);
            // Expiry is DateReceived plus ExpiresIn, converted to UTC so the hour checks below
            // work on UTC hours.
            var expDate = bearerToken.DateReceived
                .AddSeconds(expiresIn)
                .ToUniversalTime();

            var now = DateTimeOffset.Now.ToUniversalTime();

            // Tokens lasting over 172800 seconds (two days) are treated as expiring at hour 03 UTC
            // of the expiry day, or of the day before when expiry falls before 03:00; minutes and
            // seconds are kept. For example, 14:25:10 becomes 03:25:10 the same day, and 01:40:00
            // becomes 03:40:00 the previous day.
            if(expiresIn > 172800) {

            	// Set default expiration for a 3am refresh, the last one before the token runs out
				var defaultExpirationHour = 3;

				if(expDate.Hour < defaultExpirationHour) {
					expDate = expDate.AddDays(-1);
				}
				expDate = expDate.AddHours(-expDate.Hour);
				expDate = expDate.AddHours(defaultExpirationHour);
			
            }


            // Shorter tokens expire exactly at DateReceived plus ExpiresIn.
            return expDate < now;
        }

        public Task<T> PostAsync(T postObject)
        {
            // Posts the entity to the bare service endpoint with authentication and returns the
            // server's copy, or null.
            return CustomPostAsync<T>(postObject, true);
        }

        public async Task<T> CustomPostAsync<E>(E postObject, bool withAuth = true) where E : class
        {
            // Serialised with the global settings from SetupJsonDeserializer: snake-case names,
            // with nulls left out.
            var json = JsonConvert.SerializeObject(postObject);

            // The body is plain UTF-8 JSON; no compression is applied.
            var jsonContent = new StringContent(json, Encoding.UTF8, RestConfig.RestContentType);
            var response = await Request(async (client) =>
            {
                return await client.PostAsync(_apiEndpoint, jsonContent);
            }, withAuth);

            try
            {
                await response.EnsureSuccessStatusCodeAsync();
            }

            catch (CustomHttpRequestException e)
            {
                // Looks for a Message in the error body and falls back to the raw text. It stores
                // the result in CurrentError before raising OnResponseError.
                var err = (await response.DeserializeContentAsTypeAsync<HttpRequestErrorMessage>())?.Message;
                if (err == null)
                {
	                err = await response.Content.ReadAsStringAsync();
                }
                _currentError = err;
                OnResponseError?.Invoke(e);

                return null;
            }

            return await response.DeserializeContentAsTypeAsync<T>();
        }

        public Task<T> CustomPostAsync<E>(E postObject, ShortGuid id, string customEndpoint, bool withAuth = true) where E : class
        {
            // Passes the ShortGuid through as the generic route value; the next overload fills in
            // T as the result type.
            return CustomPostAsync<E, ShortGuid>(postObject, id, customEndpoint, withAuth);
        }

        public Task<T> CustomPostAsync<E, F>(E postObject, F routeValue, string customEndpoint, bool withAuth = true) where E: class
        {
            return CustomPostAsync<T, E, F>(postObject, routeValue, customEndpoint, withAuth);
        }

        public async Task<D> CustomPostAsync<D, E, F>(E postObject, F routeValue, string customEndpoint, bool withAuth = true)
            where D: class
        {
            // D is the response type, E the body and F the route value; E is unconstrained, so a
            // bare number can be posted.
            var json = JsonConvert.SerializeObject(postObject);

            var jsonContent = new StringContent(json, Encoding.UTF8, RestConfig.RestContentType);

            string endpoint = _apiEndpoint ?? "";
            // The route value is URL-encoded and placed before the action, so route "name" with
            // action "filter" gives {service endpoint}/name/filter; a null route value is skipped.
            if (routeValue != null)
            {
                endpoint += "/" + WebUtility.UrlEncode(routeValue.ToString());
            }
            endpoint += "/" + customEndpoint;

            var response = await Request(async (client) =>
            {
                return await client.PostAsync(endpoint, jsonContent);
            }, withAuth);

            try
            {
                await response.EnsureSuccessStatusCodeAsync();
            }

            catch (CustomHttpRequestException e)
            {
                OnResponseError?.Invoke(e);

                return null;
            }

            return await response.DeserializeContentAsTypeAsync<D>();
        }

        public async Task PutAsync(T putObject)
        {
            var response = await Request(async (client) =>
            {
                // The body is written by JsonMediaTypeFormatter, not by
                // JsonConvert.SerializeObject as in the POST methods.
                return await client.PutAsync(_apiEndpoint, putObject, new JsonMediaTypeFormatter());
            });

            try
            {
                await response.EnsureSuccessStatusCodeAsync();
            }
            catch (CustomHttpRequestException e)
            {
                // Failure is reported only through OnResponseError; the Task completes normally
                // either way.
                OnResponseError?.Invoke(e);
            }
        }

        // Performs query on custom endpoint using ID 
        public Task<E> RequestCustomEndpoint<E>(ShortGuid id, string customEndpoint, bool withAuth = true) where E : class
        {
            return RequestCustomEndpoint<E, ShortGuid>(id, customEndpoint, withAuth);
        }

        // Performs query on custom endpoint using any object
        public async Task<E> RequestCustomEndpoint<E, D>(D id, string customEndpoint, bool withAuth = true) 
            where E : class
            where D : class
        {
            // Gets the raw response, then applies the usual status check, handler and
            // deserialisation.
            var response = await RequestCustomEndpointWithoutDeserializeAsync<D>(
                id,
                customEndpoint,
                withAuth
                );

            try
            {
                await response.EnsureSuccessStatusCodeAsync();
            }
            catch (CustomHttpRequestException e)
            {
                OnResponseError?.Invoke(e);
                return null;
            }

            return await response.DeserializeContentAsTypeAsync<E>();
        }

        public async Task<HttpResponseMessage> RequestCustomEndpointWithoutDeserializeAsync<D>(D id, string customEndpoint, bool withAuth = true)
            where D : class
        {
            // The id is inserted with ToString and without URL encoding, unlike CustomPostAsync,
            // giving {service endpoint}/{id}/{action}.
            var requestUrl = string.Format("{0}/{1}/{2}", _apiEndpoint, id, customEndpoint);
            return await Request(async (client) =>
            {
                return await client.GetAsync(requestUrl);
            }, withAuth);
        }
        #endregion

        private async Task<HttpResponseMessage> Request(Func<HttpClient, Task<HttpResponseMessage>> clientMethodCall, bool withAuth = true)
        {
            // A new handler and client are made per call, with gzip and deflate responses
            // decompressed automatically; both are disposed when the using block ends.
            var handler = new HttpClientHandler()
            {
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };

            using (var httpClient = new HttpClient(handler))
            {
                httpClient.DefaultRequestHeaders.Clear();
                
                if (withAuth)
                {
                    // Authenticate and get tokens
                    var authentication = await this.AuthenticateAsync();
                    // Called without credentials, AuthenticateAsync passes back only a stored
                    // unexpired token. Null (no token) or the "-1" marker (expired token) aborts
                    // the call.
                    if (authentication == null || authentication.ExpiresIn == "-1") {
                        if(authentication?.ExpiresIn == "-1") {
                            await DestroyBearerTokenAsync();
                        }
                        // Both the per-type static event and the global handler in
                        // RestServiceExtensions fire, and the caller receives a null response.
                        OnBearerInvalidError?.Invoke();
                        RestServiceExtensions.InvokeStaticBearerErrorHandler();
                        return null;
                    }

                    SetupRestRequest(httpClient, authentication);

                }


                // The UserId header is added after SetupRestRequest because that method clears the
                // default headers; it is also sent on unauthenticated calls.
                var user = await _userRepo.GetFirstAsync();
                if (user?.Id != null)
                {
                    httpClient.DefaultRequestHeaders.Add("UserId", user.Id.ToString());
                }

                try
                {
                    var result = await clientMethodCall(httpClient);
                    // Failing statuses are only reported here, not thrown; the response still goes
                    // back for the caller's own status check.
                    CheckForResponseErrorAndReport(result);
                    return result;
                }

                catch (Exception ex)
                {
                    // Any exception from the send, network or otherwise, goes to the global
                    // network handler and becomes a null response.
                    RestServiceExtensions.InvokeStaticNetworkErrorHandler(ex);
                    return null;
                }
            }
        }

        private void SetupAuthRestRequest(HttpClient client, string basicAuthToken = null)
        {
            client.BaseAddress = new Uri(_authenticationEndpoint);

            // Clear any previous headers
            client.DefaultRequestHeaders.Clear();
            client.DefaultRequestHeaders.Accept.Clear();

            // Set up authentication header
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                RestConfig.AuthenticationType,
                basicAuthToken
                );

            client.DefaultRequestHeaders.Add(
                _clientTokenHeaderName,
                RestConfig.ClientToken
                );

            client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue(RestConfig.RestContentType)
                );
        }

        private void SetupJsonDeserializer()
        {
            var jsonSettings = new JsonSerializerSettings();

            // Property names are mapped with the snake-case resolver and nulls are omitted when
            // serialising.
            jsonSettings.ContractResolver = new SnakeCasePropertyNamesContractResolver();
            jsonSettings.NullValueHandling = NullValueHandling.Ignore;

            // The lambda returns this one settings object, so the most recently constructed
            // service's settings apply to every JsonConvert call that uses defaults.
            JsonConvert.DefaultSettings = () => jsonSettings;
        }


        private void SetupRestRequest(HttpClient client, OAuthToken bearerToken)
        {
            client.BaseAddress = new Uri(_apiEndpoint);

            // Clear any previous headers
            client.DefaultRequestHeaders.Clear();
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.AcceptEncoding.Clear();

            // Add headers for media type and compression
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(RestConfig.RestContentType));
            // Requests the configured compression; the handler built in Request decodes gzip and
            // deflate.
            client.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue(RestConfig.DefaultCompression));

            if (bearerToken != null)
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(bearerToken.TokenType, bearerToken.AccessToken);
            }
            
        } // end of SetupRestRequest method

        private void CheckForResponseErrorAndReport(HttpResponseMessage response)
        {
            // Error condition handled elsewhere
            if (response?.IsSuccessStatusCode ?? true)
            {
                return;
            }

            // Builds an HttpRequestException whose message is the status name and URI, for example
            // "[NotFound] " plus the URI for a 404, with status, URI and method attached as
            // properties.
            var code = response.StatusCode.ToString();
            var method = response.RequestMessage.Method.ToString();
            var requestUri = response.RequestMessage?.RequestUri?.ToString();
            var ex = new HttpRequestException("[" + code + "] " + requestUri);

            var props = new Dictionary<string, string>();
            props.Add("StatusCode", code);
            props.Add("RequestUri", requestUri);
            props.Add("Method", method);

            // The exception is only recorded with App Center Crashes and is never thrown.
            Crashes.TrackError(ex, props);
        }

    }
}
