/*
 * Tray icon commands: one brings the hidden or minimized main window back to normal and to the
 * front, the other disposes the tray icon and shuts the application down.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using System.Windows;

namespace SpeedMonitorClient.ViewModel
{
	public class TaskbarIconViewModel : ViewModelBase
	{
		public RelayCommand ShowWindowCommand { get; } = new RelayCommand(() =>
		{
			Window window = Application.Current.MainWindow;
			window.Show();
			window.WindowState = WindowState.Normal;
			window.Activate();
		});

		public RelayCommand ExitApplicationCommand { get; } = new RelayCommand(() =>
		{
			App.Taskbar.Dispose();
			Application.Current.Shutdown();
		});
	}
}
