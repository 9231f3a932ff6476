/*
 * Records a coupon redemption by user and coupon id, with a ReedemDate. Both objects are marked
 * Ignore, and the class has no Id or PrimaryKey.
 */
using Telrador.Common.Models.Coupons;
using System;

using SQLite;

namespace Telrador.Common.Models.Users
{
    public partial class UserCoupon
    {
        [Ignore]
        public Coupon Coupon { get; set; }
        public Guid CouponId { get; set; }
        public DateTimeOffset ReedemDate { get; set; }
        [Ignore]
        public User User { get; set; }
        public Guid UserId { get; set; }
    }
}
