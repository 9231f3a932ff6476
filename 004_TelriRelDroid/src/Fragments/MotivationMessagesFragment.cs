/*
 * Shows a search box and a scroll view that holds a paged list, and fetches more items as the user
 * nears the bottom. OnCreateView wires the search controls and starts the first load. Scroll
 * events go through LoadNextPage, and a search click restarts from page 1. Both paths end in
 * LoadData, which calls AddMotivationList with the shared _dto and recomputes the page count.
 * _isLoading keeps scroll events from starting overlapping loads, and _loadTask keeps the latest
 * load so a search can wait for it.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Telrador.Common.Models.Domain.MotivationalMessages;
using Telrador.Common.Models.Enum;
using Telrador.Common.Services.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static Android.Views.ViewTreeObserver;

namespace TelriRel.Droid.Fragments
{
    public class MotivationMessagesFragment : BaseFragment, IOnScrollChangedListener
    {
        /// <summary>
        /// Request passed to AddMotivationList; LoadNextPage and the search click replace it before
        /// each load, and LoadData reads it.
        /// </summary>
        private PagingParamsDTO _dto = new PagingParamsDTO();
        private MotivationFiltersDTO _filtersDto = new MotivationFiltersDTO();

        private bool _isLoading;
        private LinearLayout _itemLayout;
        private ProgressBar _loadingSpinner;
        private int _page = 1;
        /// <summary>
        /// Set to 0 after a null response, which stops all scroll loads, since _page + 1 can then
        /// never be 0 or less.
        /// </summary>
        private int _pageCount;
        private int? _previousHeight;
        /// <summary>
        /// Starts completed, so the search handler's wait passes at once if no load has begun.
        /// </summary>
        private Task _loadTask = Task.CompletedTask;
        private ScrollView _scrollView;
        private EditText _searchField;
        private List<MessageType> _selectedTypes;
        private View _view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = inflater.Inflate(Resource.Layout.fragment_nutrition_favorites, container, false);

            _scrollView = _view.FindViewById<ScrollView>(Resource.Id.scrollview);
            _itemLayout = _view.FindViewById<LinearLayout>(Resource.Id.itemLayout);
            _loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.loadingSpinner);

            _scrollView.ViewTreeObserver.AddOnScrollChangedListener(this);
                        var filterButton = _view.FindViewById<TextView>(Resource.Id.filter_button);
            // ProgramSearch assigns _searchField before returning, and LoadNextPage reads that
            // field, so this call must come before any scroll load.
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
            // The prefetch distance is twice the height of the item layout's second child, or 500
            // when it has none; for example, rows 150 high give 300.
            var scrollThreshold = _itemLayout.GetChildAt(1) != null ? _itemLayout.GetChildAt(1).Height * 2 : 500;

            // This is the content left below the visible area: a bottom of 3000, a viewport of
            // 1000 and a scroll of 1800 give 200, which is within 300 and loads.
            View view = _scrollView.GetChildAt(_scrollView.ChildCount - 1);
            int diff = view.Bottom - (_scrollView.Height +
                _scrollView.ScrollY);

            if (diff <= scrollThreshold && !_isLoading)
            {
                // Loads only while another page exists: with 3 pages, page 3 loads and page 4 is
                // never asked for.
                if (_page + 1 <= _pageCount)
                {
                    // Set before the await so that scroll events fired during this load are
                    // ignored.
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
            var pagingInfo = await AddMotivationList(parentLayout, inflater, _dto, true);

            if (pagingInfo != null)
            {
                _pageCount = pagingInfo.TotalCount / pagingInfo.RequestedCount;
                // A remainder adds the partial last page, e.g. 25 total with 10 requested gives 3.
                _pageCount = pagingInfo.TotalCount % pagingInfo.RequestedCount > 0 ? _pageCount + 1 : _pageCount;
            }
            else
            {
                // With no paging info, the count and page reset, so scrolling asks for nothing
                // more until a new search.
                _pageCount = 0;
                _page = 1;
            }
            loadingSpinner.Visibility = ViewStates.Gone;
            _isLoading = false;
        }

        private Task LoadNextPage()
        {
            var loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.loadingSpinner);
            var searchField = _view.FindViewById<EditText>(Resource.Id.searchField);
            var inflater = LayoutInflater;
            // LoadData reads _dto, so the request is rebuilt first with the page from
            // OnScrollChanged and the field's current text.
            _dto = new PagingParamsDTO() { Filter = _searchField.Text, Page = _page };

            return LoadData(_itemLayout, inflater, loadingSpinner);
        }

        /// <summary>
        /// Nothing in here is awaited, so it runs to the end at once, storing _searchField and
        /// attaching both handlers.
        /// </summary>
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
                    // This is checked again on each pass, because a scroll can start a new load
                    // and replace _loadTask while the old one is awaited.
                    await _loadTask;
                }
                if (!_isLoading)
                {
                    // The list is cleared and the spinner re-added once no load is running.
                    itemLayout.RemoveAllViews();
                    itemLayout.AddView(loadingSpinner);
                }
                _page = 1;
                _dto = new PagingParamsDTO() { Filter = _searchField.Text, Page = 1 };
                // Stored in _loadTask so that a later click or scroll-wait sees this load too.
                await (_loadTask = LoadData(itemLayout, inflater, loadingSpinner));
            };

            _searchField.EditorAction += (object sender, TextView.EditorActionEventArgs e) =>
            {
                // Any editor action on the field, such as the keyboard's action key, runs the same
                // search as the button.
                button.PerformClick();
            };

        }

    }
}
