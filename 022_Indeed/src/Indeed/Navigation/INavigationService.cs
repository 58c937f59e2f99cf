/*
 * Navigation contract covering back and forward movement, navigation events, an application stop
 * event, and the current source. Navigate can pass an entity object to the target page, which
 * reads it back with GetEntity.
 */
using System;
using System.Windows.Navigation;

namespace Indeed.Navigation
{
   public interface INavigationService
   {
      bool CanGoBack { get; }
      void GoBack();

      bool CanGoForward { get; }
      void GoForward();

      event NavigatedEventHandler Navigated;
      event NavigatingCancelEventHandler Navigating;
      event EventHandler ApplicationStopping;

      T GetEntity<T>();
      void Navigate(Uri page, object entity = null);

	  NavigationMode NavigationMode { get; set; }

	  Uri CurrentSource { get; }
   }
}
