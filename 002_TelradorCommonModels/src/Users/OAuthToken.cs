/*
 * Stores a received token with its type and the time it was received. ExpiresIn is a string, so
 * working out the expiry means parsing it first.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class OAuthToken
    {
        public string AccessToken { get; set; }
        public DateTimeOffset DateReceived { get; set; }
        public string ExpiresIn { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public string TokenType { get; set; }
    }
}
