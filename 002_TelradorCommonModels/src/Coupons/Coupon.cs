using Telrador.Common.Models.Users;
using SQLite;
using System;

namespace Telrador.Common.Models.Coupons
{
    /// <summary>
    /// Coupon stored locally. Its redemption is inferred from UserCoupon, which is not stored and
    /// must be loaded separately.
    /// </summary>
    public class Coupon
    {
        /// <summary>
        /// Coupon code
        /// </summary>
        public string CouponCode
        {
            get;
            set;
        }

        /// <summary>
        /// Create date
        /// </summary>
        public DateTimeOffset CreatedDate
        {
            get;
            set;
        }

        /// <summary>
        /// Primary key
        /// </summary>
        [PrimaryKey]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// If it's redeemed then it's not null
        /// </summary>
        [Ignore]
        public virtual UserCoupon UserCoupon
        {
            get;
            set;
        }
    }
}
