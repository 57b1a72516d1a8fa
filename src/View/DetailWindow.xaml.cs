/*
 * Window code-behind that only loads the content defined in its XAML.
 */
using System.Windows;

namespace SpeedMonitorClient.View
{
	public partial class DetailWindow : Window
	{
		public DetailWindow()
		{
			InitializeComponent();
		}
	}
}
