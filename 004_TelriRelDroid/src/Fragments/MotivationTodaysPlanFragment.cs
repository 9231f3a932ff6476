/*
 * Shows today's plan: it inflates its layout, sets the heading typeface on the title and adds a
 * motivation idea to the linear layout through base class helpers.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace TelriRel.Droid.Fragments
{
    public class MotivationTodaysPlanFragment : BaseFragment
    {
        /// <summary>
        /// Android recreates fragments through a public parameterless constructor.
        /// </summary>
        public MotivationTodaysPlanFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.fragment_motivational_messages_today, container, false);
            var motivationLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.motivationLinearLayout);

            SetHeadingTypeFaces(view);

            AddMotivationIdea(motivationLinearLayout, inflater, null, false);

            return view;
        }

        /// <summary>
        /// Gathers the heading TextViews into one list so a single SetHeadingTypeFace call styles
        /// them all.
        /// </summary>
        private void SetHeadingTypeFaces(View view)
        {
            var todayTitle = view.FindViewById<TextView>(Resource.Id.todaysPlanTitle);
            var controls = new List<TextView> {todayTitle};
            SetHeadingTypeFace(controls, null, null);
        }
    }
}
