/*
 * Full-screen viewer for the user's phase photos, with swipe navigation and deletion. OnCreate
 * loads every phase photo, sorts them newest first into _userPhasePhotos, finds the photo whose id
 * came in the "Id" extra, and routes touches on the image to a GestureDetector. OnFling moves
 * _index, and LoadImageAsync reads _index to show that photo, its counter, date and phase, and to
 * recompute the next and previous flags. _index, _totalCount and those flags must stay in step
 * with the array. Deleting a photo rebuilds the array and restarts at index 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telrador.Common.Data;
using Telrador.Common.Models.Enum;
using Telrador.Common.Models.Domain.Users;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", ConfigurationChanges = Android.Content.PM.ConfigChanges.LayoutDirection, Icon = "@mipmap/icon")]
    public class PhasePhotoDetailsActivity :
        BaseActivity,
        GestureDetector.IOnGestureListener,
        View.IOnTouchListener
    {
        /// <summary>
        /// Created in OnCreate with this activity as its listener; OnTouch feeds it every touch on
        /// the image.
        /// </summary>
        GestureDetector _gestureDetector;
        private UserPhasePhoto[] _userPhasePhotos;
        private Guid _currentPhotoId;

        /// <summary>
        /// Position in _userPhasePhotos of the photo on screen; 0 is the newest.
        /// </summary>
        private int _index;
        private int _totalCount;
        private bool _nextAvailable;
        private bool _previousAvailable;
        /// <summary>
        /// True while LoadImageAsync runs, so flings made during a load are ignored.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Minimum horizontal distance, in pixels, between a fling's start and end points for it to
        /// count as a swipe.
        /// </summary>
        private int _swipeRegisterThreshold = 150;

        private IUserService _userService;

        public PhasePhotoDetailsActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        /// <summary>
        /// Back leads to the profile section with the "Progress" fragment extra rather than to the
        /// previous screen, and this viewer is closed.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(this, typeof(ProfileSectionActivity));
            intent.PutExtra("Fragment", "Progress");
            StartActivity(intent);
            Finish();
        }

        public bool OnDown(MotionEvent e)
        {
            return true;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            // A leftward drag past the threshold moves to the next, older photo; a rightward one
            // moves back, and shorter flings do nothing.
            var flingToLeft = e1.GetX() - e2.GetX() > _swipeRegisterThreshold;
            var flingToRight = e2.GetX() - e1.GetX() > _swipeRegisterThreshold;
            // Example: a fling from x=500 to x=300 covers 200, which is more than 150, so if no
            // load is running and an older photo exists, _index rises by one.
            if (flingToLeft && !_isLoading && _nextAvailable)
            {
                _index++;
                // Not awaited; LoadImageAsync sets _isLoading before its first await, which keeps
                // further flings out until it finishes.
                LoadImageAsync();
            }
            else if (flingToRight && !_isLoading && _previousAvailable)
            {
                _index--;
                LoadImageAsync();
            }

            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return true;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return true;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            _gestureDetector.OnTouchEvent(e);
            // Returning true consumes every touch on the image, so the detector receives the whole
            // gesture sequence.
            return true;
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AttachComponentsLoader();
            _gestureDetector = new GestureDetector(this);

            // Guid.Parse throws if the "Id" extra is absent or not a Guid string.
            var id = Guid.Parse(Intent.GetStringExtra("Id"));

            // Sorting newest first makes index 0 the latest photo, so a leftward swipe moves to
            // older photos.
            var photos = (await _userService.GetPhasePhotosAsync())
                .OrderByDescending(x => x.DateTaken).ToList();
            _userPhasePhotos = photos.ToArray();

            _totalCount = _userPhasePhotos.Count();
            // Searched in the list, which has the same order as the array built from it.
            _index = photos.FindIndex(x => x.Id == id);

            // The layout is set only after the photos arrive, and all the view lookups below
            // depend on it.
            SetContentView(Resource.Layout.activity_phase_photo_details);

            var photoDetailsImage = FindViewById<ImageView>(Resource.Id.photoDetailsImage);
            var counter = FindViewById<TextView>(Resource.Id.counter);
            var currentPhaseValue = FindViewById<TextView>(Resource.Id.currentPhaseValue);
            var deleteButton = FindViewById<ImageView>(Resource.Id.navTrashButton);

            // Only touches on the photo reach the gesture detector.
            photoDetailsImage.SetOnTouchListener(this);

            var counterChecklist = new List<TextView>()
            {
                counter
            };

            var phaseCheckList = new List<TextView>()
            {
                currentPhaseValue
            };

            _base.SetHeadingTypeFace(phaseCheckList, counterChecklist);

            // _currentPhotoId is read at tap time, so the photo on screen at that moment is the
            // one offered for deletion.
            deleteButton.Click += (s, e) =>
            {
                RemoveImageConfirmationModal(_currentPhotoId);
            };

            await LoadImageAsync();
        }

        private async Task LoadImageAsync()
        {
            var photoDetailsImage = FindViewById<ImageView>(Resource.Id.photoDetailsImage);
            var deleteButton = FindViewById<ImageView>(Resource.Id.navTrashButton);
            var loadingBar = FindViewById<ProgressBar>(Resource.Id.loadingBar);

            var counter = FindViewById<TextView>(Resource.Id.counter);
            var dateTaken = FindViewById<TextView>(Resource.Id.dateTaken);
            var currentPhaseValue = FindViewById<TextView>(Resource.Id.currentPhaseValue);

            _isLoading = true;
            loadingBar.Visibility = ViewStates.Visible;

            var photo = _userPhasePhotos[_index];
            // The image URL is the base from _base.S3UrlImages followed by the file name and
            // extension.
            var photoUrl = _base.S3UrlImages + photo.Photo.FileName + photo.Photo.FileExtension;
            _currentPhotoId = photo.Id;
            // Example with 5 photos: index 4 gives no next photo, and index 0 gives no previous
            // one.
            _nextAvailable = _index < _totalCount - 1;
            _previousAvailable = _index > 0;

            currentPhaseValue.Text = photo.UserPhase.Phase.Name;
            // The counter is one-based, so _index 0 of 5 photos shows "1/5".
            counter.Text = $"{_index + 1}/{_totalCount}";
            dateTaken.Text = $"{photo.DateTaken.ToShortDateString()} {photo.DateTaken.ToShortTimeString()}";

            // The text fields and flags are updated before the image download, so they already
            // match the new index while the picture loads.
            await _base.SetImageFromUrlAsync(photoUrl, photoDetailsImage, false, true);

            loadingBar.Visibility = ViewStates.Gone;
            _isLoading = false;
        }

        /// <summary>
        /// Builds a confirmation dialog from a custom layout. Cancel leaves for
        /// ProfileSectionActivity without the "Progress" extra. Confirm deletes the photo through
        /// the user service.
        /// </summary>
        private void RemoveImageConfirmationModal(Guid id)
        {
            Intent intent = new Intent(this, typeof(ProfileSectionActivity));
            var inflater = LayoutInflater;

            var builder = new Android.App.AlertDialog.Builder(this);
            var modal = builder.Create();

            var view = inflater.Inflate(Resource.Layout.modal_confirm_secondary, null);
            var modalTitle = view.FindViewById<TextView>(Resource.Id.modalTitle);

            var cancelButton = view.FindViewById<Button>(Resource.Id.cancelButton);
            var confirmButton = view.FindViewById<Button>(Resource.Id.continueButton);
            var contentText = view.FindViewById<TextView>(Resource.Id.contentText);
            var modalAccessory = view.FindViewById<LinearLayout>(Resource.Id.modalTop);

            var headerCheckList = new List<TextView>() { modalTitle };
            var buttonCheckList = new List<TextView>() { cancelButton, confirmButton };

            _base.SetHeadingTypeFace(headerCheckList: headerCheckList);
            _base.SetHeadingTypeFace(checkList: buttonCheckList);

            contentText.Visibility = ViewStates.Visible;

            modalTitle.Text = GetText(Resource.String.modal_delete_worm_title);
            contentText.Text = GetText(Resource.String.modal_delete_worm_content);
            confirmButton.Text = GetText(Resource.String.delete);
            cancelButton.Text = GetText(Resource.String.har_ikke_brug_for_endnu);

            modal.SetView(view);

            cancelButton.Click += (s, e) =>
            {
                modal.Hide();
                // Cancel closes the viewer as well as the dialog.
                StartActivity(intent);
                Finish();
            };

            confirmButton.Click += (async (s, e) =>
            {
                modal.Hide();
                // A photo the server did not remove stays on this screen.
                var removed = await _userService.RemoveUserPhasePhotoAsync(id);
                if (!removed)
                {
                    Toast.MakeText(this, GetString(Resource.String.error_message), ToastLength.Long).Show();
                    return;
                }

                // The deleted photo is also removed from the local array, and the rest are sorted
                // newest first again.
                _userPhasePhotos = _userPhasePhotos.Where(x => x.Id != id)
                    .OrderByDescending(x => x.DateTaken).ToArray();
                _totalCount = _userPhasePhotos.Count();
                // After a deletion, viewing restarts at the newest photo instead of the neighbour
                // of the removed one.
                _index = 0;

                if (_totalCount > 0)
                {
                    await LoadImageAsync();
                }
                else
                {
                    // With no photos left, the user goes back to the profile's "Progress"
                    // fragment.
                    intent.PutExtra("Fragment", "Progress");
                    StartActivity(intent);
                    Finish();
                }
            });

            modal.Show();
        }
    }
}
