using SpeedMonitorClient.View;
using System.ComponentModel;
using System.Windows;

namespace SpeedMonitorClient
{
	public partial class MainWindow : Window
	{
		private readonly object mainView;

		public MainWindow()
		{
			InitializeComponent();
			mainView = Content;
		}

		public void Refresh()
		{
			Content = mainView;
		}

		private void btnMore_Click(object sender, RoutedEventArgs e)
		{
			Content = new More();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// The window only hides, so the tray icon can show it again; Exit ends the program.
			e.Cancel = true;
			Hide();
			base.OnClosing(e);
		}
	}
}
