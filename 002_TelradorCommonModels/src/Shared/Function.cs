/*
 * Lookup row for functions, keyed by Guid, holding Abrv and Name.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Shared
{
    public partial class Function
    {
        public string Abrv { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
