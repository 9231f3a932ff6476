/*
 * A one-field model holding an error message string.
 */
namespace Telrador.Common.Services.Models
{
    public class HttpRequestErrorMessage
    {
        public string Message { get; set; }
    }
}
