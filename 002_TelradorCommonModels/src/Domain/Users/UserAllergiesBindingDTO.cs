/*
 * Pairs one user id with an array of Guid references, and checks neither here.
 */
using System;

namespace Telrador.Common.Models.Domain.Users
{
    public class UserAllergiesBindingDTO
    {
        public Guid[] References { get; set; }
        public Guid UserId { get; set; }
    }
}
