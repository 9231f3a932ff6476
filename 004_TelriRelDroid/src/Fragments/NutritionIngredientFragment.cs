/*
 * Shows a searchable list of ingredients inside a scroll view and adds further pages as the user
 * scrolls to the bottom. OnCreateView inflates the shared list layout, registers the fragment as a
 * scroll listener, wires the search field and starts the first load. Scrolling moves _page forward
 * and rebuilds _dto through LoadNextPage, while a search resets _page to 1. Both paths end in
 * LoadData, which adds the items and sets _pageCount from the response's paging info. _loadTask
 * and _isLoading coordinate the two paths, so a search waits for a running page and scrolling
 * never starts overlapping loads.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using TelriRel.Droid.Activities;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using TinyIoC;

namespace TelriRel.Droid.Fragments
{
    public class NutritionIngredientFragment : BaseFragment, ViewTreeObserver.IOnScrollChangedListener
    {
        private readonly IIngredientService _ingredientService;
        private bool _isLoading;
        /// <summary>
        /// Parameters sent by the next LoadData call. The first load uses a default instance, and
        /// later loads replace it with the filter text and page.
        /// </summary>
        private PagingParamsDTO _dto = new PagingParamsDTO();
        private int _page = 1;
        private int _pageCount;
        /// <summary>
        /// Completed at first, so a search made before any load has nothing to wait on.
        /// </summary>
        private Task _loadTask = Task.CompletedTask;
        private LinearLayout _itemLayout;
        private View _view;
        private ScrollView _scrollView;

        public NutritionIngredientFragment()
        {
            _ingredientService = TinyIoCContainer.Current.Resolve<IIngredientService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _view = inflater.Inflate(Resource.Layout.NutritionElementDetailsList, container, false);
            _scrollView = _view.FindViewById<ScrollView>(Resource.Id.NutritionListWrapper);
            _itemLayout = _view.FindViewById<LinearLayout>(Resource.Id.ItemLayout);
            var loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.TordeVo);
            // Paired with the removal in OnDestroyView, so the observer does not keep calling a
            // destroyed fragment.
            _scrollView.ViewTreeObserver.AddOnScrollChangedListener(this);

            ProgramSearch(_view, _itemLayout, loadingSpinner, inflater);
            _loadTask = LoadData(_itemLayout, inflater, loadingSpinner);

            return _view;
        }

        public override void OnDestroyView()
        {
            _scrollView.ViewTreeObserver.RemoveOnScrollChangedListener(this);
            base.OnDestroyView();
        }

        public async void OnScrollChanged()
        {
            // The trigger is the list height minus the root view height.
            var triggerHeight = _itemLayout.Height - _view.RootView.Height;
            // This is the smaller of ScrollY and the trigger, so it equals the trigger only at or
            // past it. For example, a trigger of 1800 with ScrollY 1900 gives 1800, and a load
            // starts.
            var anchorPoint = _scrollView.ScrollY < triggerHeight ? _scrollView.ScrollY : triggerHeight;

            if (anchorPoint == triggerHeight && !_isLoading)
            {
                // No page is requested past the last one reported by the service.
                if (_page + 1 <= _pageCount)
                {
                    _isLoading = true;
                    _page++;
                    // The task is kept in _loadTask so that a search arriving meanwhile awaits it.
                    await (_loadTask = LoadNextPage());
                }
                return;
            }
        }

        private async Task LoadData(LinearLayout parentLayout, LayoutInflater inflater, ProgressBar loadingSpinner)
        {
            // Set at the start as well, so the first load also blocks scroll paging until it
            // finishes.
            _isLoading = true;
            loadingSpinner.Visibility = ViewStates.Visible;
            var ingredients = await _ingredientService.FilterByNameAsync(_dto);

            AddItems<Ingredient>(parentLayout, inflater, typeof(NutritionIngredientDetailsActivity), ingredients);
            // The page count is the total divided by the page size, using integer division.
            _pageCount = ingredients.PagingInfo.TotalCount / ingredients.PagingInfo.RequestedCount;
            // A remainder adds the partial last page, e.g. 45/20 gives 3.
            _pageCount = ingredients.PagingInfo.TotalCount % ingredients.PagingInfo.RequestedCount > 0 ? _pageCount + 1 : _pageCount;

            loadingSpinner.Visibility = ViewStates.Gone;
            _isLoading = false;
        }

        private async Task LoadNextPage()
        {
            // The current search text is read again so that later pages keep the same filter as
            // the first one.
            var loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.TordeVo);
            var searchField = _view.FindViewById<EditText>(Resource.Id.NutritionFilter);
            var inflater = LayoutInflater;
            _dto = new PagingParamsDTO
            {
                Filter = searchField.Text,
                Page = _page,
            };

            await LoadData(_itemLayout, inflater, loadingSpinner);
        }

        private void ProgramSearch(View view, LinearLayout itemLayout, ProgressBar loadingSpinner, LayoutInflater inflater)
        {
            var searchField = view.FindViewById<EditText>(Resource.Id.NutritionFilter);
            searchField.EditorAction += async (sender, e) =>
            {
                // A page load still running is let finish first, so its items are cleared with
                // the old list and not mixed into the new search's results.
                while (!_loadTask.IsCompleted)
                {
                    await _loadTask;
                }
                // The list is cleared once no scroll load is running.
                if (!_isLoading)
                {
                    itemLayout.RemoveAllViews();
                    itemLayout.AddView(loadingSpinner);
                }
                // Going back to page 1 lets scrolling page through the new results from the start.
                _page = 1;
                _dto = new PagingParamsDTO
                {
                    Filter = searchField.Text,
                    Page = 1,
                };
                // Stored as the latest load so that a further search or scroll can wait on it.
                await (_loadTask = LoadData(itemLayout, inflater, loadingSpinner));
            };
        }
    }
}
