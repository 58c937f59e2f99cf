using System.Reactive;
using System.Reactive.Linq;

namespace System.Windows
{
    public static class FrameworkElementExtensions
    {
        public static IObservable<Unit> ObserveLoaded(this FrameworkElement element)
        {
            return Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                    h => element.Loaded += h,
                    h => element.Loaded -= h)
                .Select(_ => Unit.Default);
        }

        public static IObservable<Unit> ObserveUnloaded(this FrameworkElement element)
        {
            return Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                    h => element.Unloaded += h,
                    h => element.Unloaded -= h)
                .Select(_ => Unit.Default);
        }
    }
}
