/*
 * Links equipment to a recipe by id. Equipment is marked Ignore, so EquipmentId is stored instead
 * of the object.
 */
using Telrador.Common.Models.Shared;
using System;

using SQLite;

namespace Telrador.Common.Models.Recipes
{
    public partial class RecipeEquipment
    {
        public Guid EquipmentId { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual Equipment Equipment { get; set; }

        public Guid RecipeId { get; set; }
    }
}
