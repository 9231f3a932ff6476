/*
 * Creates an account. The password and its confirmation must match, and the coupon is checked with
 * the coupon service before any registration call. After a successful registration the coupon is
 * redeemed, and SignInActivity opens with the email as an extra.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// A new account: the two passwords must match and the coupon must exist; after registering,
    /// the coupon is redeemed and sign-in opens with the email filled in.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RegistrationActivity : BaseActivity
    {
        private readonly IUserService _userService;
        private readonly ICouponService _couponService;

        public RegistrationActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
            _couponService = TinyIoCContainer.Current.Resolve<ICouponService>();
        }

        /// <summary>
        /// The landing screen finished itself when it opened this one, so Back restarts it
        /// explicitly rather than leaving the app.
        /// </summary>
        public override void OnBackPressed()
        {
            StartActivity(new Intent(this, typeof(LandingActivity)));
            Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_Registration);

            EditText emailField = FindViewById<EditText>(Resource.Id.Email);
            EditText passwordField = FindViewById<EditText>(Resource.Id.Password);
            EditText confirmPasswordField = FindViewById<EditText>(Resource.Id.ConfirmPassword);
            EditText couponField = FindViewById<EditText>(Resource.Id.Coupon);
            TextView couponMessage = FindViewById<TextView>(Resource.Id.CouponMessage);
            Button registerButton = FindViewById<Button>(Resource.Id.Register);

            _base.SetHeadingTypeFace(null, new List<TextView>() { registerButton }, null);

            registerButton.Click += async (sender, e) =>
            {
                // An exact string comparison. Two empty fields count as matching.
                if (passwordField.Text != confirmPasswordField.Text)
                {
                    Toast.MakeText(this, GetString(Resource.String.error_password_match), ToastLength.Long).Show();
                    return;
                }

                // The coupon is checked before the account is created, so an unknown coupon never
                // leads to a registration call.
                var couponExists = await _couponService.CheckCouponExistsAsync(couponField.Text);
                _base.SetInputInvalidMessageVisibility(couponField, couponMessage, couponExists);
                if (!couponExists)
                {
                    return;
                }

                // The button stays disabled while the account is created, so it isn't sent twice.
                registerButton.Enabled = false;
                var registered = await _userService.RegisterUserAsync(new RegisterDTO { Email = emailField.Text, Password = passwordField.Text });
                if (!registered)
                {
                    // The service's CurrentError becomes the toast text. The button is re-enabled
                    // so the user can correct the form and retry.
                    Toast.MakeText(this, _userService.CurrentError, ToastLength.Long).Show();
                    registerButton.Enabled = true;
                    return;
                }

                // Redeemed only after registration succeeds. Its result is not checked before
                // moving on.
                await _couponService.RedeemCouponAsync(emailField.Text, couponField.Text);

                var intent = new Intent(this, typeof(SignInActivity));
                // Passed under the key "email", in lower case.
                intent.PutExtra("email", emailField.Text);
                StartActivity(intent);
                Finish();
            };
        }
    }
}
