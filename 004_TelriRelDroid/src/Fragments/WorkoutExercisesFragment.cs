/*
 * Shows a searchable exercise list that loads one page at a time inside a scroll view.
 * OnCreateView registers the fragment as a scroll listener, wires the search field and starts
 * loading page 1. Scrolling near the end of the content loads the next page while pages remain;
 * submitting a search clears the list and starts again at page 1. _isLoading and _loadTask keep
 * loads from overlapping: scrolling checks the flag, and a search awaits the task.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Telrador.Common.Models.Enum;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telrador.Common.Models.Exercises;
using System;
using Telrador.Common.Models.Domain.Exercises;

namespace TelriRel.Droid.Fragments
{
    public class WorkoutExercisesFragment : BaseFragment, ViewTreeObserver.IOnScrollChangedListener
    {
        private View _view;
        private ScrollView _scrollView;
        private LinearLayout _itemLayout;
        private ProgressBar _loadingSpinner;
        private EditText _searchField;
        /// <summary>
        /// True while LoadData runs, so scroll events do not start another page.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Page last requested, counted from 1.
        /// </summary>
        private int _page = 1;
        private List<Guid> _selectedFunctions = new List<Guid>();
        private List<Guid> _selectedBodyZones = new List<Guid>();
        private List<Guid> _selectedPhases = new List<Guid>();
        private List<Intensity> _selectedIntensities = new List<Intensity>();
        /// <summary>
        /// Page total from the last paging info. It is 0 when no info came back, which stops
        /// further pages.
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// Latest load. It starts completed so that the first search does not wait.
        /// </summary>
        private Task _loadTask = Task.CompletedTask;

        /// <summary>
        /// Paging parameters for the next LoadData, replaced for each new page or search.
        /// </summary>
        private Telrador.Common.Services.Models.PagingParamsDTO _dto = new Telrador.Common.Services.Models.PagingParamsDTO();

        private ExerciseFiltersDTO _filtersDto = new ExerciseFiltersDTO();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = inflater.Inflate(Resource.Layout.fragment_workout_exercises, container, false);

            _scrollView = _view.FindViewById<ScrollView>(Resource.Id.exercises_scroll_holder);

            _itemLayout = _view.FindViewById<LinearLayout>(Resource.Id.program_items);

            _loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.loadingProgressBar);

            _scrollView.ViewTreeObserver.AddOnScrollChangedListener(this);

            ProgramSearch(_view, _itemLayout, _loadingSpinner, inflater);

            _loadTask = LoadData(_itemLayout, inflater, _loadingSpinner);

            return _view;
        }

        public override void OnDestroyView()
        {
            // Stops scroll callbacks from reaching this fragment once its view is gone.
            _scrollView.ViewTreeObserver.RemoveOnScrollChangedListener(this);
            base.OnDestroyView();
        }

        public async void OnScrollChanged()
        {
            //if edge
            int scrollThreshold = _itemLayout.GetChildAt(1) != null ? _itemLayout.GetChildAt(1).Height * 2 : 500;

            var view = _scrollView.GetChildAt(_scrollView.ChildCount - 1);

            // Pixels of content left below the visible area; 0 when scrolled to the end.
            int diff = view.Bottom - (_scrollView.Height + _scrollView.ScrollY);

            if (diff <= scrollThreshold && !_isLoading)
            {
                // For example, with _pageCount 3 and _page 3 no further load starts.
                if ((_page + 1) <= _pageCount)
                {
                    // Set before the await, so scroll events during the load are ignored.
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

            var pagingInfo = await AddExerciseList(parentLayout, inflater, _dto);

            if (pagingInfo != null)
            {
                // Integer division. For example, 45 total with 20 requested gives 2, and the
                // partial last page is counted below.
                _pageCount = pagingInfo.TotalCount / pagingInfo.RequestedCount;

                // A remainder adds the partial last page. For example, 45 total with 20
                // requested gives 2, which becomes 3 here.
                _pageCount = (pagingInfo.TotalCount % pagingInfo.RequestedCount > 0) ? _pageCount + 1 : _pageCount;
            }
            else
            {
                // Without paging info, the page resets to 1 and scrolling loads nothing more until
                // a search.
                _pageCount = 0;
                _page = 1;
            }
            

            loadingSpinner.Visibility = ViewStates.Gone;
            
            _isLoading = false;
        }

        private async Task LoadNextPage()
        {
            var loadingSpinner = _view.FindViewById<ProgressBar>(Resource.Id.loadingProgressBar);
            var searchField = _view.FindViewById<EditText>(Resource.Id.search_exercises);
            var inflater = LayoutInflater;

            _dto = new Telrador.Common.Services.Models.PagingParamsDTO
            {
                Filter = _searchField.Text,
                Page = _page,
                ExerciseFilters = _filtersDto
            };

            await LoadData(_itemLayout, inflater, loadingSpinner);
        }

        private async void ProgramSearch(View view, LinearLayout itemLayout, ProgressBar loadingSpinner, LayoutInflater inflater)
        {
            _searchField = view.FindViewById<EditText>(Resource.Id.search_exercises);

            var removeIcon = view.FindViewById<TextView>(Resource.Id.removeIcon);

            // Submitting a search clears the list and asks for page 1 again. A page load still
            // running is let finish first, so its items are cleared with the old list.
            _searchField.EditorAction += async (sender, e) =>
            {
                // Loops because _loadTask can be replaced while it is being awaited, so it waits
                // for the latest load.
                while (!_loadTask.IsCompleted)
                {
                    await _loadTask;
                }

                if (!_isLoading)
                {
                    itemLayout.RemoveAllViews();

                    // Puts the loading spinner back after clearing, so it can show during the new
                    // load.
                    itemLayout.AddView(loadingSpinner);
                }

                _page = 1;
                _dto = new Telrador.Common.Services.Models.PagingParamsDTO
                {
                    Filter = _searchField.Text,
                    Page = 1,
                    ExerciseFilters = _filtersDto
                };

                // Assigned before awaiting, so a later search waits for this load.
                await (_loadTask = LoadData(itemLayout, inflater, loadingSpinner));
            };
        }
    }
}
