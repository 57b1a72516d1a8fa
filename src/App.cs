/*
 * Starts the tray-based WPF client and wires its global services. Startup records the install and
 * update times, reports the launch to the analytics manager, and then hooks three global exception
 * handlers that forward failures to the same manager. For the zh-CN culture it also starts the ad
 * popup timer. It then loads the language, opens either the main window or, with -autostart, the
 * detail window, and builds the tray icon last. The tray menu and clicks route to commands on the
 * TaskbarIcon view model, which is reached through the Locator resource.
 */
using H.NotifyIcon;
using H.NotifyIcon.Core;
using NetPowAnalysisUnite;
using SpeedMonitor.Util;
using SpeedMonitorClient.Ads;
using SpeedMonitorClient.Util;
using SpeedMonitorClient.View;
using SpeedMonitorClient.ViewModel;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace SpeedMonitorClient
{
	public partial class App : Application
	{
		public bool IsDebug;

		/// <summary>
		/// Channel value that is passed with every launch report.
		/// </summary>
		public static readonly DataServicesPlatform NetPowPackageChannel = DataServicesPlatform.Panda;

		public static readonly Version PackageVersion = Assembly.GetExecutingAssembly().GetName().Version;

		/// <summary>
		/// Unix milliseconds of the install folder's last write time, sent as the update time in
		/// the launch report.
		/// </summary>
		private long UpdateTime;

		public static DateTime FirstInstallTime;

		/// <summary>
		/// Application_Startup assigns this only on the -autostart path, so it can be null when the
		/// main window was opened instead.
		/// </summary>
		public static TaskbarIcon Taskbar;

		public static DetailWindow detail;

		/// <summary>
		/// Returns null if the "Locator" resource is missing or is not a ViewModelLocator, because
		/// it uses the as operator.
		/// </summary>
		public static ViewModelLocator Locator => Current.Resources["Locator"] as ViewModelLocator;

		[DllImport("kernel32.dll")]
		public static extern bool SetStdHandle(int stdHandle, IntPtr handle);

		[DllImport("kernel32.dll")]
		public static extern bool AllocConsole();

		[DllImport("kernel32.dll")]
		public static extern bool FreeConsole();

		public App()
		{
			InitializeComponent();
		}

		private void Application_Startup(object sender, StartupEventArgs e)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			// For example, a folder last written at 1970-01-01 00:00:01 UTC gives 1000.
			UpdateTime = new DateTimeOffset(directoryInfo.LastWriteTime).ToUnixTimeMilliseconds();
			Properties.Settings settings = SpeedMonitorClient.Properties.Settings.Default;
			// Runs on first launch only; saving the setting makes later launches reuse the same
			// stored time.
			if (string.IsNullOrEmpty(settings.FirstInstallTime))
			{
				settings.FirstInstallTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				settings.Save();
			}
			FirstInstallTime = Convert.ToDateTime(settings.FirstInstallTime);
			// The install time is passed as its hash code, not as a date.
			NetPowAnalysisManager.ReportAppLaunch("YOUR_ANALYTICS_APP_ID", PackageVersion.ToString(3), NetPowPackageChannel, FirstInstallTime.GetHashCode(), UpdateTime, "VideoPlay", false, true);
			// These handlers are attached after the launch report, so a failure before this point
			// is not routed to them.
			base.DispatcherUnhandledException += App_DispatcherUnhandledException;
			TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			// The name must match exactly, so other Chinese cultures do not start the ad timer.
			if (Thread.CurrentThread.CurrentCulture.Name == "zh-CN")
			{
				LenovoAdsPopHelper.PopShow += delegate
				{
					AdPopupCountUtility.Instance.PopupCount++;
				};
				LenovoAdsPopHelper.StartAdsTimer();
			}
			AutoSetupUtility.EnableAutoStartup(AutoSetupUtility.IsAutoStartup());
			LanguageHelper.LoadLanguage();
			MainWindow mainWindow = new MainWindow();
			string[] commandLineArgs = Environment.GetCommandLineArgs();
			Current.MainWindow = mainWindow;
			// Index 0 holds the executable path, so the flag is checked at index 1 with a
			// case-sensitive match; in that case the main window is created and set as MainWindow
			// but not shown.
			if (commandLineArgs.Length >= 2 && commandLineArgs[1].Equals("-autostart"))
			{
				detail = new DetailWindow();
				detail.Show();
				Locator.Detail.Init();
			}
			else
			{
				mainWindow.Show();
			}
			// Runs after LoadLanguage, so the tooltip and menu text come out localized.
			TaskbarIconInit();
		}

		public void TaskbarIconInit()
		{
			Taskbar = new TaskbarIcon();
			Taskbar.ToolTipText = LanguageHelper.GetValue("WindowTitle");
			ContextMenu contextMenu = new ContextMenu();
			MenuItem showWindowItem = new MenuItem
			{
				Header = LanguageHelper.GetValue("ShowWindow"),
				Command = Locator.TaskbarIcon.ShowWindowCommand
			};
			contextMenu.Items.Add(showWindowItem);
			MenuItem exitItem = new MenuItem
			{
				Header = LanguageHelper.GetValue("ExitApplication"),
				Command = Locator.TaskbarIcon.ExitApplicationCommand
			};
			contextMenu.Items.Add(exitItem);
			Taskbar.ContextMenu = contextMenu;
			Taskbar.IconSource = BitmapFrame.Create(new Uri("pack://application:,,,/speed.ico"));
			Taskbar.PopupActivation = PopupActivationMode.All;
			Taskbar.DoubleClickCommand = Locator.TaskbarIcon.ShowWindowCommand;
			Taskbar.LeftClickCommand = Locator.TaskbarIcon.ShowWindowCommand;
			// The icon is not part of any window's visual tree, so it has to be created
			// explicitly.
			Taskbar.ForceCreate(false);
		}

		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (e.IsTerminating)
			{
				stringBuilder.Append("程序发生致命错误，将终止，请联系运营商！\n");
			}
			stringBuilder.Append("捕获未处理异常：");
			if (e.ExceptionObject is Exception)
			{
				stringBuilder.Append(((Exception)e.ExceptionObject).Message);
			}
			else
			{
				stringBuilder.Append(e.ExceptionObject);
			}
			Exception exceptionToReport;
			if (e.ExceptionObject is Exception ex)
			{
				exceptionToReport = ex;
			}
			else
			{
				// Wraps non-Exception objects so the analytics call always receives an Exception.
				exceptionToReport = new Exception(e.ExceptionObject?.ToString());
			}
			NetPowAnalysisManager.ReportException(exceptionToReport);
		}

		private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
		{
			string.Concat("捕获线程内未处理异常：", e.Exception.Message);
			// Marks the exception as observed, so the unobserved-task policy does not escalate it.
			e.SetObserved();
			NetPowAnalysisManager.ReportException(e.Exception);
		}

		private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			try
			{
				NetPowAnalysisManager.ReportException(e.Exception);
				// Set only after reporting succeeds; if the report throws, Handled stays false and
				// WPF's default handling goes on.
				e.Handled = true;
			}
			catch
			{
			}
		}
	}
}
