/*
 * Media item with a title, description and category. It holds no file or comment link, while
 * MediaComment rows carry a MediaId.
 */
using Telrador.Common.Models.Enum;
using System;

using SQLite;

namespace Telrador.Common.Models.Media
{
    public partial class Media
    {
        public MediaCategory Category { get; set; }
        public string Description { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Title { get; set; }
    }
}
