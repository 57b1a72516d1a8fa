/*
 * Turns starting with Windows on or off for the current user through a value in the per-user Run
 * registry key, and reports whether that value exists.
 */
using Microsoft.Win32;
using System.Reflection;

namespace SpeedMonitorClient.Util
{
	public static class AutoSetupUtility
	{
		private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

		private const string EntryName = "SpeedMonitorClient";

		public static bool IsAutoStartup()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
			{
				// A missing Run key gives a null key and so reports false.
				return key?.GetValue(EntryName) != null;
			}
		}

		public static void EnableAutoStartup(bool enable)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
			{
				if (enable)
				{
					key.SetValue(EntryName, string.Format("\"{0}\" -autostart", Assembly.GetExecutingAssembly().Location));
				}
				else
				{
					// Passing false means a missing value is not an error, so disabling twice does
					// not throw.
					key.DeleteValue(EntryName, false);
				}
			}
		}
	}
}
