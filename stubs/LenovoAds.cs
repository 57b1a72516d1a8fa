// Stand-in for the ad SDK, which no registry serves and whose service can't be had. GetAds reads
// a placement's ads from ads/<PosId>.txt in the program's folder, one ad's text a line.
using Netpower.LenovoAdsSdk.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Netpower.LenovoAdsSdk.Models
{
	public class LenovoAdsData
	{
		public string Text { get; set; }
	}
}

namespace Netpower.LenovoAdsWPF
{
	public static class LenovoAdsHelper
	{
		private static readonly Dictionary<string, LenovoAdsData[]> instances = new Dictionary<string, LenovoAdsData[]>();

		public static LenovoAdsData[] GetAds(string posId, int count)
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ads", posId + ".txt");
			if (!instances.ContainsKey(posId) && File.Exists(file))
			{
				instances[posId] = File.ReadLines(file).Take(count).Select(line => new LenovoAdsData { Text = line }).ToArray();
			}
			return instances.ContainsKey(posId) ? instances[posId] : new LenovoAdsData[0];
		}

		public static void DestroyInstance(string posId)
		{
			instances.Remove(posId);
		}
	}

	public class AdsUserControlBase : UserControl
	{
	}

	public class AdsUserControl : AdsUserControlBase
	{
		private readonly DispatcherTimer timer = new DispatcherTimer();

		public LenovoAdsData AdsData { get; set; }

		public int ExposureSeconds { get; set; }

		public event EventHandler AdsClosed;

		public AdsUserControl()
		{
			Button close = new Button { Content = "×", HorizontalAlignment = HorizontalAlignment.Right };
			close.Click += (sender, e) => Close();
			timer.Tick += (sender, e) => Close();
			Loaded += (sender, e) =>
			{
				DockPanel.SetDock(close, Dock.Top);
				Content = new DockPanel { Children = { close, new TextBlock { Text = AdsData.Text, TextWrapping = TextWrapping.Wrap } } };
				timer.Interval = TimeSpan.FromSeconds(ExposureSeconds);
				timer.Start();
			};
		}

		private void Close()
		{
			timer.Stop();
			AdsClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
