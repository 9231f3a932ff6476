/*
 * Lists the user's favorite motivational messages, with a search box and page-by-page loading as
 * the list is scrolled. OnCreateView finds the views, registers the fragment as the scroll
 * listener, wires the search controls and starts loading the first page with the default paging
 * parameters. Each load goes through LoadData, which sets _isLoading while running and recomputes
 * _pageCount from the result. Scrolling near the bottom advances _page and loads the next page,
 * and a search resets paging to page 1. _loadTask holds the latest load so that a search can wait
 * for it to finish.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Telrador.Common.Services.Models;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.Enum;
using Fragment = Android.Support.V4.App.Fragment;

namespace TelriRel.Droid.Fragments
{
    public class MotivationFavoritesFragment : BaseFragment, ViewTreeObserver.IOnScrollChangedListener
    {
        private PagingParamsDTO _dto = new PagingParamsDTO();
        private MotivationFiltersDTO _filtersDto = new MotivationFiltersDTO();
        bool _isLoading = false;
        private LinearLayout _itemLayout;
        private ProgressBar _loadingSpinner;
        private int _page = 1;
        private int _pageCount = 0;
        private int? _previousHeight = null;
        private Task _loadTask = Task.CompletedTask;
        private ScrollView _scrollView;
        private EditText _searchField;
        private List<MessageType> _selectedTypes;
        private View _view;

        /// <summary>
        /// Any load started here or later is stored in _loadTask, so the search button can wait for
        /// it.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = inflater.Inflate(Resource.Layout.fragment_your_motivation_favorites, container, false);

            _scrollView = _view.FindViewById<ScrollView>(Resource.Id.scrollView);
            _itemLayout = _view.FindViewById<LinearLayout>(Resource.Id.itemLayout);
            _loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.loadingSpinner);

            _scrollView.ViewTreeObserver.AddOnScrollChangedListener(this);

            ProgramSearch(_view, _itemLayout, _loadingSpinner, inflater);
            _loadTask = LoadData(_itemLayout, inflater, _loadingSpinner);

            return _view;
        }

        public override void OnDestroyView()
        {
            // Unregisters the listener so the observer stops calling OnScrollChanged once the view
            // is gone.
            _scrollView.ViewTreeObserver.RemoveOnScrollChangedListener(this);
            base.OnDestroyView();
        }

        public async void OnScrollChanged()
        {
            // The third-height rule gives, for a second child 200 pixels tall, a trigger zone of
            // 600 pixels; with fewer than two children it is 500.
            var scrollThreshold = _itemLayout.GetChildAt(1) != null ? _itemLayout.GetChildAt(1).Height * 3 : 500;
            var childView = _scrollView.GetChildAt(_scrollView.ChildCount - 1);
            // Distance from the visible bottom to the content's end: content ending at 3000 with
            // height 1000 scrolled to 1500 leaves 500.
            var diff = childView.Bottom - (_scrollView.Height + _scrollView.ScrollY);

            // _page is raised only while another page exists: on page 2 of 3 this loads page 3,
            // and on page 3 it stops.
            if (diff <= scrollThreshold && !_isLoading && _page + 1 <= _pageCount)
            {
                _page++;
                await (_loadTask = LoadNextPage());
            }
        }

        private async Task LoadData(LinearLayout parentLayout, LayoutInflater inflater, ProgressBar loadingSpinner)
        {
            _isLoading = true;

            loadingSpinner.Visibility = ViewStates.Visible;
            // _dto holds the filter and page number for this request and is replaced by
            // LoadNextPage and by a search before each of their loads.
            var result = await AddMotivationFavorites(parentLayout, inflater, _dto);

            if (result != null)
            {
                // Integer division rounds down, so 25 items in pages of 10 gives 2.
                _pageCount = result.TotalCount / result.RequestedCount;
                // A remainder adds the partial last page: 15 of 10 becomes 2 and 25 of 10 becomes 3.
                _pageCount = result.TotalCount % result.RequestedCount > 0 ? _pageCount + 1 : _pageCount;
            }
            else
            {
                // A null result means no paging data, so scrolling stops loading until a search
                // starts again from page 1.
                _pageCount = 0;
                _page = 1;
            }

            loadingSpinner.Visibility = ViewStates.Gone;

            _isLoading = false;
        }

        private async Task LoadNextPage()
        {
            var loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.loadingSpinner);
            var inflater = LayoutInflater;
            // A new page request keeps the current search text so later pages match the list
            // already shown.
            _dto =
                new PagingParamsDTO
                {
                    Filter = _searchField.Text,
                    Page = _page
                };

            await LoadData(_itemLayout, inflater, loadingSpinner);
        }

        private async void ProgramSearch(View view, LinearLayout itemLayout, ProgressBar loadingSpinner,
            LayoutInflater inflater)
        {
            _searchField = view.FindViewById<EditText>(Resource.Id.searchField);
            var button = view.FindViewById<ImageView>(Resource.Id.searchButton);

            button.Click += async (sender, args) =>
            {
                // A page load still running is let finish first, so its items are cleared with
                // the old list and not mixed into the new search's results.
                while (!_loadTask.IsCompleted)
                {
                    await _loadTask;
                }
                // After the wait, clearing drops the spinner along with the items, so it is added
                // back as a child for LoadData to show.
                if (!_isLoading)
                {
                    itemLayout.RemoveAllViews();
                    itemLayout.AddView(loadingSpinner);
                }

                _page = 1;
                _dto =
                    new PagingParamsDTO
                    {
                        Filter = _searchField.Text,
                        Page = 1
                    };

                await (_loadTask = LoadData(itemLayout, inflater, loadingSpinner));
            };

            // Pressing the keyboard action runs the same path as tapping the search button.
            _searchField.EditorAction += (sender, e) =>
            {
                button.PerformClick();
            };
        }
    }
}
