/*
 * Once started, opens a new ad window for the SpeedMonitorPop placement every 60 minutes and then
 * raises PopShow with a null sender. The timer is shared by the whole process.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace SpeedMonitorClient.Ads
{
	public static class LenovoAdsPopHelper
	{
		private const string PosId = "SpeedMonitorPop";

		private const int IntervalMinutes = 60;

		private static readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMinutes(IntervalMinutes) };

		public static event EventHandler PopShow;

		public static void StartAdsTimer()
		{
			timer.Tick += (sender, e) =>
			{
				// DispatcherTimer waits a full interval before its first tick, so the first ad
				// appears an hour after StartAdsTimer, not at once.
				new LenovoAdsWindow { PosId = PosId, Width = 360, SizeToContent = SizeToContent.Height }.Show();
				PopShow?.Invoke(null, EventArgs.Empty);
			};
			timer.Start();
		}
	}
}
