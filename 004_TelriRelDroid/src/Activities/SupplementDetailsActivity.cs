using System;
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

            var supplement = await _supplementService.FindByIdAsync(Guid.Parse(Intent.GetStringExtra("Id")));
            if (supplement == null)
            {
                return;
            }

            FindViewById<TextView>(Resource.Id.SupplementName).Text = supplement.Name;
            FindViewById<TextView>(Resource.Id.Description).Text = supplement.Description;
            FindViewById<TextView>(Resource.Id.DailyUsage).Text = $"{supplement.QuantityPerDay}X/DAY";
            FindViewById<TextView>(Resource.Id.UsageNotes).Text = supplement.Note;
            if (supplement.FeaturedImage != null)
            {
                var imageUrl = _base.S3UrlImages + supplement.FeaturedImage.FileName + supplement.FeaturedImage.FileExtension;
                await _base.SetImageFromUrlAsync(imageUrl, FindViewById<ImageView>(Resource.Id.HeaderImage));
            }
        }
    }
}
