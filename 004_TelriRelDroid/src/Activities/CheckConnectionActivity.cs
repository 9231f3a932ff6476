/*
 * Shows a connection-error screen with a retry button. When a retry finds a connection, it clears
 * the shared ConnectionErrorHandled flag and restarts the app at SplashActivity, closing this
 * screen and the rest of its task; while still offline the tap does nothing.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using static Android.Views.View;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// Displays connection error catch-all activity to prompt user to connect to the internet.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CheckConnectionActivity : BaseActivity
    {
        private TextView _heading;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            SetContentView(Resource.Layout.error_check_connection);
            var button = FindViewById<Button>(Resource.Id.retry_button);
            _heading = FindViewById<TextView>(Resource.Id.structure_avatar_help_text);

            var headings = new List<TextView> { _heading };
            var subheadings = new List<TextView> { button };

            _base.SetHeadingTypeFace(headings, subheadings);

            button.Click += (o, e) =>
            {
                var connected = CheckConnection();

                if (connected)
                {
                    // Cleared before leaving, so the shared flag no longer reports the connection
                    // error as handled.
                    ConnectionErrorHandled = false;

                    var intent = new Intent(this, typeof(SplashActivity));
                    StartActivity(intent);
                    // FinishAffinity closes this activity and those below it in the task, so going
                    // back from the splash screen cannot return here.
                    FinishAffinity();
                }
            };
        }
    }
}
