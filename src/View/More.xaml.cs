/*
 * Code-behind for the "More" panel. Link buttons build a target by joining their Tag and Content
 * and pass it to Process.Start. The back button asks the main window to refresh.
 */
using SpeedMonitor.Util;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace SpeedMonitorClient.View
{
	public partial class More : UserControl
	{
		public More()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Assumes Application.Current.MainWindow is a MainWindow.
		/// </summary>
		private void btnBack_Click(object sender, RoutedEventArgs e)
		{
			(Application.Current.MainWindow as MainWindow).Refresh();
		}

		private void LinkButton_Click(object sender, RoutedEventArgs e)
		{
			Button button = sender as Button;
			Process.Start(string.Format("{0}{1}", button.Tag, button.Content));
		}

		/// <summary>
		/// For example, Tag "base/" and Content "page_cn.html" give "base/page_en.html" when the
		/// language is not Chinese.
		/// </summary>
		private void LocalizedLinkButton_Click(object sender, RoutedEventArgs e)
		{
			Button button = sender as Button;
			string text = string.Format("{0}{1}", button.Tag, button.Content);
			// The comparison ignores case, and Replace swaps every "_cn" in the string, not just
			// the last one.
			if (LanguageHelper.Language.ToLower() != "zh-cn")
			{
				text = text.Replace("_cn", "_en");
			}
			Process.Start(text);
		}
	}
}
