using Telrador.Common.Models.Media;
using SQLite;
using System;

namespace Telrador.Common.Models.Supplements
{
    public partial class Supplement
    {
        public string Description { get; set; }
        /// <summary>
        /// Not marked Ignore, unlike the navigation properties in most other models, so SQLite-net
        /// will try to map this object type as a column.
        /// </summary>
        public MediaFile FeaturedImage { get; set; }
        /// <summary>
        /// Nullable, so a supplement may have no featured image.
        /// </summary>
        public Guid? FeaturedImageId { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string NormQuantity { get; set; }
        public string Note { get; set; }
        public int OrderIndex { get; set; }
        public int QuantityPerDay { get; set; }
        /// <summary>
        /// Also not marked Ignore, so it is mapped the same way as FeaturedImage.
        /// </summary>
        public virtual SupplementType SupplementType { get; set; }
        public Guid SupplementTypeId { get; set; }
    }
}
