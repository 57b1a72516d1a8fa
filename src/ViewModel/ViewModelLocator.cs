/*
 * Registers both view models with the default SimpleIoc container, which is also the service
 * locator; each property returns that container's cached instance for its type.
 */
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;

namespace SpeedMonitorClient.ViewModel
{
	public class ViewModelLocator
	{
		public ViewModelLocator()
		{
			ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
			SimpleIoc.Default.Register<DetailViewModel>();
			SimpleIoc.Default.Register<TaskbarIconViewModel>();
		}

		public DetailViewModel Detail => ServiceLocator.Current.GetInstance<DetailViewModel>();

		public TaskbarIconViewModel TaskbarIcon => ServiceLocator.Current.GetInstance<TaskbarIconViewModel>();
	}
}
