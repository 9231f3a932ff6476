using Telrador.Common.Models.Coupons;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Interfaces
{
    /// <summary>
	/// The coupon service interface.
	/// </summary>
	public interface ICouponService : IRestService<Coupon>
    {
        /// <summary>
        /// Redeems the coupon async.
        /// </summary>
        /// <returns>True if redeemed.</returns>
        /// <param name="userEmail">User email.</param>
        /// <param name="couponCode">Coupon code.</param>
        Task<bool> RedeemCouponAsync(string userEmail, string couponCode);

        /// <summary>
        /// Checks if coupon with specified code exists.
        /// </summary>
        /// <returns>True if exists, false if not</returns>
        /// <param name="couponCode">Coupon code.</param>
        Task<bool> CheckCouponExistsAsync(string couponCode);
    }
}
