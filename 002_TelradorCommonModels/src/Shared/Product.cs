/*
 * Product row keyed by a long rather than a Guid, with one price field per currency and
 * ProductType held as a bare int.
 */
using SQLite;

namespace Telrador.Common.Models.Shared
{
    public partial class Product
    {
        public string Description { get; set; }
        [PrimaryKey]
        public long Id { get; set; }
        public float PriceAED { get; set; }
        public float PriceEUR { get; set; }
        public float PriceUSD { get; set; }
        public string ProductName { get; set; }
        public int ProductType { get; set; }
    }
}
