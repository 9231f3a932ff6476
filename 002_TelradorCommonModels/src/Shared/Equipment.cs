/*
 * Equipment row with a creator and an EquipmentType property named ExerciseOrRecipe. Creator is
 * marked Ignore, and Id carries no PrimaryKey attribute.
 */
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Users;
using System;

using SQLite;

namespace Telrador.Common.Models.Shared
{
    public partial class Equipment
    {
		[Ignore]
        public virtual User Creator { get; set; }
        public Guid CreatorId { get; set; }
        public EquipmentType ExerciseOrRecipe { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
