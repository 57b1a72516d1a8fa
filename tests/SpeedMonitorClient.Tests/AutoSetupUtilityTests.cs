/*
 * Uses the real current-user registry: enabling must add a Run value ending in the quoted exe path
 * and -autostart, and disabling must remove it. Running the test therefore leaves auto start off
 * for that user.
 */
using Microsoft.Win32;
using SpeedMonitorClient.Util;
using Xunit;

namespace SpeedMonitorClient.Tests
{
	public class AutoSetupUtilityTests
	{
		[Fact]
		public void EnableAndDisableAutoStartup()
		{
			AutoSetupUtility.EnableAutoStartup(true);
			Assert.True(AutoSetupUtility.IsAutoStartup());
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
			{
				Assert.EndsWith("SpeedMonitorClient.exe\" -autostart", (string)key.GetValue("SpeedMonitorClient"));
			}
			AutoSetupUtility.EnableAutoStartup(false);
			Assert.False(AutoSetupUtility.IsAutoStartup());
			// The start calls this on every launch, also when no entry is there.
			AutoSetupUtility.EnableAutoStartup(false);
		}
	}
}
