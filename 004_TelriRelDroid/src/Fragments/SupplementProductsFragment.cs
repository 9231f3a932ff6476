/*
 * Lists the stored user's supplements in OrderIndex order as tappable rows with name and featured
 * image, each opening the supplement details screen. OnCreateView returns the inflated view at
 * once, and PopulateView fills it after the service calls complete. Images load only after every
 * row is added, using the image bindings gathered while the rows were built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using TelriRel.Droid.Activities;
using Telrador.Common.Models.Supplements;

namespace TelriRel.Droid.Fragments
{
    public class SupplementProductsFragment : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = inflater.Inflate(Resource.Layout.fragment_products_list, container, false);
            // Not awaited: PopulateView is async void, so rows appear after the view has already
            // been returned.
            PopulateView(view, inflater);
            return view;
        }

        private async void PopulateView(View view, LayoutInflater inflater)
        {
            var supplements = await _supplementService.GetAllAsync(await _userService.GetStoredUserIdAsync());
            LinearLayout productsLayout = view.FindViewById<LinearLayout>(Resource.Id.products_container);
            // An empty list shows the shared empty placeholder layout and stops.
            if (supplements?.Count == 0)
            {
                var listEmptyLayout = inflater.Inflate(Resource.Layout.fragment_questionnaire_empty, productsLayout, false);
                productsLayout.AddView(listEmptyLayout);
                return;
            }

            List<ImageViewBindingDTO> bindingViews = new List<ImageViewBindingDTO>();

            foreach (var item in supplements.OrderBy(x => x.OrderIndex))
            {
                View layout = inflater.Inflate(Resource.Layout.item_supplement, productsLayout, false);
                LinearLayout itemLayout = layout.FindViewById<LinearLayout>(Resource.Id.item_layout);
                ImageView productImage = layout.FindViewById<ImageView>(Resource.Id.product_image);
                TextView productName = layout.FindViewById<TextView>(Resource.Id.product_name);

                productName.Text = item.Name;
                // Items without a featured image get no binding and keep whatever image the row
                // layout provides.
                if (item.FeaturedImage != null)
                {
                    ImageViewBindingDTO dto = new ImageViewBindingDTO()
                    {
                        View = productImage,
                        File = item.FeaturedImage,
                    };

                    bindingViews.Add(dto);
                }

                itemLayout.Click += (sender, e) => 
                {
                    Android.Content.Intent intent = new Android.Content.Intent(Android.App.Application.Context, typeof(SupplementDetailsActivity));
                    // The supplement id is passed as a string extra named Id for the details
                    // screen.
                    intent.PutExtra("Id", item.Id.ToString());
                    StartActivity(intent);
                };

                productsLayout.AddView(layout);
            }

            foreach (var bindingView in bindingViews)
            {
                try
                {
                    // The URL is S3UrlImages followed by file name and extension, so a file named
                    // p1 with extension .jpg loads from S3UrlImages plus p1.jpg. Each load has its
                    // own try, so a failure is reported and the remaining images still load.
                    Glide.With(this).Load(S3UrlImages + bindingView.File.FileName + bindingView.File.FileExtension).Into(bindingView.View as ImageView);
                }
                catch (Exception ex)
                {
                    SendToAppCenterCrashes(ex);
                }
            }
        }
    }
}
