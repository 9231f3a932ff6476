/*
 * Coupon calls against the coupons endpoint, built on RestService: one checks existence by status
 * code alone, the other posts a redemption and treats any parsed reply as success.
 */
using Newtonsoft.Json.Serialization;
using Telrador.Common.Data.Context;
using Telrador.Common.Models.Coupons;
using Telrador.Common.Services.Config;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Telrador.Common.Services.Implementation
{
    public class CouponService : RestService<Coupon>, ICouponService
    {
        public CouponService(ApplicationDbContext dbContext) : base(dbContext)
        {
        }

        protected override string ServiceEndpoint { get => "coupons"; }

        /// <summary>
        /// Checks if a coupon exists.
        /// </summary>
        /// <param name="couponCode">The coupon code</param>
        public async Task<bool> CheckCouponExistsAsync(string couponCode)
        {
            // Sends an unauthenticated GET to the coupons endpoint followed by the code and
            // /exists; the body is never read.
            var result = await RequestCustomEndpointWithoutDeserializeAsync<string>(
                couponCode,
                "exists",
                false
                );
            // A null response, which Request returns after any exception, counts as not existing,
            // as does a failing status.
            return result?.IsSuccessStatusCode ?? false;
        }

        /// <summary>
        /// Redeems a coupon for the requested user.
        /// </summary>
        /// <param name="userEmail">The user email</param>
        /// <param name="couponCode">The coupon code</param>
        public async Task<bool> RedeemCouponAsync(string userEmail, string couponCode)
        {
            var redeemData = new
            {
                UserEmail = userEmail,
                CouponCode = couponCode
            };

            // Posts the anonymous object to the redeem action without a bearer token; its property
            // names go through the snake-case settings RestService installs.
            var redeemResult = await CustomPostAsync<object>(
                redeemData,
                null,
                "redeem",
                false
                );

            // A failing status makes CustomPostAsync return null, so only a deserialised Coupon
            // means success.
            return redeemResult != null;
        }
    }
}
