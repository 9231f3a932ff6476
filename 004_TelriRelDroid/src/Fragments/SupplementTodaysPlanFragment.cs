/*
 * Shows today's supplement plan for the stored user: one row per supplement in OrderIndex order
 * with name, daily quantity and note, or the shared empty placeholder when there are none.
 * OnCreateView returns the inflated view at once, while the async void PopulateView fills it after
 * the service calls finish.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telrador.Common.Models.Supplements;

namespace TelriRel.Droid.Fragments
{
    public class SupplementTodaysPlanFragment : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = inflater.Inflate(Resource.Layout.fragment_supplement_todays_plan, container, false);
            PopulateView(view, inflater);
            return view;
        }

        private async void PopulateView(View view, LayoutInflater inflater)
        {
            var supplements = await _supplementService.GetAllAsync(await _userService.GetStoredUserIdAsync());
            LinearLayout productsLayout = view.FindViewById<LinearLayout>(Resource.Id.products_container);
            if (supplements.Count == 0)
            {
                var listEmptyLayout = inflater.Inflate(Resource.Layout.fragment_questionnaire_empty, productsLayout, false);
                productsLayout.AddView(listEmptyLayout);
                return;
            }

            foreach (var item in supplements.OrderBy(x => x.OrderIndex))
            {
                View layout = inflater.Inflate(Resource.Layout.item_todays_product, productsLayout, false);
                TextView title = layout.FindViewById<TextView>(Resource.Id.title);
                TextView subTitle = layout.FindViewById<TextView>(Resource.Id.subtitle);
                TextView note = layout.FindViewById<TextView>(Resource.Id.note);

                List<TextView> headings = new List<TextView> { title, subTitle };

                // Title and subtitle get the heading typeface before their text is set; the note
                // keeps the layout's own typeface.
                SetHeadingTypeFace(null, headings, null);

                title.Text = item.Name;
                // Quantity gets a fixed suffix, so QuantityPerDay 2 shows as 2X/DAY.
                subTitle.Text = $"{item.QuantityPerDay}X/DAY";
                note.Text = item.Note;

                productsLayout.AddView(layout);
            }
        }
    }
}
