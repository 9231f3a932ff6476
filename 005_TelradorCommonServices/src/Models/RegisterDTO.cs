/*
 * Holds the email and password used for registration.
 */
namespace Telrador.Common.Services.Models
{
    public class RegisterDTO
    {
        public string Email { get; set; }

        public string Password { get; set; }
    }
}
