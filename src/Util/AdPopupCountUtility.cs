/*
 * One process-wide instance holds a popup count that callers read and set; it starts at zero.
 */
namespace SpeedMonitorClient.Util
{
	public class AdPopupCountUtility
	{
		public static AdPopupCountUtility Instance { get; } = new AdPopupCountUtility();

		public int PopupCount { get; set; }
	}
}
