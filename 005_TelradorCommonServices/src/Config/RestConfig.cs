/*
 * Holds fixed HTTP settings for the REST client and builds its URLs from them. The base URL comes
 * from the TELRADOR_API_URL environment variable when it is set, otherwise from protocol and host.
 * The authentication and versioned endpoints are appended to that base, and the variable is read
 * again on every property access.
 */
namespace Telrador.Common.Services.Config
{
    public static class RestConfig
    {
        #region Static strings

        //authentication endpoints
        public static readonly string AuthenticationContentType = "application/x-www-form-urlencoded";
        public static readonly string AuthenticationType = "Basic";
        public static readonly string GrantType = "password";

        //rest endpoints
        public static readonly string RestContentType = "application/json";

        #endregion

        #region Variables

        private static readonly string _apiBaseUrl = "api.backend.example";
        private static readonly int _apiVersion = 1;
        private static readonly string _protocol = "https";

        //authentication endpoint
        public static string AuthenticationEndpoint = "authentication";
        public static string ClientToken = "test_token";
        public static string ClientTokenHeaderName = "Client-Token";
        public static string DefaultCompression = "gzip";

        #endregion

        #region Evaluated properties


        public static string AuthenticationUrl
        {
            get { return BaseUrlEndpoint + AuthenticationEndpoint; }
        }

        public static string BaseEndpoint => $"{BaseUrlEndpoint}v{_apiVersion}/";

        /// <summary>
        /// The environment value is used as given, so it must end with a slash for the
        /// concatenations above to form correct paths.
        /// </summary>
        public static string BaseUrlEndpoint => System.Environment.GetEnvironmentVariable("TELRADOR_API_URL") ?? $"{_protocol}://{_apiBaseUrl}/";
        #endregion
    }
}
