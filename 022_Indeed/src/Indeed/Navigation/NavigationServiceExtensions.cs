/*
 * Extension methods that turn string paths into relative Uris for INavigationService.Navigate,
 * optionally adding an entity or a query string. They also expose the Navigated and Navigating
 * events as observables.
 */
namespace Indeed.Navigation
{
	using System;
	using System.Linq;
	using System.Reactive;
	using System.Reactive.Linq;
	using System.Reactive.Subjects;
	using System.Windows.Navigation;

	public static class NavigationServiceExtensions
	{
		public static void Navigate(this INavigationService service, String uri)
		{
			service.Navigate(new Uri(uri, UriKind.Relative), null);
		}

		public static void Navigate(this INavigationService service, String uri, Object entity)
		{
			service.Navigate(new Uri(uri, UriKind.Relative), entity);
		}

		public static void Navigate(this INavigationService service, String uri, params Param[] parameters)
		{
			// Parameters are joined with & using each Param's ToString. With no parameters the Uri
			// still ends in a bare ?, e.g. "/Page.xaml?".
			service.Navigate(new Uri(String.Format("{0}?{1}", uri, String.Join<Param>("&", parameters)), UriKind.Relative), null);
		}

		public static void Navigate(this INavigationService service, String uri, Object entity, params Param[] parameters)
		{
			service.Navigate(new Uri(String.Format("{0}?{1}", uri, String.Join<Param>("&", parameters)), UriKind.Relative), entity);
		}

		public static IObservable<NavigationEventArgs> AsNavigated(this INavigationService service)
		{
			// Each subscription attaches its own handler to the event, removes it on disposal, and
			// yields only the event arguments.
			return Observable.FromEventPattern<NavigatedEventHandler, NavigationEventArgs>(
					o => service.Navigated += o,
					o => service.Navigated -= o)
				.Select(n => n.EventArgs);
		}

		public static IObservable<NavigatingCancelEventArgs> AsNavigating(this INavigationService service)
		{
			return Observable.FromEventPattern<NavigatingCancelEventHandler, NavigatingCancelEventArgs>(
					o => service.Navigating += o,
					o => service.Navigating -= o)
				.Select(n => n.EventArgs);
		}
	}
}
