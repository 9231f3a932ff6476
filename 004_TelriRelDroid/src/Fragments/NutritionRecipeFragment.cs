/*
 * Shows a searchable list of recipes in a scroll view and adds further pages as the user nears the
 * bottom. OnCreateView inflates the shared list layout, keeps the spinner and search field in
 * fields, wires up search and starts the first load. Both the search button and the keyboard
 * action of the search field run the same search handler. Each request carries the filter text,
 * the page and _filtersDto. LoadData adds the items through AddMealList and sets _pageCount from
 * the paging info it returns. _loadTask and _isLoading keep scroll paging and searches from
 * overlapping.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using TelriRel.Droid.Activities;
using Telrador.Common.Models;
using Telrador.Common.Models.Domain.Recipes;
using Telrador.Common.Services.Models;

namespace TelriRel.Droid.Fragments
{
    public class NutritionRecipeFragment : BaseFragment, ViewTreeObserver.IOnScrollChangedListener
    {
        private bool _isLoading;
        private LinearLayout _itemLayout;
        private ProgressBar _loadingSpinner;
        private PagingParamsDTO _dto = new PagingParamsDTO();
        /// <summary>
        /// Sent with every scroll page and search. Nothing in this class reassigns it, so it keeps
        /// the values it was created with.
        /// </summary>
        private RecipeFiltersDTO _filtersDto = new RecipeFiltersDTO(); 
        private int _page = 1;
        private int _pageCount;
        private Task _loadTask = Task.CompletedTask;
        private ScrollView _scrollView;
        private EditText _searchField;
        private View _view;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _view = inflater.Inflate(Resource.Layout.NutritionElementDetailsList, container, false);
            _scrollView = _view.FindViewById<ScrollView>(Resource.Id.NutritionListWrapper);
            _itemLayout = _view.FindViewById<LinearLayout>(Resource.Id.ItemLayout);
            _loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.TordeVo);
            _scrollView.ViewTreeObserver.AddOnScrollChangedListener(this);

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
            // The threshold is twice the height of the list's second child, or 500 when there is
            // no second child. A 150-high row gives 300.
            var scrollThreshold = _itemLayout.GetChildAt(1) != null ? (_itemLayout.GetChildAt(1).Height * 2) : 500;
            var lastChild = _scrollView.GetChildAt(_scrollView.ChildCount - 1);
            // This is the distance left between the bottom of the visible area and the bottom of
            // the scroll content. For example, a bottom of 4000, a height of 1200 and a ScrollY of
            // 2500 leave 300, which is within a 500 threshold.
            int remainingScroll = lastChild.Bottom - (_scrollView.Height + _scrollView.ScrollY);

            if (remainingScroll <= scrollThreshold &&
                !_isLoading)
            {
                if (_page + 1 <= _pageCount)
                {
                    // Set here as well as in LoadData, so repeated scroll events do not start a
                    // second request.
                    _isLoading = true;
                    _page++;
                    await (_loadTask = LoadNextPage());
                }
            }
        }

        private async Task LoadData(LinearLayout parentLayout, LayoutInflater inflater, ProgressBar loadingSpinner)
        {
            _isLoading = true;
            loadingSpinner.Visibility = ViewStates.Visible;

            // AddMealList adds the recipe items and returns paging info. When it returns null, the
            // counters are reset below.
            var pagingInfo = await AddMealList(parentLayout, inflater, _dto, true);
            
            if (pagingInfo != null)
            {
                // The page count uses integer division; a remainder adds the partial last page.
                _pageCount = pagingInfo.TotalCount / pagingInfo.RequestedCount;
                _pageCount = pagingInfo.TotalCount % pagingInfo.RequestedCount > 0 ? _pageCount + 1 : _pageCount;

            }
            else
            {
                _pageCount = 0;
                _page = 1;
            }
            loadingSpinner.Visibility = ViewStates.Gone;
            _isLoading = false;
        }

        /// <summary>
        /// This method is not async: it returns LoadData's task directly, so callers await that
        /// same load.
        /// </summary>
        private Task LoadNextPage()
        {
            var loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.TordeVo);
            var searchField = _view.FindViewById<EditText>(Resource.Id.NutritionFilter);
            var inflater = LayoutInflater;
            _dto = new PagingParamsDTO
            {
                Filter = _searchField.Text,
                Page = _page,
                RecipeFilters = _filtersDto
            };
            return LoadData(_itemLayout, inflater, loadingSpinner);
        }

        private void ProgramSearch(View view, LinearLayout itemLayout, ProgressBar loadingSpinner, LayoutInflater inflater)
        {
            _searchField = view.FindViewById<EditText>(Resource.Id.NutritionFilter);
            var button = view.FindViewById<ImageView>(Resource.Id.SearchButton);

            button.Click += async (sender, e) =>
            {
                // A page load still running is let finish first, so its items are cleared with
                // the old list and not mixed into the new search's results.
                while (!_loadTask.IsCompleted)
                {
                    await _loadTask;
                }
                if (!_isLoading)
                {
                    itemLayout.RemoveAllViews();
                    itemLayout.AddView(loadingSpinner);
                }

                // A new search starts over from the first page with the current text and the same
                // recipe filters.
                _page = 1;
                _dto = new PagingParamsDTO
                {
                    Filter = _searchField.Text,
                    Page = 1,
                    RecipeFilters = _filtersDto
                };
                await (_loadTask = LoadData(itemLayout, inflater, loadingSpinner));
            };

            // Pressing the keyboard action runs the same search as tapping the button.
            _searchField.EditorAction += (sender, e) =>
            {
                button.PerformClick();
            };
        }
    }
}
