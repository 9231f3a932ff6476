/*
 * Lookup row for countries, keyed by Guid, holding Abrv and Name.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Shared
{
    public partial class Country
    {
        public string Abrv { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
