/*
 * A chart legend control for LiveCharts that exposes a list of series to its own XAML. Assigning
 * Series raises PropertyChanged, so the bound template redraws.
 */
using LiveCharts.Wpf;
using System.Collections.Generic;
using System.Windows.Controls;
using System.ComponentModel;

namespace SpeedMonitorClient.View
{
	public partial class DataToolTip : UserControl, IChartLegend, INotifyPropertyChanged
	{
		private List<SeriesViewModel> _series;

		public DataToolTip()
		{
			InitializeComponent();
			// Binding to itself lets the XAML read Series directly.
			DataContext = this;
		}

		public List<SeriesViewModel> Series
		{
			get
			{
				return _series;
			}
			set
			{
				_series = value;
				OnPropertyChanged("Series");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName = null)
		{
			// This check skips raising the event when nothing has subscribed.
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
