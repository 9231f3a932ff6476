/*
 * Shows a searchable list of nutrients inside a scroll view and adds the next page when the user
 * scrolls to the bottom. OnCreateView builds the view, wires up the search field and starts the
 * first load. The scroll handler and the search handler both call LoadData, which sends the shared
 * _dto, adds the returned items and recomputes _pageCount. The fields _page, _dto, _isLoading and
 * _loadTask are shared by these paths. _loadTask holds the most recent load so that a new search
 * can wait for it, and _isLoading stops scroll events from starting a second request.
 */
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using Android.OS;
using TelriRel.Droid.Activities;
using Telrador.Common.Models;
using Telrador.Common.Models.Ingredients;
using Telrador.Common.Models.Nutrients;
using Telrador.Common.Services.Interfaces;
using Telrador.Common.Services.Models;
using TinyIoC;

namespace TelriRel.Droid.Fragments
{
    public class NutritionElementFragment : BaseFragment, ViewTreeObserver.IOnScrollChangedListener
    {
        private readonly INutrientService _nutrientService;
        private bool _isLoading;
        private LinearLayout _itemLayout;
        /// <summary>
        /// Request parameters for the next LoadData call. They are replaced before each scroll page
        /// or search, and stay at their defaults for the first load started in OnCreateView.
        /// </summary>
        private PagingParamsDTO _dto = new PagingParamsDTO();
        /// <summary>
        /// One-based number of the last page requested. _pageCount is the page total the service
        /// reported, and stays zero until the first response arrives.
        /// </summary>
        private int _page = 1;
        private int _pageCount;
        /// <summary>
        /// Starts as a completed task, so a search made before any load has nothing to wait on.
        /// </summary>
        private Task _loadTask = Task.CompletedTask;
        private ScrollView _scrollView;
        private View _view;

        public NutritionElementFragment()
        {
            _nutrientService = TinyIoCContainer.Current.Resolve<INutrientService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _view = inflater.Inflate(Resource.Layout.NutritionElementDetailsList, container, false);
            _scrollView = _view.FindViewById<ScrollView>(Resource.Id.NutritionListWrapper);
            _itemLayout = _view.FindViewById<LinearLayout>(Resource.Id.ItemLayout);
            var loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.TordeVo);
            // The fragment registers itself with the observer here, and OnDestroyView removes it
            // again.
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

        /// <summary>
        /// Loads the next page when the scroll reaches the trigger height: the list height minus
        /// the root view height.
        /// </summary>
        public async void OnScrollChanged()
        {
            var triggerHeight = _itemLayout.Height - _view.RootView.Height;
            // anchorPoint equals triggerHeight only when ScrollY has reached it. For example, a
            // list 3000 high in a root 1200 high gives a trigger of 1800, so a page loads at
            // ScrollY 1800 or more.
            var anchorPoint = _scrollView.ScrollY < triggerHeight ? _scrollView.ScrollY : triggerHeight;

            // _isLoading is set while a page loads, here and in LoadData, and cleared when it ends.
            if (anchorPoint == triggerHeight && !_isLoading)
            {
                // Once the last page has been loaded, for example _page 3 of 3, the handler
                // returns without changing any state.
                if (_page + 1 <= _pageCount)
                {
                    _isLoading = true;
                    _page++;
                    // The task is stored before it is awaited, so the search handler can wait for
                    // this page.
                    await (_loadTask = LoadNextPage());
                }
                return;
            }
        }

        private async Task LoadData(LinearLayout parentLayout, LayoutInflater inflater, ProgressBar loadingSpinner)
        {
            _isLoading = true;
            loadingSpinner.Visibility = ViewStates.Visible;
            var nutrients = await _nutrientService.FilterByNameAsync(_dto);

            AddItems<Nutrient>(parentLayout, inflater, typeof(NutritionElementDetailsActivity), nutrients);
            // Without paging info the counters are reset, so scrolling asks for no further page
            // until a new search succeeds.
            if (nutrients.PagingInfo != null)
            {
                _pageCount = nutrients.PagingInfo.TotalCount / nutrients.PagingInfo.RequestedCount;
                // A remainder adds the partial last page, e.g. 45 total at 20 per page gives 3.
                _pageCount = nutrients.PagingInfo.TotalCount % nutrients.PagingInfo.RequestedCount > 0 ? _pageCount + 1 : _pageCount;
            }
            else
            {
                _pageCount = 0;
                _page = 1;
            }

            loadingSpinner.Visibility = ViewStates.Gone;
            _isLoading = false;
        }

        private async Task LoadNextPage()
        {
            // The spinner, search field and inflater are looked up again from the stored view, so
            // the next page uses whatever search text is current.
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
                if (!_isLoading)
                {
                    // The list is cleared once no scroll load is running.
                    itemLayout.RemoveAllViews();
                    // The spinner is added back to the emptied list so it can show while the new
                    // search loads.
                    itemLayout.AddView(loadingSpinner);
                }
                // A search always starts again at page 1 with the field's text, and LoadData then
                // sets _pageCount from the new response.
                _page = 1;
                _dto = new PagingParamsDTO
                {
                    Filter = searchField.Text,
                    Page = 1,
                };
                await (_loadTask = LoadData(itemLayout, inflater, loadingSpinner));
            };
        }
    }
}
