/*
 * Wraps a Frame for navigation and hands an entity to the target page through Temporary data
 * storage. Entities are stored under the target URI string followed by "NavigationEntity". The
 * current source is tracked here rather than read from the frame: it is read once on the
 * dispatcher, then set from each Navigating event to the URI being navigated to, which is where
 * GetEntity looks. On back navigation, the entity stored for the page being left is removed before
 * the tracked source changes. Events are forwarded to the frame or to Application.Current.Exit.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Indeed.DataStorage;

namespace Indeed.Navigation
{
   public sealed class PageNavigationService : INavigationService
   {
      public PageNavigationService(Frame frame)
      {
         this.frame = frame;
		  // The read is scheduled on the dispatcher, so currentSource stays null until that work
		  // runs.
		  DispatcherScheduler.Instance.Schedule(() => currentSource = frame.CurrentSource);
         // The Back check comes before Do overwrites currentSource, so the clear targets the page
         // being left. For example, going back from /B.xaml to /A.xaml removes
         // "/B.xamlNavigationEntity".
         Observable.FromEventPattern<NavigatingCancelEventArgs>(frame, "Navigating")
            .If(s => s.EventArgs.NavigationMode == NavigationMode.Back,
               s => ClearNavigationEntity(currentSource), null)
            .Do(e => currentSource = e.EventArgs.Uri)
            .Subscribe(s => ((INavigationService)this).NavigationMode = s.EventArgs.NavigationMode);
      }

      private void ClearNavigationEntity(Uri uri)
      {
         if (uri != null)
            DataStorageRepository.Instance.Resolve(DataStorageType.Temporary).Remove(uri.ToString() + "NavigationEntity");
      }

      void INavigationService.Navigate(Uri page, object entity)
      {
         if (entity != null)
         {
            // Only a non-null entity is stored; a null entity leaves any entity already stored
            // under this page's key in place.
            DataStorageRepository.Instance.Resolve(DataStorageType.Temporary).Backup(page.ToString() + "NavigationEntity", entity);
         }
         frame.Navigate(page);
      }

      bool INavigationService.CanGoBack
      {
         get { return frame.CanGoBack; }
      }

      void INavigationService.GoBack()
      {
         frame.GoBack();
      }

      bool INavigationService.CanGoForward
      {
         get { return frame.CanGoForward; }
      }

      void INavigationService.GoForward()
      {
         frame.GoForward();
      }

      event NavigatedEventHandler INavigationService.Navigated
      {
         add { frame.Navigated += value; }
         remove { frame.Navigated -= value; }
      }

      event NavigatingCancelEventHandler INavigationService.Navigating
      {
         add { frame.Navigating += value; }
         remove { frame.Navigating -= value; }
      }

      event EventHandler INavigationService.ApplicationStopping
      {
         // Each add and remove wraps value in a new ExitEventHandler. Delegate equality compares
         // target and method, so remove still detaches the wrapper created by add for the same
         // value.
         add { Application.Current.Exit += new ExitEventHandler(value); }
         remove { Application.Current.Exit -= new ExitEventHandler(value); }
      }

      T INavigationService.GetEntity<T>()
      {
         // The key is built from the tracked source, which the Navigating handler has already set
         // to this page's URI, so it matches the key Navigate wrote.
         return DataStorageRepository.Instance.Resolve(DataStorageType.Temporary).Restore<T>(((INavigationService)this).CurrentSource.ToString() + "NavigationEntity");
      }

      NavigationMode INavigationService.NavigationMode
      {
         get; set;
      }

      Uri INavigationService.CurrentSource
      {
         get { return currentSource; }
      }

      private Uri currentSource;

      private readonly Frame frame;
   }
}
