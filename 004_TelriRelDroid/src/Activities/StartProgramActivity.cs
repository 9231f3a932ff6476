using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class StartProgramActivity : BaseActivity
    {
        private IUserService _userService;

        public StartProgramActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        /// <summary>
        /// Starts the program on the backend, then opens a new home screen (the one that opened
        /// this screen has finished), which no longer shows the start section.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_StartProgram);

            await _userService.StartProgramAsync();

            StartActivity(new Intent(this, typeof(HomeActivity)));
            Finish();
        }
    }
}
