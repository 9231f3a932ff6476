/*
 * Full-screen prompt asking for an app update. The update button is forwarded to the view model.
 * OpenAppStore opens the store listing through the store app, but only when some activity can
 * handle that request. NoHistory keeps the screen out of the back stack.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Telrador.ViewModels;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true)]
    public class ForceUpdateActivity : AppCompatActivity, ForceUpdateViewModelDelegate
    {
        readonly ForceUpdateViewModel _viewModel = TinyIoCContainer.Current.Resolve<ForceUpdateViewModel>();
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_forceupdate);
            // Registers this activity as the view model's delegate target, through which the view
            // model reaches OpenAppStore.
            _viewModel.Delegate.Target = this;

            FindViewById<Button>(Resource.Id.btn_update).Click += (_, __) =>
            {
                _viewModel.ClickedUpdate();
            };
        }

        public void OpenAppStore()
        {
            Intent intent = new Intent(Intent.ActionView);
            intent.SetData(Uri.Parse("https://play.google.com/store/apps/details?id=com.telrador.droid"));
            intent.SetPackage("com.android.vending");

            // make sure google play is installed
            var list = PackageManager.QueryIntentActivities(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
            var googlePlayInstalled = list != null && list.Count() > 0;

            if (googlePlayInstalled)
            {
                // When no matching activity exists, the method returns without opening anything.
                StartActivity(intent);
            }
        }
    }
}
