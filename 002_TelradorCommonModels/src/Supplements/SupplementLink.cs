/*
 * Stores one Link string of a given type for a supplement, tied to it by SupplementId.
 */
using Telrador.Common.Models.Enum;
using System;

using SQLite;

namespace Telrador.Common.Models.Supplements
{
    public class SupplementLink
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Link { get; set; }
        public Guid SupplementId { get; set; }
        public LinkType Type { get; set; }

    }
}
