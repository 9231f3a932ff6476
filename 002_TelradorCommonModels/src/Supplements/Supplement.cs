/*
 * Supplement row with text fields, an OrderIndex and a daily quantity. FeaturedImage and
 * SupplementType are marked Ignore, so the nullable FeaturedImageId and SupplementTypeId are what
 * persists.
 */
using Telrador.Common.Models.Media;
using SQLite;
using System;

namespace Telrador.Common.Models.Supplements
{
    public partial class Supplement
    {
        public string Description { get; set; }
        [Ignore]
        public MediaFile FeaturedImage { get; set; }
        public Guid? FeaturedImageId { get; set; }
        [PrimaryKey]
        public Guid Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A string, unlike the int QuantityPerDay, so it can't be used in arithmetic without
        /// parsing.
        /// </summary>
        public string NormQuantity { get; set; }
        public string Note { get; set; }
        public int OrderIndex { get; set; }
        public int QuantityPerDay { get; set; }
        [Ignore]
        public virtual SupplementType SupplementType { get; set; }
        public Guid SupplementTypeId { get; set; }
    }
}
