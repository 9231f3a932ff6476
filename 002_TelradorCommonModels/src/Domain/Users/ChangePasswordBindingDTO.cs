/*
 * Carries an email and a new password, with no checks of its own.
 */
namespace Telrador.Common.Models.Domain.Users
{
    public class ChangePasswordBindingDTO
    {
        public string Email { get; set; }
        public string NewPassword { get; set; }
    }
}
