/*
 * Starts the password reset. The email is sent to the backend for a reset code. If no code comes
 * back, the field is marked invalid. If a code comes back, the email and code travel as extras to
 * ForgotPasswordCodeActivity.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Asks the backend for a password reset code and passes it on to the code screen, which
    /// compares the user's entry with it.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ForgotPasswordEmailActivity : BaseActivity
    {
        private readonly IUserService _userService;

        public ForgotPasswordEmailActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_ForgotPasswordEmail);

            EditText emailField = FindViewById<EditText>(Resource.Id.Email);
            TextView emailMessage = FindViewById<TextView>(Resource.Id.EmailMessage);
            Button resetPasswordButton = FindViewById<Button>(Resource.Id.ResetPassword);

            _base.SetHeadingTypeFace(null, new List<TextView>() { resetPasswordButton }, null);

            resetPasswordButton.Click += async (sender, e) =>
            {
                // An unknown email gives no code.
                var code = await _userService.GetPasswordResetCodeAsync(emailField.Text);
                // The third argument decides validity: a null code shows the field's error
                // message, and a code hides it again.
                _base.SetInputInvalidMessageVisibility(emailField, emailMessage, code != null);
                if (code != null)
                {
                    var intent = new Intent(this, typeof(ForgotPasswordCodeActivity));
                    intent.PutExtra("Email", emailField.Text);
                    // The code itself is handed to the next screen, which checks the user's entry
                    // against it.
                    intent.PutExtra("Code", code);
                    // This screen is not finished, so Back from the code screen returns here with
                    // the email still filled in.
                    StartActivity(intent);
                }
            };
        }
    }
}
