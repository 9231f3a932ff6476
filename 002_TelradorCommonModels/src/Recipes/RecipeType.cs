/*
 * Lookup row for recipe types, keyed by Guid, holding Abrv and Name.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Recipes
{
    public partial class RecipeType
    {
        public string Abrv { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
