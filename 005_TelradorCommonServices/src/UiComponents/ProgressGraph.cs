/*
 * Builds an OxyPlot chart of a user's weight history against their target weight. The history is
 * sorted, padded to at least two points and cut to the 42 days before the latest entry. The
 * window's range, widened to include the target, sets the y-axis bounds and a grid step that
 * splits them into four bands. Striped background bands, the target and starting-weight lines, the
 * axes and the weight series are then added to a static plot model. The helpers rely on plotModel
 * and gridStep set by the main method, so overlapping calls share that state.
 */
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using Telrador.Common.Models.Users;
using System;
using System.Linq;

namespace Telrador.Common.Services.UiComponents
{
    public static class ProgressGraph
    {
        private static readonly int graphTimeSpan = 42;
        private static readonly int chartOffset = 1;
        private static readonly int numberOfValuesYAxis = 4;
        private static readonly int valueFontSize = 9;
        private static readonly OxyColor graphColor = OxyColor.Parse("#FFDD00");
        private static int gridStep = 0;

        private static PlotModel plotModel;

        public static PlotModel GenerateProgressChartPlotModel(User user)
        {
            float targetWeight = (float)user.UserProfile.TargetWeight;
            float currentWeight = (float)user.UserProfile.Weight;
            // Sorted oldest first, so First and Last below are the earliest and latest
            // measurements.
            var userWeightHistory = user.UserWeightHistory.ToList().OrderBy(m => m.DateMeasured).ToList();

            if(userWeightHistory.Count == 0)
            {
                // With no history, two points at the current weight, yesterday and now, draw a
                // flat line.
                userWeightHistory.Add(new UserWeight { DateMeasured = DateTime.Now.AddDays(-1), Weight = currentWeight });
                userWeightHistory.Add(new UserWeight { DateMeasured = DateTime.Now, Weight = currentWeight });
            }

            if(userWeightHistory.Count == 1)
            {
                var firstUserWeight = userWeightHistory.First();
                // A single entry gets a second point on a different day: tomorrow if the entry is
                // from today, otherwise now.
                DateTime weightDate = firstUserWeight.DateMeasured.Date == DateTime.Now.Date ? DateTime.Now.AddDays(1) : DateTime.Now;
                userWeightHistory.Add(new UserWeight { DateMeasured = weightDate, Weight = firstUserWeight.Weight });
            }

            // Taken from the earliest entry overall, which may fall before the 42-day window.
            var weightOnFirstDayOfChart = userWeightHistory.First().Weight;
            var userWeightOnLastDayOfChart = userWeightHistory.Last();
            var userWeightMinDate = userWeightOnLastDayOfChart.DateMeasured.AddDays(-graphTimeSpan);
            // Each entry's date at midnight is compared with a full timestamp, so an entry on the
            // boundary day is kept only if the cutoff itself falls at midnight.
            var weightsInTimeSpan = userWeightHistory.Where(weight => weight.DateMeasured.Date >= userWeightMinDate).ToList();

            // The window always contains the last entry, so First cannot fail here.
            var firstUserWeightInTimeSpan = weightsInTimeSpan.First();

            // One unit of margin around the window's extremes: weights 70 to 74 give bounds 69 to
            // 75.
            var maxChartValue = weightsInTimeSpan?.Max(m => m.Weight) + chartOffset;
            var minChartValue = weightsInTimeSpan?.Min(m => m.Weight) - chartOffset;
            // Lowers the floor or raises the top so the target weight line always stays inside the
            // chart.
            if(minChartValue > targetWeight)
            {
                minChartValue = targetWeight - chartOffset;
            }
            if(maxChartValue < targetWeight)
            {
                maxChartValue = targetWeight + chartOffset;
            }

            // The casts drop the fractions toward zero, so 75.6 becomes 75.
            maxChartValue = (int)maxChartValue;
            minChartValue = (int)minChartValue;
            // calculate grid step for y axis
            var difference = maxChartValue - minChartValue;
            // The top is raised so that the range divides into four bands. For bounds 69 and 75
            // the difference is 6, the remainder is 2 and the top becomes 77, giving a step of 2.
            // An exact multiple still adds a full 4: bounds 68 and 76 become 68 and 80, giving a
            // step of 3.
            var numberOfUnevenValuesOnYAxis = difference % numberOfValuesYAxis;
            var multiple = numberOfValuesYAxis - numberOfUnevenValuesOnYAxis;
            maxChartValue = maxChartValue + multiple;

            difference = maxChartValue - minChartValue;
            // After the adjustment the difference is a positive multiple of 4, so the step is at
            // least 1 and the band loop in AddAnnotations ends.
            gridStep = (int)(difference / numberOfValuesYAxis);

            // A new model replaces the static one on each call, and the helpers below draw into
            // it.
            plotModel = new PlotModel
            {
                PlotAreaBorderThickness = new OxyThickness(0),
                PlotAreaBorderColor = OxyColors.Transparent
            };

            var axisColor = OxyColor.FromAColor(90, OxyColors.Black);

            // Must run after gridStep and plotModel are set above.
            AddAnnotations((double)minChartValue, (double)maxChartValue);
            // The x values are day counts from the window start, reaching from one day before it
            // to one day past the full 42-day span.
            AddLine(OxyColor.FromAColor(90, OxyColors.Green), -chartOffset, targetWeight, graphTimeSpan + chartOffset, targetWeight);
            AddLine(OxyColor.FromAColor(90, OxyColors.Black), -chartOffset, weightOnFirstDayOfChart, graphTimeSpan + chartOffset, weightOnFirstDayOfChart);

            var daysInChart = userWeightOnLastDayOfChart.DateMeasured.Date - firstUserWeightInTimeSpan.DateMeasured.Date;
            // Hidden axis counting days from the first windowed entry. A 30-day window spans -1 to
            // 31, the same units as the series points.
            plotModel.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Minimum = -chartOffset, Maximum = daysInChart.TotalDays + chartOffset, IsAxisVisible = false });

