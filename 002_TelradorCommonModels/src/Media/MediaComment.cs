/*
 * A user's comment on a media item, with the time it was sent. User is marked Ignore, so UserId
 * and MediaId are the stored links.
 */
using Telrador.Common.Models.Users;
using System;

using SQLite;

namespace Telrador.Common.Models.Media
{
    public partial class  MediaComment
    {
        public string Comment { get; set; }
        public DateTime DateSent { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public Guid MediaId { get; set; }
        [Ignore]
        public virtual User User { get; set; }
        public Guid UserId { get; set; }
    }
}
