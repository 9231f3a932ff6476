/*
 * Shows one supplement's details. The constructor resolves the supplement service from the TinyIoC
 * container. OnCreate inflates the layout, finds its views, gives the name and usage fields the
 * heading font, then awaits the supplement whose id is the "Id" extra and copies its fields into
 * the views. The header image is requested last, and only when there is a featured image, so the
 * text is already set while the image downloads.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Telrador.Common.Services.Interfaces;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    /// <summary>
    /// The supplement of the "Id" extra: name, description, usage and image.
    /// </summary>
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SupplementDetailsActivity : BaseActivity
    {
        private ISupplementService _supplementService;

        public SupplementDetailsActivity()
        {
            _supplementService = TinyIoCContainer.Current.Resolve<ISupplementService>();
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();
            SetContentView(Resource.Layout.Layout_Supplement_SupplementDetails);

            ImageView headerImage = FindViewById<ImageView>(Resource.Id.HeaderImage);
            TextView supplementName = FindViewById<TextView>(Resource.Id.SupplementName);
            TextView description = FindViewById<TextView>(Resource.Id.Description);
            TextView dailyUsage = FindViewById<TextView>(Resource.Id.DailyUsage);
            TextView usageNotes = FindViewById<TextView>(Resource.Id.UsageNotes);

            _base.SetHeadingTypeFace(null, new List<TextView>() { supplementName, dailyUsage }, null);

            // Guid.Parse throws when the extra is missing or not in GUID form, so the opening
            // intent must carry a valid id.
            var supplement = await _supplementService.FindByIdAsync(Guid.Parse(Intent.GetStringExtra("Id")));
            if (supplement == null)
            {
                // An unknown id leaves the views as the layout inflated them.
                return;
            }

            supplementName.Text = supplement.Name;
            description.Text = supplement.Description;
            // For example, a QuantityPerDay of 2 reads "2X/DAY".
            dailyUsage.Text = $"{supplement.QuantityPerDay}X/DAY";
            usageNotes.Text = supplement.Note;
            if (supplement.FeaturedImage != null)
            {
                // The base address, file name and extension are joined as stored, with no
                // separator added between them.
                var imageUrl = _base.S3UrlImages + supplement.FeaturedImage.FileName + supplement.FeaturedImage.FileExtension;
                await _base.SetImageFromUrlAsync(imageUrl, headerImage);
            }
        }
    }
}
