/*
 * Measures network throughput once a second for the detail view. It sums byte counters over all
 * up, non-loopback interfaces and turns the change since the last sample into a speed. That speed
 * goes into one of two chart series, capped at 60 points, and into a bound text property. Init
 * must be called once for anything to happen.
 */
using GalaSoft.MvvmLight;
using LiveCharts.Wpf;
using SpeedMonitor.Util;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Threading;

namespace SpeedMonitorClient.ViewModel
{
	public class DetailViewModel : ViewModelBase
	{
		private const int MaxPoints = 60;

		private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };

		private long lastReceived;

		private long lastSent;

		private string downloadSpeed;

		private string uploadSpeed;

		/// <summary>
		/// The titles are read when the view model is built, so LoadLanguage must already have run
		/// or they are null.
		/// </summary>
		public LineSeries[] Series { get; } =
		{
			new LineSeries { Title = LanguageHelper.GetValue("Download") },
			new LineSeries { Title = LanguageHelper.GetValue("Upload") }
		};

		public string DownloadSpeed
		{
			get { return downloadSpeed; }
			set { Set(ref downloadSpeed, value); }
		}

		public string UploadSpeed
		{
			get { return uploadSpeed; }
			set { Set(ref uploadSpeed, value); }
		}

		public void Init()
		{
			// This baseline makes the first tick report one second of traffic, not every byte
			// counted since the interfaces came up.
			Sample(out lastReceived, out lastSent);
			timer.Tick += (sender, e) =>
			{
				Sample(out long received, out long sent);
				// If an interface goes up or down between ticks, its counters join or leave the
				// sum, so one difference can spike or be negative.
				DownloadSpeed = AddSpeed(Series[0], received - lastReceived);
				UploadSpeed = AddSpeed(Series[1], sent - lastSent);
				lastReceived = received;
				lastSent = sent;
			};
			timer.Start();
		}

		private static void Sample(out long received, out long sent)
		{
			IPInterfaceStatistics[] statistics = NetworkInterface.GetAllNetworkInterfaces()
				.Where(item => item.OperationalStatus == OperationalStatus.Up && item.NetworkInterfaceType != NetworkInterfaceType.Loopback)
				.Select(item => item.GetIPStatistics()).ToArray();
			received = statistics.Sum(item => item.BytesReceived);
			sent = statistics.Sum(item => item.BytesSent);
		}

		private static string AddSpeed(LineSeries series, long bytesPerSecond)
		{
			series.Values.Add(bytesPerSecond);
			// Drops the oldest point, so the series never holds more than 60.
			if (series.Values.Count > MaxPoints)
			{
				series.Values.RemoveAt(0);
			}
			// For example, 1023 gives "1023 B/s", 1536 gives "1.5 KB/s" and 3145728 gives "3.0
			// MB/s".
			if (bytesPerSecond < 1024)
			{
				return bytesPerSecond + " B/s";
			}
			return bytesPerSecond < 1024 * 1024 ? string.Format("{0:0.0} KB/s", bytesPerSecond / 1024.0) : string.Format("{0:0.0} MB/s", bytesPerSecond / 1048576.0);
		}
	}
}
