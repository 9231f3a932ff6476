/*
 * Nutrient row for sqlite-net with rating scales, calories per unit, a free-text Properties string
 * and a unit. Creator and Type are marked Ignore, so CreatorId and TypeId are what is stored.
 */
using System;

using SQLite;
using Telrador.Common.Models.Users;

namespace Telrador.Common.Models.Nutrients
{
    public partial class Nutrient
    {
        /// <summary>
        /// Enum here binds to the Telrador.Common.Models.Enum namespace, because enclosing
        /// namespaces are searched before the System using directive.
        /// </summary>
        public Enum.YesNoScale Alergenic { get; set; }
        public Enum.AverageRating AverageRating { get; set; }
        public Enum.YesNoScale Carcinogenic { get; set; }
        [Ignore]
        public virtual User Creator { get; set; }
        public Guid CreatorId { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public float KcalPerUnit { get; set; }
        public string Name { get; set; }
        public string Properties { get; set; }
        [Ignore]
        public virtual NutrientType Type { get; set; }
        public Guid TypeId { get; set; }
        public Enum.UnitType Unit { get; set; }
    }
}
