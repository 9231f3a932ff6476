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
    /// <summary>
    /// Nutrient list with a name search; more pages are loaded as the list is scrolled.
    /// </summary>
    public class NutritionElementFragment : BaseFragment, ViewTreeObserver.IOnScrollChangedListener
    {
        private readonly INutrientService _nutrientService;
        private bool _isLoading;
        private LinearLayout _itemLayout;
        private PagingParamsDTO _dto = new PagingParamsDTO();
        private int _page = 1;
        private int _pageCount;
        private int? _previousHeight;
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
            _scrollView.ViewTreeObserver.AddOnScrollChangedListener(this);

            ProgramSearch(_view, _itemLayout, loadingSpinner, inflater);
            // The first page is loaded without awaiting, so the view is returned before any data
            // arrives.
            LoadData(_itemLayout, inflater, loadingSpinner);

            return _view;
        }

        /// <summary>
        /// Loads the next page when the scroll reaches the trigger height. The first time, the
        /// trigger is the list height minus the root view height; later, it is the list height
        /// minus the previous trigger.
        /// </summary>
        public async void OnScrollChanged()
        {
            var triggerHeigth = _previousHeight == null ? _itemLayout.Height - _view.RootView.Height : _itemLayout.Height - _previousHeight;
            var anchorPoint = _scrollView.ScrollY < triggerHeigth ? _scrollView.ScrollY : triggerHeigth;

            // _isLoading is set by this method, not by LoadData, and is cleared by the next scroll
            // event that does not hit the trigger.
            if (anchorPoint == triggerHeigth && !_isLoading)
            {
                _previousHeight = triggerHeigth;
                _isLoading = true;

                // _page is raised only while another page exists, so it never goes past
                // _pageCount.
                if (_page + 1 <= _pageCount)
                {
                    _page++;
                    await LoadNextPage();
                }
                return;
            }
            _isLoading = false;
        }

        private async Task LoadData(LinearLayout parentLayout, LayoutInflater inflater, ProgressBar loadingSpinner)
        {
            loadingSpinner.Visibility = ViewStates.Visible;
            var nutrients = await _nutrientService.FilterByNameAsync(_dto);

            AddItems<Nutrient>(parentLayout, inflater, typeof(NutritionElementDetailsActivity), nutrients);
            if (nutrients.PagingInfo != null)
            {
                // The page count uses integer division, e.g. 45 total at 20 per page gives 2, and
                // 10 total at 20 per page gives 0.
                _pageCount = nutrients.PagingInfo != null ? (nutrients.PagingInfo.TotalCount / nutrients.PagingInfo.RequestedCount) : 0;
                // When the division gives exactly 1 but there are more results than this page
                // holds, one more page is allowed.
                _pageCount = nutrients.PagingInfo.TotalCount > nutrients.PagingInfo.CurrentCount && _pageCount == 1 ? _pageCount + 1 : _pageCount;
            }
            else
            {
                // With no paging info, paging is reset so that scrolling loads nothing more.
                _pageCount = 0;
                _page = 1;
            }

            loadingSpinner.Visibility = ViewStates.Gone;
        }

        private async Task LoadNextPage()
        {
            var loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.TordeVo);
            var searchField = _view.FindViewById<EditText>(Resource.Id.NutritionFilter);
            var inflater = LayoutInflater;
            // The next page repeats the text currently in the search field, so editing the text
            // before scrolling changes the filter.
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
                if (!_isLoading)
                {
                    // The list is cleared only when no scroll load is running; the new results are
                    // still added either way.
                    itemLayout.RemoveAllViews();
                    itemLayout.AddView(loadingSpinner);
                }
                // A new search always starts again at page 1.
                _dto = new PagingParamsDTO
                {
                    Filter = searchField.Text,
                    Page = 1,
                };
                await LoadData(itemLayout, inflater, loadingSpinner);
            };
        }
    }
}
