/*
 * Assigns a SupplementType to a supplement. Both objects are marked Ignore, so SupplementId and
 * SupplementTypeId are the stored links.
 */
using System;

using SQLite;

namespace Telrador.Common.Models.Supplements
{
    public partial class SupplementClassification
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public virtual Supplement Supplement { get; set; }
        public Guid SupplementId { get; set; }
        public Guid SupplementTypeId { get; set; }
		[Ignore]
        public virtual SupplementType Type { get; set; }

    }
}
