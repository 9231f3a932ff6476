using System;
using Android.App;
using Android.Views;
using OxyPlot.Xamarin.Android;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.UiComponents;

namespace TelriRel.Droid.Helpers
{
    public static class ProgressChartHelper
    {
        /// <summary>
        /// Shows the user's weight chart in the weight_data_container of container (or in container
        /// itself), replacing an earlier chart, then calls onDone with container.
        /// </summary>
        public static void GenerateProgressChart(User user, View container, Action<View> onDone = null)
        {
            var chartLayout = container.FindViewById<ViewGroup>(Resource.Id.weight_data_container) ?? (ViewGroup)container;
            for (var i = chartLayout.ChildCount - 1; i >= 0; i--)
            {
                if (chartLayout.GetChildAt(i) is PlotView oldChart)
                {
                    chartLayout.RemoveView(oldChart);
                }
            }

            chartLayout.AddView(new PlotView(Application.Context)
            {
                Model = ProgressGraph.GenerateProgressChartPlotModel(user)
            });
            onDone?.Invoke(container);
        }
    }
}
