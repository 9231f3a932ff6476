/*
 * Checks whether the backend supports this app version with one GET request per call, using a new
 * HttpClient each time, and treats failures as supported.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Telrador.Common.Services.Config;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;

namespace Telrador.Common.Services.Implementation
{
    /// <summary>
    /// Asks the backend whether it still supports this app version.
    /// </summary>
    public class RemoteConfigurationService : IRemoteConfigurationService
    {
        private readonly string _appVersion;

        public RemoteConfigurationService(string appVersion)
        {
            _appVersion = appVersion;
        }

        public async Task<bool> IsAppVersionSupportedByApi()
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // For example, version "1.4.2" requests BaseEndpoint +
                    // "appversion/1.4.2/supported"; a 500 status or a "true" body gives true,
                    // while a 200 status with body "false" gives false.
                    var response = await httpClient.GetAsync($"{RestConfig.BaseEndpoint}appversion/{_appVersion}/supported");
                    // Only an explicit "false" from the server stops the app.
                    return !response.IsSuccessStatusCode || await response.Content.ReadAsStringAsync() != "false";
                }
            }
            catch (Exception e)
            {
                RestServiceExtensions.InvokeStaticNetworkErrorHandler(e);
                // A network error or any other exception is passed to the shared handler and
                // counts as supported.
                return true;
            }
        }
    }
}
