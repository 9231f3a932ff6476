/*
 * Shows the details of one motivational message whose id, and optionally a header image path,
 * arrive as intent extras. OnCreate reads the extras, sets the layout and hands the id to
 * PopulateView. PopulateView fetches the message and fills in its text, author, optional source
 * link, favorite state and ratings, and loads the header image last. When the fetch yields no
 * message, an error pop-up layout is inflated into the content area instead.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.Enum;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Button = Android.Widget.Button;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MotivationDetailsActivity : BaseActivity
    {
        private readonly IMotivationService _motivationService;
        /// <summary>
        /// Header image path relative to the image base URL; null when the intent carried no
        /// ImageUrl extra.
        /// </summary>
        private string _url;
        private readonly IUserService _userService;

        public MotivationDetailsActivity()
        {
            _motivationService = TinyIoC.TinyIoCContainer.Current.Resolve<IMotivationService>();
            _userService = TinyIoC.TinyIoCContainer.Current.Resolve<IUserService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            // Guid.Parse throws if the Id extra is missing or not a GUID, so every caller must
            // supply a valid one.
            var id = Guid.Parse(Intent.GetStringExtra("Id"));
            _url = Intent.GetStringExtra("ImageUrl");

            // The inflater is kept for PopulateView, which needs it only to build the error
            // layout.
            var inflater = LayoutInflater;
            SetContentView(Resource.Layout.details_motivation);

            await PopulateView(inflater, id);
        }

        private async Task PopulateView(LayoutInflater inflater, Guid id)
        {
            var message = await _motivationService.GetMotivationalMessageDTOAsync(id);

            // The type pattern fails both for a null result and for any other type; either case
            // falls through to the error layout.
            if (message is MotivationalMessageDTO motivationMessage)
            {
                var heading = FindViewById<TextView>(Resource.Id.task_header);
                var author = FindViewById<TextView>(Resource.Id.author);
                var text = FindViewById<TextView>(Resource.Id.motivation_text);
                var headerImage = FindViewById<ImageView>(Resource.Id.heading_image);
                var backButton = FindViewById<ImageView>(Resource.Id.back_button);
                var favoriteButton = FindViewById<ImageView>(Resource.Id.favorite_button);
                var sourceButton = FindViewById<Button>(Resource.Id.sourceButton);
                var ratingsLayout = FindViewById<LinearLayout>(Resource.Id.ratings);

                var subheadings = new List<TextView>
                {
                    heading, sourceButton
                };

                await _base.SetupFavoriteButtonAsync(favoriteButton, id, ReferenceType.MotivationalMessage);

                // The average is truncated, not rounded: 3.8 becomes 3.
                var overallRating = (int)motivationMessage.MotivationalMessage.AverageRating;

                await _base.CalculateRatingAsync(overallRating, ratingsLayout, id);
                await _base.InitRatingClickEventsAsync(ratingsLayout, id, FeedbackType.MotivationalMessage);

                _base.SetHeadingTypeFace(null, subheadings);

                text.Text = motivationMessage.MotivationalMessage.Text;
                author.Text = motivationMessage.MotivationalMessage.Author;

                // An empty author collapses the line entirely, so it takes no space in the layout.
                author.Visibility = !string.IsNullOrEmpty(motivationMessage.MotivationalMessage.Author) ? ViewStates.Visible : ViewStates.Gone;

                // Without a source, the button keeps the visibility set in the layout and gets no
                // click handler.
                if (!string.IsNullOrEmpty(motivationMessage.MotivationalMessage.Source))
                {
                    sourceButton.Visibility = ViewStates.Visible;
                    sourceButton.Click += (a, e) =>
                    {
                        // The source string is opened with ACTION_VIEW, leaving the system to
                        // choose an app that handles the URI.
                        var uri = Android.Net.Uri.Parse(motivationMessage.MotivationalMessage.Source);
                        var intent = new Intent(Intent.ActionView, uri);
                        StartActivity(intent);
                    };
                }
                
                backButton.Click += (a, e) =>
                {
                    base.OnBackPressed();
                };

                // Everything else is already set up at this point, so a missing image path only
                // leaves the header image as laid out.
                if (_url is null)
                    return;

                var url = _base.S3UrlImages + _url;

                await _base.SetImageFromUrlAsync(url, headerImage, false, true);
            }
            else
            {
                var content = FindViewById<LinearLayout>(Resource.Id.motivationDetails);
                // attachToRoot is false and the view is added explicitly, so the error pop-up is
                // appended to the container.
                var contentView = inflater.Inflate(Resource.Layout.error_pop_up, content, false);
                content.AddView(contentView);
            }
        }
    }
}
