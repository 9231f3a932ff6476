/*
 * The last step of the password reset. It sends the "Email" extra and the typed password to the
 * user service; on success it opens the confirmation screen, otherwise it shows a toast.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Sets a new password for the account of the Email extra, then shows the confirmation screen.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NewPasswordActivity : BaseActivity
    {
        private readonly IUserService _userService;

        public NewPasswordActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_NewPassword);

            // The account to change comes only from this extra, set by an earlier reset screen.
            var email = Intent.GetStringExtra("Email");
            EditText passwordField = FindViewById<EditText>(Resource.Id.Password);
            Button setPasswordButton = FindViewById<Button>(Resource.Id.SetPassword);

            _base.SetHeadingTypeFace(null, new List<TextView>() { setPasswordButton }, null);

            setPasswordButton.Click += async (sender, e) =>
            {
                // The service reports success as a bool, and only true moves on.
                if (await _userService.ChangePasswordAsync(new ChangePasswordBindingDTO { Email = email, NewPassword = passwordField.Text }))
                {
                    StartActivity(new Intent(this, typeof(PasswordChangedActivity)));
                    // Finishing on success means Back from the confirmation screen doesn't return
                    // to the password form.
                    Finish();
                }
                else
                {
                    // A generic message; the reason for the failure is not shown.
                    Toast.MakeText(this, GetString(Resource.String.error_message), ToastLength.Long).Show();
                }
            };
        }
    }
}