            // These values are in days, so the offset of 1 below adds one day on each side,
            // matching the hidden axis.
            var dateTimeAxisMin = DateTimeAxis.ToDouble(firstUserWeightInTimeSpan.DateMeasured.Date);
            var dateTimeAxisMax = DateTimeAxis.ToDouble(userWeightOnLastDayOfChart.DateMeasured.Date);

            plotModel.Axes.Add(new BPDateTimeAxis
            {
                Position = AxisPosition.Bottom,
                Minimum = dateTimeAxisMin - chartOffset,
                Maximum = dateTimeAxisMax + chartOffset,
                TickStyle = TickStyle.None,
                IntervalType = DateTimeIntervalType.Weeks,
                MinorIntervalType = DateTimeIntervalType.Weeks,
                StringFormat = "MMM dd",
                FontSize = valueFontSize,
                FontWeight = FontWeights.Bold,
                TextColor = axisColor,
                AxisDistance = 8
            });

            // The left axis uses the rounded bounds with MajorStep set to gridStep, so it shows
            // four labelled bands.
            plotModel.Axes.Add(new LinearAxis
            {
                Position = AxisPosition.Left,
                Maximum = (float)maxChartValue,
                Minimum = (float)minChartValue,
                MajorStep = gridStep,
                TickStyle = TickStyle.None,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                FontSize = valueFontSize,
                FontWeight = FontWeights.Bold,
                TextColor = axisColor,
                AxisDistance = 8
            });

            var weightSeries = new AreaSeries
            {
                MarkerType = MarkerType.Circle,
                MarkerSize = 3,
                Color = graphColor,
                MarkerFill = graphColor,
                Fill = OxyColors.Transparent
            };

            // Each point's x is the number of whole days after the first windowed entry, so an
            // entry 10 days later sits at x 10.
            weightSeries.Points.AddRange(weightsInTimeSpan.Select(m => new DataPoint((m.DateMeasured.Date - firstUserWeightInTimeSpan.DateMeasured.Date).TotalDays, m.Weight)));
            plotModel.Series.Add(weightSeries);

            return plotModel;
        }

        /// <summary>
        /// Adds stacked rectangles from the lower bound up to and including the upper bound, one
        /// grid step apart. Each rectangle starts at i minus i modulo 4 and spans one step. The
        /// fill alternates between faint gray and transparent.
        /// </summary>
        private static void AddAnnotations(double minChartValue, double maxChartValue)
        {
            var backgroundColorDark = OxyColor.FromAColor(10, OxyColors.Gray);
            var backgroundColorLight = OxyColors.Transparent;

            OxyColor backgroundColor = backgroundColorDark;

            for (var i = minChartValue; i <= maxChartValue; i = i + gridStep)
            {
                var remainder = i % numberOfValuesYAxis;

                var rectAnnotation = new RectangleAnnotation
                {
                    Fill = backgroundColor,
                    Stroke = OxyColors.Transparent,
                    MinimumX = -chartOffset,
                    MinimumY = i - remainder,
                    MaximumY = i + gridStep - remainder,
                };
                plotModel.Annotations.Add(rectAnnotation);

                // alter background color
                backgroundColor = backgroundColor == backgroundColorDark ? backgroundColorLight : backgroundColorDark;
            }
        }

        /// <summary>
        /// Adds a straight two-point line series to the shared plot model.
        /// </summary>
        private static void AddLine(OxyColor color, double startPointX, double startPointY, double endPointX, double endPointY)
        {
            var series = new LineSeries
            {
                MarkerType = MarkerType.None,
                Color = color,
                LineStyle = LineStyle.Solid
            };
            series.Points.Add(new DataPoint(startPointX, startPointY));
            series.Points.Add(new DataPoint(endPointX, endPointY));
            plotModel.Series.Add(series);
        }
    }

    /// <summary>
    /// Date axis that upper-cases its labels: with the "MMM dd" format, "Mar 05" becomes "MAR 05".
    /// </summary>
    internal class BPDateTimeAxis : DateTimeAxis
    {
        protected override string FormatValueOverride(double x)
        {
            return base.FormatValueOverride(x).ToUpper();
        }
    }
}
