// Stand-in for OxyPlot's Xamarin.Android PlotView, which NuGet here does not serve: a view that holds a
// plot model; the screen shows its title and the number of points of each series.
using System.Linq;
using Android.Content;
using Android.Views;
using OxyPlot;
using OxyPlot.Series;

namespace OxyPlot.Xamarin.Android
{
	public class PlotView : View
	{
		public PlotView(Context context) : base(context)
		{
		}

		public PlotModel Model { get; set; }

		public override string ToString()
		{
			return "chart " + Model?.Title + " " + string.Join(", ", Model?.Series.OfType<LineSeries>().Select(s => s.Points.Count + " points") ?? Enumerable.Empty<string>());
		}
	}
}
