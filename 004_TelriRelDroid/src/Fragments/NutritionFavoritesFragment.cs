/*
 * Lists favorite meals in a scroll view with a search box, loading one page at a time and fetching
 * the next page when the user scrolls near the end. The first load, scroll paging and search
 * clicks all run LoadData, which calls AddMealFavorites with the shared _dto and sets the page
 * count from the result. _isLoading stops a scroll from starting a second load, and _loadTask lets
 * a search wait for the running load. The scroll listener lives from view creation until the view
 * is destroyed.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Telrador.Common.Models.Domain.Recipes;
using Telrador.Common.Services.Models;
using System;
using System.Threading.Tasks;
using static Android.Views.ViewTreeObserver;

namespace TelriRel.Droid.Fragments
{
    public class NutritionFavoritesFragment : BaseFragment, IOnScrollChangedListener
    {
        /// <summary>
        /// Shared request: the search click and LoadNextPage rebuild it, and LoadData sends it.
        /// </summary>
        private PagingParamsDTO _dto = new PagingParamsDTO();
        private RecipeFiltersDTO _filtersDto = new RecipeFiltersDTO();

        private bool _isLoading;
        private LinearLayout _itemLayout;
        private ProgressBar _loadingSpinner;
        private int _page = 1;
        private int _pageCount;
        /// <summary>
        /// Starts completed, so a search before any load needs no waiting.
        /// </summary>
        private Task _loadTask = Task.CompletedTask;
        private ScrollView _scrollView;
        private EditText _searchField;
        private View _view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = inflater.Inflate(Resource.Layout.fragment_nutrition_favorites, container, false);

            _scrollView = _view.FindViewById<ScrollView>(Resource.Id.scrollview);
            _itemLayout = _view.FindViewById<LinearLayout>(Resource.Id.itemLayout);
            _loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.loadingSpinner);

            _scrollView.ViewTreeObserver.AddOnScrollChangedListener(this);
                        // Must run before any scroll load, since it assigns _searchField, which
                        // LoadNextPage reads.
                        ProgramSearch(_view, _itemLayout, _loadingSpinner, inflater);
            _loadTask = LoadData(_itemLayout, inflater, _loadingSpinner);

            return _view;
        }

        public override void OnDestroyView()
        {
            _scrollView.ViewTreeObserver.RemoveOnScrollChangedListener(this);
            base.OnDestroyView();
        }

        public async void OnScrollChanged()
        {
            // A load starts within two heights of the item layout's second child, or 500 if that
            // child is missing.
            var scrollThreshold = _itemLayout.GetChildAt(1) != null ? _itemLayout.GetChildAt(1).Height * 2 : 500;

            // This is the space left under the viewport: a bottom of 2400, a height of 800 and a
            // scroll of 1500 give 100.
            View view = _scrollView.GetChildAt(_scrollView.ChildCount - 1);
            int diff = view.Bottom - (_scrollView.Height +
                _scrollView.ScrollY);

            if (diff <= scrollThreshold && !_isLoading)
            {
                // With a _pageCount of 2, only page 2 is ever fetched by scrolling.
                if (_page + 1 <= _pageCount)
                {
                    // No flag is set here: LoadData sets _isLoading before its first await, so it
                    // is already true when this await yields to later scroll events.
                    _page++;
                    await (_loadTask = LoadNextPage());
                }
            }
        }

        /// <summary>
        /// This reads _dto as it stands, keeps the spinner visible during the fetch, and derives
        /// _pageCount from the totals returned.
        /// </summary>
        private async Task LoadData(LinearLayout parentLayout, LayoutInflater inflater, ProgressBar loadingSpinner)
        {
            _isLoading = true;
            loadingSpinner.Visibility = ViewStates.Visible;
            var pagingInfo = await AddMealFavorites(parentLayout, inflater, _dto, true);

            if (pagingInfo != null)
            {
                _pageCount = pagingInfo.TotalCount / pagingInfo.RequestedCount;
                // A remainder adds the partial last page, e.g. 25 total with 10 requested gives 3.
                _pageCount = pagingInfo.TotalCount % pagingInfo.RequestedCount > 0 ? _pageCount + 1 : _pageCount;
            }
            else
            {
                // A null result resets paging, so no scroll load runs until the next search.
                _pageCount = 0;
                _page = 1;
            }
            loadingSpinner.Visibility = ViewStates.Gone;
            // Cleared only after the spinner is hidden, which allows the next scroll load.
            _isLoading = false;
        }

        private async Task LoadNextPage()
        {
            var loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.loadingSpinner);
            var searchField = _view.FindViewById<EditText>(Resource.Id.searchField);
            var inflater = LayoutInflater;
            // The page number comes from OnScrollChanged's increment, and the filter comes from
            // the field's current text.
            _dto = new PagingParamsDTO() { Filter = _searchField.Text, Page = _page };
             await LoadData(_itemLayout, inflater, loadingSpinner);
        }

        private async void ProgramSearch(View view, LinearLayout itemLayout, ProgressBar loadingSpinner, LayoutInflater inflater)
        {
            _searchField = view.FindViewById<EditText>(Resource.Id.searchField);
            var button = view.FindViewById<ImageView>(Resource.Id.search_button);

            button.Click += async (object sender, EventArgs e) =>
            {
                // A page load still running is let finish first, so its items are cleared with
                // the old list and not mixed into the new search's results.
                while (!_loadTask.IsCompleted)
                {
                    // Looped because a scroll may replace _loadTask while the earlier task is
                    // awaited.
                    await _loadTask;
                }
                if (!_isLoading)
                {
                    // The list is cleared once no load is running.
                    itemLayout.RemoveAllViews();
                    itemLayout.AddView(loadingSpinner);
                }
                // The new filter starts again at page 1, and LoadData recomputes the page count.
                _page = 1;
                _dto = new PagingParamsDTO() { Filter = _searchField.Text, Page = 1 };
                await (_loadTask = LoadData(itemLayout, inflater, loadingSpinner));
            };

            _searchField.EditorAction += (object sender, TextView.EditorActionEventArgs e) =>
            {
                // Pressing the keyboard action in the search field runs the button's search.
                button.PerformClick();
            };

        }

    }
}
