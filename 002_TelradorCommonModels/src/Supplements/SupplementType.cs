/*
 * Lookup row for supplement types, keyed by Guid, holding Abrv and Name.
 */
using Telrador.Common.Models.Shared;
using System;

using SQLite;

namespace Telrador.Common.Models.Supplements
{
    public partial class SupplementType
    {
        public string Abrv { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
