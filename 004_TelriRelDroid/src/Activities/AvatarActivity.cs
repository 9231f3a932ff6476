/*
 * Lets the user view and replace their profile avatar. OnCreate loads the stored avatar and user
 * id, shows the avatar from the image base URL or a default picture, and wires the gallery and
 * camera buttons to an ExternalImagePicker. A picked image URI goes to HandleImageResult, which
 * previews it and passes an opened stream to UploadImage; UploadImage uploads the bytes and then
 * stores the avatar record. The user id read in OnCreate names every uploaded file, and the click
 * handlers are attached only after it has been set.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Helpers;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Extensions;
using Telrador.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using static Android.Provider.MediaStore;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AvatarActivity : BaseActivity
    {
        private readonly IUserService _userService;
        private readonly IStorageService _storageService;
        private ImageView _userAvatar;
        private Guid _userId;
        /// <summary>
        /// Storage category passed with every upload from this screen.
        /// </summary>
        private const MediaType Type = MediaType.Avatar;

        public AvatarActivity()
        {
            _userService = TinyIoC.TinyIoCContainer.Current.Resolve<IUserService>();
            _storageService = TinyIoC.TinyIoCContainer.Current.Resolve<IStorageService>();
        }

        /// <summary>
        /// Starts ProfileSectionActivity and finishes this screen, rather than relying on the
        /// default back-stack behaviour.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(Application.Context, typeof(ProfileSectionActivity));
            StartActivity(intent);
            Finish();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            SetContentView(Resource.Layout.task_avatar);
            var avatar = await _userService.GetAvatarAsync();

            _userId = await _userService.GetStoredUserIdAsync();

            _userAvatar = FindViewById<ImageView>(Resource.Id.image);
            var headingText = FindViewById<TextView>(Resource.Id.task_header);

            var backButton = FindViewById<ImageView>(Resource.Id.back_button);
            var uploadButton = FindViewById<Button>(Resource.Id.task_upload);
            var captureButton = FindViewById<Button>(Resource.Id.task_capture);
            var helpText = FindViewById<TextView>(Resource.Id.structure_avatar_help_text);

            var subheadings = new List<TextView> { helpText };
            var headings = new List<TextView> { headingText, captureButton, uploadButton };

            _base.SetHeadingTypeFace(subheadings, headings);

            if (avatar is not null)
            {
                // The URL is the image base address followed by file name and extension, the same
                // name and extension UploadImage gives the file, so an uploaded avatar is found
                // again here.
                var url = _base.S3UrlImages + avatar.FileName + avatar.FileExtension;
                await _base.SetAvatarFromUrlAsync(url, _userAvatar, true);
            }
            else
            {
                // No stored avatar: the bundled default picture is shown as the background
                // instead.
                _userAvatar.SetBackgroundResource(Resource.Drawable.default_profile_picture);
            }
            var picker = new ExternalImagePicker(this);

            // Get the scale dimension for avatars
            var scalePixels = Resources.GetDimensionPixelSize(Resource.Dimension.profile_picture_wideview_height);

            uploadButton.Click += async (sender, args) =>
            {
                var imageUri = await picker.GetAvatarImageUriAsync(ExternalImagePicker.Mode.Gallery, scalePixels);

                // A null URI means no image came back, so nothing is previewed or uploaded.
                if (imageUri != null)
                    HandleImageResult(imageUri);
            };

            captureButton.Click += async (sender, args) =>
            {
                var imageUri = await picker.GetAvatarImageUriAsync(ExternalImagePicker.Mode.Camera, scalePixels);

                if (imageUri != null)
                    HandleImageResult(imageUri);
            };

            backButton.Click += (a, e) =>
            {
                OnBackPressed();
            };
        }

        private void HandleImageResult(Android.Net.Uri result)
        {
            // Decodes the picked file from the URI's path; a null drawable stops here, so an
            // unreadable image is neither shown nor uploaded.
            var drawableAvatar = _base.LoadAndResizeDrawableFromPath(result.Path);

            if (drawableAvatar is null)
                return;

            _userAvatar.SetImageDrawable(drawableAvatar);

            // The stream is opened from the URI through the content resolver and handed to
            // UploadImage, which disposes it after the upload.
            this.UploadImage(ContentResolver.OpenInputStream(result));
        }

        /// <summary>
        /// async void: failures in the upload or store are reported here, not to HandleImageResult.
        /// </summary>
        private async void UploadImage(Stream stream)
        {
            // FileName is the user id, so each new avatar is uploaded under the same name; only Id
            // is new per upload.
            var avatar = new Avatar
            {
                FileName = _userId.ToString(),
                FileExtension = ".jpg",
                Id = Guid.NewGuid()
            };

            try
            {
                //// Upload the avatar

                using (stream)
                    await _storageService.UploadStreamAsync(stream, _userId.ToString(), ".jpg", type: Type);

                // The record is stored only after the upload finishes without throwing; an
                // exception from either call skips the rest and lands in the catch.
                await _userService.StoreAvatarAsync(avatar);
            }
            catch (Exception e)
            {
                // The error goes to crash reporting and then to the shared network error handler;
                // the preview already set in HandleImageResult is not reverted.
                SendToAppCenterCrashes(e);
                RestServiceExtensions.InvokeStaticNetworkErrorHandler(e);
            }
        }
    }
}
