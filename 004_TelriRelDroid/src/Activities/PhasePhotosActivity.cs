/*
 * Takes a progress photo for the user's current phase. OnCreate finds the active phase and opens
 * the camera at once, and a cancelled capture leaves through the base back handling. A returned
 * image is uploaded under a new random file name, then recorded as a media file and as a phase
 * photo that points to it. After that, ProfileSectionActivity opens with the Progress extra.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Views;
using TelriRel.Droid.Helpers;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Media;
using Telrador.Common.Models.Shared;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Interfaces;
using System.Linq;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", ScreenOrientation = ScreenOrientation.Portrait, Icon = "@mipmap/icon")]
    public class PhasePhotosActivity : BaseActivity
    {
        /// <summary>
        /// Uploads and media records from this screen are filed under the avatar media type.
        /// </summary>
        private const MediaType Type = MediaType.Avatar;
        private readonly IMediaService _mediaService;
        private readonly IUserService _userService;
        private readonly IStorageService _storageService;
        private Guid _phaseId;

        public PhasePhotosActivity()
        {
            _userService = TinyIoC.TinyIoCContainer.Current.Resolve<IUserService>();
            _mediaService = TinyIoC.TinyIoCContainer.Current.Resolve<IMediaService>();
            _storageService = TinyIoC.TinyIoCContainer.Current.Resolve<IStorageService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            // Fullscreen layout while the camera flow runs.
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.ClearFlags(WindowManagerFlags.LayoutInScreen);

            SetContentView(Resource.Layout.task_avatar);
            var user = await _userService.GetStoredUserAsync();
            // With no active phase the photo gets no phase id.
            _phaseId = user.UserPhase.FirstOrDefault(x => x.IsActive)?.Id ?? Guid.Empty;
            // Upload Progress Image
            var picker = new ExternalImagePicker(this);
            try
            {
                var uri = await picker.GetImageUriAsync(ExternalImagePicker.Mode.Camera);

                // A null URI leaves this screen open with nothing uploaded.
                if (uri != null)
                    HandleImageResult(uri);
            }
            catch (OperationCanceledException)
            {
                // Calls the base implementation, not this class's override, so cancelling does not
                // explicitly start ProfileSectionActivity.
                base.OnBackPressed();
            }
        }

        public override void OnBackPressed()
        {
            var intent = new Intent(Application.Context, typeof(ProfileSectionActivity));
            StartActivity(intent);
            Finish();
            // Passing 0, 0 removes the transition animation.
            OverridePendingTransition(0, 0);
        }

        private async void HandleImageResult(Android.Net.Uri result)
        {
            var mediaFile = new MediaFile
            {
                FileName = Guid.NewGuid().ToString(),
                FileExtension = ".jpg",
                Type = Type,
                Id = Guid.NewGuid()
            };

            // PhotoId links this record to the media file created above; StartOfPhase is always
            // true for photos taken here.
            var userPhasePhoto = new UserPhasePhoto()
            {
                Id = Guid.NewGuid(),
                DateTaken = DateTime.UtcNow,
                PhotoId = mediaFile.Id,
                StartOfPhase = true,
                UserPhaseId = _phaseId
            };

            using var stream = ContentResolver.OpenInputStream(result);

            // The order matters: the bytes are uploaded first, then the media record, then the
            // phase photo that references it by id.
            await _storageService.UploadStreamAsync(stream, mediaFile.FileName, ".jpg", type: Type);

            await _mediaService.SaveMediaFileAsync(mediaFile);
            await _userService.StoreUserPhasePhotoAsync(userPhasePhoto);
            var intent = new Intent(this, typeof(ProfileSectionActivity));
            intent.PutExtra("Fragment", "Progress");
            StartActivity(intent);
            // No animation, matching OnBackPressed; the stream is disposed when the method
            // returns.
            OverridePendingTransition(0, 0);
            FinishAfterTransition();
        }
    }
}
