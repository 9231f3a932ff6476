using System;
using System.Net.Http;


namespace Telrador.Common.Services.Extensions
{
    /// <summary>
    /// Raised for non-success responses so handlers can inspect the full response.
    /// </summary>
    public class CustomHttpRequestException : Exception
    {
        #region Constructors

        public CustomHttpRequestException(HttpResponseMessage responseMessage, string message = "")
            : base(message)
        {
            // New instances of the HttpResponseMessage class are created
            // on every HTTP request/response and are short-lived, so we
            // can simply hold on to the reference for potential later use.
            ResponseMessage = responseMessage;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Private setter: set only by the constructor.
        /// </summary>
        public HttpResponseMessage ResponseMessage { get; private set; }

        #endregion
    }
}
