/*
 * Extension methods that turn an HttpResponseMessage into either a typed object or an exception.
 * DeserializeContentAsTypeAsync reads the body as a string and parses it as JSON. It returns null
 * for a null response or content, blank text, or any parse failure. EnsureSuccessStatusCodeAsync
 * throws CustomHttpRequestException for a null response or a non-success status. The exception
 * carries the body text, or the status name when there is no content.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Telrador.Common.Services.Implementation;

namespace Telrador.Common.Services.Extensions
{
    public static class HttpResponseMessageExtensions
    {
        public static async Task<T> DeserializeContentAsTypeAsync<T>(this HttpResponseMessage response)
            where T : class
        {
            if (response?.Content == null)
            {
                return null;
            }
            var messageAsString = await response.Content.ReadAsStringAsync();

            if (string.IsNullOrWhiteSpace(messageAsString))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(messageAsString);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task EnsureSuccessStatusCodeAsync(this HttpResponseMessage response)
        {
            if (response == null)
            {
                // The exception is built with the null response itself.
                throw new CustomHttpRequestException(response, "Response cannot be null!!!");
            }
            if (!response.IsSuccessStatusCode)
            {
                var statusCode = response.StatusCode.ToString();
                string errorMessage = null;
                if (response.Content != null)
                {
                    errorMessage = await response.Content.ReadAsStringAsync();
                }

                // An empty body yields an empty message, not the status name, because ?? only
                // replaces null.
                throw new CustomHttpRequestException(response, errorMessage ?? statusCode);
            }
        }
    }
}
