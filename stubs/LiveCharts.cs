// Stand-in for LiveCharts.Wpf, which no registry serves. It renders no chart: CartesianChart
// hands its legend one SeriesViewModel per series and shows the legend; it draws no lines.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace LiveCharts.Wpf
{
	public interface IChartLegend
	{
		List<SeriesViewModel> Series { get; set; }
	}

	public class SeriesViewModel
	{
		public string Title { get; set; }
	}

	public class LineSeries
	{
		public string Title { get; set; }

		public ObservableCollection<double> Values { get; } = new ObservableCollection<double>();
	}

	public class CartesianChart : ContentControl
	{
		public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register("Series", typeof(IEnumerable<LineSeries>), typeof(CartesianChart), new PropertyMetadata((d, e) => ((CartesianChart)d).UpdateLegend()));

		/// <summary>
		/// This stub accepts any IEnumerable&lt;LineSeries&gt; here, unlike LiveCharts.Wpf, where
		/// Series is a SeriesCollection.
		/// </summary>
		public IEnumerable<LineSeries> Series
		{
			get { return (IEnumerable<LineSeries>)GetValue(SeriesProperty); }
			set { SetValue(SeriesProperty, value); }
		}

		private IChartLegend chartLegend;

		public IChartLegend ChartLegend
		{
			get { return chartLegend; }
			set
			{
				chartLegend = value;
				Content = value;
				UpdateLegend();
			}
		}

		private void UpdateLegend()
		{
			if (ChartLegend != null && Series != null)
			{
				ChartLegend.Series = Series.Select(series => new SeriesViewModel { Title = series.Title }).ToList();
			}
		}
	}
}
