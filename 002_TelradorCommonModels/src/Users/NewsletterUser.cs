/*
 * Newsletter subscriber row holding one email, keyed by Guid.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class NewsletterUser
    {
        public string Email { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
    }
}
