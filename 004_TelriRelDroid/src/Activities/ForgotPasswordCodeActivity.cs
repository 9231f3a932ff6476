/*
 * Code-entry step of a password reset. The expected code and the email arrive as the Code and
 * Email intent extras read in OnCreate. The typed code is checked locally against that value, and
 * a match opens the new-password screen carrying the same email.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ForgotPasswordCodeActivity : BaseActivity
    {
        private string _email;
        private string _code;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            
            SetContentView(Resource.Layout.activity_forgot_password_code);

            _email = Intent.GetStringExtra("Email");
            _code = Intent.GetStringExtra("Code");

            TextView heading = FindViewById<TextView>(Resource.Id.heading);
            ImageView backButton = FindViewById<ImageView>(Resource.Id.back_button);
            TextView sectionHeading = FindViewById<TextView>(Resource.Id.subheading);
            Button submitButton = FindViewById<Button>(Resource.Id.submit);
            EditText codeField = FindViewById<EditText>(Resource.Id.code_field);
            TextView codeMessage = FindViewById<TextView>(Resource.Id.code_message);

            var subHeadingList = new List<TextView>()
            {
                sectionHeading
            };

            var headingsList = new List<TextView>()
            {
                heading,
                submitButton
            };

            _base.SetHeadingTypeFace(subHeadingList, headingsList, null);

            submitButton.Click += (a, c) => 
            {
                // A wrong code leaves the user on this screen. A match starts NewPasswordActivity
                // without finishing this one, so back returns here.
                bool isSuccess = ValidateData(codeField, codeMessage);
                if (isSuccess)
                {
                    Intent intent = new Intent(this, typeof(NewPasswordActivity));
                    intent.PutExtra("Email", _email);
                    StartActivity(intent);
                }
            };

            backButton.Click += (a, c) => 
            {
                base.OnBackPressed();
            };
        }

        private bool ValidateData(EditText code, TextView message)
        {
            // Only the typed text is upper-cased before comparing, so typed letters match
            // regardless of case when the expected code is upper case. The result also drives the
            // invalid-message visibility through the shared base helper.
            bool isSuccess = code.Text.ToUpper() == _code;
            _base.SetInputInvalidMessageVisibility(code, message, isSuccess);

            return isSuccess;
        }
    }
}
