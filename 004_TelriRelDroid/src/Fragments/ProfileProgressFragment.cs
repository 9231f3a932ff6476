/*
 * Shows the stored user's weight progress, current phase, earlier phases and phase photos on one
 * screen. OnCreateView inflates the layout and starts PopulateView without waiting for it.
 * PopulateView loads the stored user and current phase, then fills the labels and progress bar. It
 * builds the chart with SetupShareButton as its callback, lists the earlier phases and finally
 * downloads the phase photos. Each OnResume reloads the stored user into the same `user` field and
 * refreshes the weight labels and the chart. AddPreviousPhases and SetupWeightProgressLabels read
 * that field, so it must be assigned before they run.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Helpers;
using Telrador.Common.Models.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TelriRel.Droid.Fragments
{
    public class ProfileProgressFragment : BaseFragment
    {
        /// <summary>
        /// Root view inflated in OnCreateView, then read by OnResume and PopulateView.
        /// </summary>
        private View view;
        /// <summary>
        /// Stored user, assigned by PopulateView and again on each OnResume, and read by the label
        /// and phase-history methods.
        /// </summary>
        private User user;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            view = inflater.Inflate(Resource.Layout.fragment_profile_progress, container, false);

            var sharedImage = view.FindViewById<ImageView>(Resource.Id.shared_image);

            // PopulateView is async void, so it runs only up to its first await here; the view is
            // returned before its labels are filled.
            PopulateView();

            return view;
        }

        /// <summary>
        /// Android does not wait for this async void override, so the code after the await runs
        /// after OnResume has already returned.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            var chartLayout = view.FindViewById<LinearLayout>(Resource.Id.weight_data_container);

            user = await _userService.GetStoredUserAsync();

            // Runs only after `user` has been reassigned, so the labels show the freshly stored
            // weights.
            SetupWeightProgressLabels(view);

            // The chart is regenerated only when the layout has the weight container.
            if (chartLayout != null)
            {
                Helpers.ProgressChartHelper.GenerateProgressChart(user, chartLayout);
            }
        }

        #region Private

        /// <summary>
        /// Adds one row per inactive phase, newest start first. For example, phases A, B and C
        /// started in that order with C active give rows B then A.
        /// </summary>
        private void AddPreviousPhases(LinearLayout parentLayout)
        {
            // Returns when the fragment is detached, because the inflater and GetText need an
            // attached host.
            if (!IsAdded) return;

            var inflater = LayoutInflater;

            var nonActivePhases = user.UserPhase.Where(x => !x.IsActive).OrderByDescending(x => x.StartDate).ToList();

            foreach (var phase in nonActivePhases)
            {
                // Inflated without attaching, so the row is added once at the end of the loop;
                // this local `view` hides the field of the same name.
                var view = inflater.Inflate(Resource.Layout.item_phase_data, parentLayout, false);

                var phaseNameLabel = view.FindViewById<TextView>(Resource.Id.phaseNameLabel);
                var phaseDurationLabel = view.FindViewById<TextView>(Resource.Id.phaseDurationLabel);
                var phaseDate = view.FindViewById<TextView>(Resource.Id.phaseDateLabel);
                List<TextView> headingLabels = new List<TextView>
                {
                    phaseNameLabel,
                };

                SetHeadingTypeFace(headingLabels: headingLabels);

                phaseNameLabel.Text = phase.Phase.Name;
                phaseDurationLabel.Text = $"{phase.Phase.DurationInDays} {GetText(Resource.String.days)}";
                // Shows only the date part of the phase's end date, in the current culture's short
                // format.
                phaseDate.Text = GetText(Resource.String.date) + " " + phase.EndDate.Date.ToShortDateString();

                parentLayout.AddView(view);
            }
        }

        /// <summary>
        /// Builds one card per phase that has photos, newest phase first, with each card's photos
        /// newest first. The card items are created first; the images are then downloaded one at a
        /// time.
        /// </summary>
        private async Task LoadPhasePhotosAsync(LinearLayout parentLayout)
        {
            var inflater = LayoutInflater;

            // Fetches the stored user again into a local that hides the `user` field.
            var user = await _userService.GetStoredUserAsync();

            var userPhasePhotos = await _userService.GetPhasePhotosAsync();

            // Keeps phases whose Id appears among the photos' UserPhaseId values, and Compare
            // removes repeats with the same Id. The query is lazy and runs when it is enumerated
            // in the loop below.
            var allUserPhases = user.UserPhase
                .Where(x => userPhasePhotos.Select(y => y.UserPhaseId).Contains(x.Id))
                .OrderByDescending(x => x.StartDate).Distinct(new Compare());

            // Checked after the awaits, since the fragment can be detached while they wait.
            if (!IsAdded) return;

            // With no photos, a single placeholder row is shown with the photo and label hidden
            // and only the description text.
            if (userPhasePhotos == null || userPhasePhotos.Count == 0)
            {
                var view = inflater.Inflate(Resource.Layout.item_phase_data_no_photo, parentLayout, false);

                var photo = view.FindViewById<ImageView>(Resource.Id.phase_photo);
                var labelText = view.FindViewById<TextView>(Resource.Id.phase_photo_label);
                var labelDesc = view.FindViewById<TextView>(Resource.Id.phase_desc);

                photo.Visibility = ViewStates.Gone;
                labelText.Visibility = ViewStates.Gone;
                labelDesc.Text = GetText(Resource.String.no_photo_description);

                parentLayout.AddView(view);
            }
            else
            {
                foreach (var phase in allUserPhases)
                {
                    // Photos are matched to the phase through UserPhase.Id here, while the phase
                    // filter above uses UserPhaseId.
                    var phasePhotos = userPhasePhotos.Where(x => x.UserPhase.Id == phase.Id).OrderByDescending(x => x.DateTaken).ToList();

                    var photoComponents = new List<View>();

                    if (phasePhotos != null || phasePhotos.Count > 0)
                    {
                        var view = inflater.Inflate(Resource.Layout.item_phase_photos, parentLayout, false);

                        var phaseLabelText = view.FindViewById<TextView>(Resource.Id.phase_photo_label);

                        var photoLayout = view.FindViewById<LinearLayout>(Resource.Id.phase_photo_layout);

                        List<ImageView> photoViewList = new List<ImageView>();
                        List<ProgressBar> loadingBarList = new List<ProgressBar>();
                        List<TextView> dateList = new List<TextView>();

                        phaseLabelText.Text = phase.Phase.Name;

                        for (int j = 0; j < phasePhotos.Count; j++)
                        {
                            // The click handler captures this copy. The loop variable j is shared
                            // across iterations, so capturing it would see the count after the
                            // loop.
                            int localIndex = j;

                            var innerView = inflater.Inflate(Resource.Layout.item_phase_photo, photoLayout, false);

                            var photo = innerView.FindViewById<ImageView>(Resource.Id.phase_photo);

                            var datetime = innerView.FindViewById<TextView>(Resource.Id.phase_datetime);

                            var loadingBar = innerView.FindViewById<ProgressBar>(Resource.Id.loadingProgressBar);

                            datetime.Text = phasePhotos[localIndex].DateTaken.ToShortDateString() + " " +
                                phasePhotos[localIndex].DateTaken.ToLocalTime().ToShortTimeString();

                            dateList.Add(datetime);
                            photoViewList.Add(photo);
                            loadingBarList.Add(loadingBar);

                            // Opens the photo details screen with the photo's Id passed as a
                            // string extra under "Id".
                            photo.Click += (sender, e) =>
                            {
                                var currentPhoto = phasePhotos[localIndex];
                                var localPhoto = userPhasePhotos.FirstOrDefault(x => x == currentPhoto);
                                Guid id = localPhoto.Id;

                                Intent nextScreen = new Intent(Android.App.Application.Context,
                                            typeof(Activities.PhasePhotoDetailsActivity));
                                nextScreen.PutExtra("Id", id.ToString());
                                StartActivity(nextScreen);
                            };

                            photoLayout.AddView(innerView);
                            photoComponents.Add(innerView);
                        }

                        // The card is added before any download starts, so its items appear with
                        // their loading bars first.
                        parentLayout.AddView(view);

                        // Downloads run one after another. Index j matches across phasePhotos, the
                        // three view lists and photoComponents, because the loop above filled them
                        // all together.
                        for (int j = 0; j < phasePhotos.Count; j++)
                        {
                            var url = S3UrlImages + phasePhotos[j].Photo.FileName + phasePhotos[j].Photo.FileExtension;
                            
                            var imageLoaded = await SetImageFromUrlAsync(url, photoViewList[j], false, compressImage: true);

                            if (!imageLoaded)
                            {
                                // A failed download removes that photo's whole item from the card.
                                // The lists keep their entries, so later indexes stay aligned.
                                photoLayout.RemoveView(photoComponents[j]);
                            }

                            // Hides the loading bar and shows the photo and date whether or not
                            // the download succeeded.
                            loadingBarList[j].Visibility = ViewStates.Gone;
                            photoViewList[j].Visibility = ViewStates.Visible;
                            dateList[j].Visibility = ViewStates.Visible;
                        }
                    }
                }
            }
        }

        private async void PopulateView()
        {
            user = await _userService.GetStoredUserAsync();
            var phase = await _userService.GetCurrentStoredPhaseAsync();
            // Needs `user`, which was assigned just above.
            SetupWeightProgressLabels(view);

            // The share and change-weight buttons are wired only through this callback.
            Helpers.ProgressChartHelper.GenerateProgressChart(user, view, (view) => SetupShareButton(view));

            #region Local variables

            var startWeightDataTextView = view.FindViewById<TextView>(Resource.Id.startWeightDataTextView);
            var targetWeightDataTextView = view.FindViewById<TextView>(Resource.Id.targetWeightDataTextView);
            var weightShareButton = view.FindViewById<Button>(Resource.Id.weightShareButton);
            var phaseNameLabel = view.FindViewById<TextView>(Resource.Id.phaseNameLabel);
            var phaseDayLabel = view.FindViewById<TextView>(Resource.Id.phaseDayLabel);
            var startWeightSummaryLabel = view.FindViewById<TextView>(Resource.Id.startWeightSummaryLabel);
            var targetWeightSummaryLabel = view.FindViewById<TextView>(Resource.Id.targetWeightSummaryLabel);
            var phaseHistoryLabel = view.FindViewById<TextView>(Resource.Id.phaseHistoryLabel);
            var phaseProgressBar = view.FindViewById<ProgressBar>(Resource.Id.phaseProgressBar);
            var photosContainer = view.FindViewById<LinearLayout>(Resource.Id.phasePhotosContainer);
            var historyContainer = view.FindViewById<LinearLayout>(Resource.Id.phaseHistoryDataContainer);
            var seeAllPhotosButton = view.FindViewById<Button>(Resource.Id.allPhotosButton);
            var labelHeadings = new List<TextView>
            {
                phaseNameLabel
            };
            var labelRegulars = new List<TextView>
            {
                startWeightSummaryLabel, targetWeightSummaryLabel, phaseHistoryLabel, seeAllPhotosButton, weightShareButton
            };
            var labelWeightHeadings = new List<TextView>
            {
                startWeightDataTextView, targetWeightDataTextView
            };

            #endregion

            // Applies the three typeface groups in the order weight headings, regular labels,
            // headings.
            SetHeadingTypeFace(labelWeightHeadings, labelRegulars, labelHeadings);

            if (IsAdded)
            {
                // Whole days since the phase start plus one, so the first day shows 1. For
                // example, a start 36 hours ago gives 1 + 1 = 2.
                var currentDay = (DateTimeOffset.UtcNow - phase.StartDate).Days + 1;

                // A phase with Abrv "LH" shows only the day count. Other phases also show the
                // duration, for example "12/28" after the localized day word.
                var day = phase.Phase.Abrv != "LH" ? $"{GetText(Resource.String.day)} {currentDay.ToString()}/{phase.Phase.DurationInDays.ToString()}" : $"{GetText(Resource.String.day)} {currentDay.ToString()}";

                phaseNameLabel.Text = phase.Phase.Name;

                phaseDayLabel.Text = day;
            }

            // The LH phase has no progress bar, so progress is set only for other phases.
            phaseProgressBar.Visibility = phase.Phase.Abrv != "LH" ? ViewStates.Visible : ViewStates.Gone;

            if (phase.Phase.Abrv != "LH")
            {
                phaseProgressBar.Progress = GetPhaseProgress(phase);
            }

            // A missing weight is shown as 0 kg through GetValueOrDefault.
            startWeightDataTextView.Text = String.Format("{0} kg", user.UserProfile.Weight.GetValueOrDefault());

            targetWeightDataTextView.Text = String.Format("{0} kg", user.UserProfile.TargetWeight.GetValueOrDefault());

            #region OnClick

            seeAllPhotosButton.Click += delegate
            {
                var nextScreen = new Intent(Android.App.Application.Context, typeof(Activities.PhasePhotosActivity));
                StartActivity(nextScreen);
                // Passing 0, 0 turns off the transition animation to the photos screen.
                Activity.OverridePendingTransition(0, 0);
            };

            #endregion

            // Past phases are listed before the photo load, which is awaited last because it
            // downloads every image.
            AddPreviousPhases(historyContainer);

            await LoadPhasePhotosAsync(photosContainer);
        }

        private void SetupMicroChart()
        {
        }

        /// <summary>
        /// Fills the weight labels from `user`. The chart's start weight takes the earliest
        /// measured history entry and falls back to the profile weight. For example, history
        /// entries of 82 and then 80 give 82 kg, and an empty history with profile weight 85 gives
        /// 85 kg.
        /// </summary>
        private void SetupWeightProgressLabels(View view)
        {
            var startWeightDataChart = view.FindViewById<TextView>(Resource.Id.startWeightDataChartTextView);

            var startWeightChartLbl = view.FindViewById<TextView>(Resource.Id.startWeightChartTextView);

            startWeightDataChart.Text = String.Format("{0} kg", user.UserWeightHistory.OrderBy(m => m.DateMeasured).FirstOrDefault()?.Weight ?? user.UserProfile.Weight.GetValueOrDefault());

            var startWeightDataTextView = view.FindViewById<TextView>(Resource.Id.startWeightDataTextView);

            var startWeightTextView = view.FindViewById<TextView>(Resource.Id.startWeightTextView);

            startWeightDataTextView.Text = String.Format("{0} kg", user.UserProfile.Weight.GetValueOrDefault());

            var targetWeightDataChartLbl = view.FindViewById<TextView>(Resource.Id.targetWeightDataChartTextView);

            var targetWeightDataTextView = view.FindViewById<TextView>(Resource.Id.targetWeightDataTextView);

            targetWeightDataTextView.Text = String.Format("{0} kg", user.UserProfile.TargetWeight.GetValueOrDefault());

            var labelRegulars = new List<TextView>
            {
                startWeightChartLbl, startWeightTextView, targetWeightDataChartLbl
            };

            var labelWeightHeadings = new List<TextView>
            {
                startWeightDataChart, startWeightDataTextView, targetWeightDataTextView
            };

            SetHeadingTypeFace(labelWeightHeadings: labelWeightHeadings, labelRegulars: labelRegulars);
        }

        /// <summary>
        /// Wires the share and change-weight buttons found inside the given view.
        /// </summary>
        private void SetupShareButton(View view)
        {
            Button shareButton = view.FindViewById<Button>(Resource.Id.weightShareButton);

            shareButton.Click += async (sender, e) =>
            {
                var weightContainer = view.FindViewById<LinearLayout>(Resource.Id.weight_data_container);

                var sharedImage = view.FindViewById<ImageView>(Resource.Id.shared_image);

                // The shared image is visible only between this line and the hide below, around
                // the copy of the container's drawing cache.
                sharedImage.Visibility = ViewStates.Visible;

                weightContainer.DrawingCacheEnabled = true;

                global::Android.Graphics.Bitmap bitmap = global::Android.Graphics.Bitmap.CreateBitmap(weightContainer.GetDrawingCache(true));

                sharedImage.Visibility = ViewStates.Gone;

                var newBmp = RedrawBitmap(bitmap);

                // Without the storage permission it is asked for, and sharing waits for the next tap.
                if (Context.CheckSelfPermission(global::Android.Manifest.Permission.WriteExternalStorage) != global::Android.Content.PM.Permission.Granted)
                {
                    RequestPermissions(new[] { global::Android.Manifest.Permission.WriteExternalStorage }, 0);
                    return;
                }

                // The title comes from the current UTC ticks. InsertImage returns null when saving
                // fails, and then nothing is shared.
                var imagePath = Android.Provider.MediaStore.Images.Media.InsertImage(Context.ContentResolver, newBmp, DateTime.UtcNow.Ticks.ToString(), "Progress graph " + DateTime.UtcNow.ToString());

                if (imagePath == null)
                    return;

                global::Android.Net.Uri uri = global::Android.Net.Uri.Parse(imagePath);
                Intent shareIntent = new Intent(Intent.ActionSend);
                // The saved image is shared as image/png through the system chooser.
                shareIntent.SetType("image/png");
                shareIntent.PutExtra(Intent.ExtraStream, uri);
                StartActivity(Intent.CreateChooser(shareIntent, "Share"));

                //prevent double-click spam
                shareButton.Clickable = false;
                await Task.Delay(200);
                shareButton.Clickable = true;
            };

            ImageButton changeWeightButton = view.FindViewById<ImageButton>(Resource.Id.changeWeightHistoryButton);

            changeWeightButton.Click += async (sender, e) =>
            {
                Intent nextScreen = new Intent(Android.App.Application.Context,
                                typeof(Activities.ChangeWeightActivity));
                StartActivity(nextScreen);

                //prevent double-click spam
                changeWeightButton.Clickable = false;
                await Task.Delay(200);
                changeWeightButton.Clickable = true;
            };
        }

        #endregion

        #region Classes
        /// <summary>
        /// Treats two UserPhase values as equal when their Ids match, with the hash taken from the
        /// Id to agree with that. Distinct uses it when gathering phases for the photo cards.
        /// </summary>
        internal class Compare : IEqualityComparer<UserPhase>
        {
            public Compare() { }

            public bool Equals(UserPhase x, UserPhase y)
            {
                return x.Id == y.Id;
            }

            public int GetHashCode(UserPhase phase)
            {
                return phase.Id.GetHashCode();
            }
        } 
        #endregion
    }
}
