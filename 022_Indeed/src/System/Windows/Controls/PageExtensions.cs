/*
 * Attaches a located view model to a page and initializes it once the page has been both navigated
 * to and loaded.
 */
using System;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Reactive.Linq;
using Indeed.Navigation;
using Indeed.ViewModels;
using Indeed.Services;
using System.Reactive;

namespace System.Windows.Controls
{
    public static class PageExtensions
    {
        /// <summary>
        /// Sets the viewmodel to the page
        /// and ties the lifecycle to the viewmodel
        /// </summary>
        /// <returns>The associated viewmodel</returns>
        public static ViewModelPage SetViewModel(this Page page)
        {
            var vm = ViewModelLocator.Instance.Resolve(page.GetType());

            // When no view model is resolved, no subscription is made, but DataContext is still
            // set to null and null is returned.
            if (vm != null)
            {
                var service = ServiceProvider.Instance.Resolve<INavigationService>();

                // CombineLatest waits for both a navigation to this page and a Loaded event;
                // DistinctUntilChanged drops the repeat that is emitted when the page loads again
                // with no new navigation, so the view model is not initialized twice.
                Observable.FromEventPattern<NavigatedEventHandler, NavigationEventArgs>
                    (
                        o => service.Navigated += o,
                        o => service.Navigated -= o
                        )
                     .Where(e => e.EventArgs.Content == page)
                     .CombineLatest<EventPattern<NavigationEventArgs>, Unit, EventPattern<NavigationEventArgs>>(page.ObserveLoaded(), (a, __) => a)
                     .DistinctUntilChanged()
                     .Select(a => page.NavigationContext)
                     .Subscribe(c =>
                     {
                         vm.NavigationContext = new PageNavigationContext(c);
                         vm.InternalInitialize();
                     })
                     .DisposeWith(vm.HardDisposable);
            }

            page.DataContext = vm;

            return vm;
        }
    }
}
