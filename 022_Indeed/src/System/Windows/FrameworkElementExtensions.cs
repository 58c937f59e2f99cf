/*
 * WPF helpers that turn an element's Loaded and Unloaded events into Unit observables, and walk
 * the visual tree down to collect descendants of a type or up to find the nearest ancestor of a
 * type.
 */
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Media;

namespace System.Windows
{
    public static class FrameworkElementExtensions
    {
        public static IObservable<Unit> ObserveLoaded(this FrameworkElement element)
        {
            // The handler is attached on subscribe and removed on dispose. Each raise emits one
            // Unit, and the sequence never completes.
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

        /// <summary>
        /// The element's descendants in the visual tree that are of the type, depth first.
        /// </summary>
        public static IEnumerable<T> GetChildrenOfType<T>(this FrameworkElement element) where T : DependencyObject
        {
            // The element itself is never included. Order is pre-order, with each match before its
            // own descendants, and matches nested inside matches are also collected.
            var children = new List<T>();
            AddChildrenOfType(element, children);
            return children;
        }

        /// <summary>
        /// The nearest ancestor of the element in the visual tree that is of the type; null if none.
        /// </summary>
        public static T GetParentOfType<T>(this FrameworkElement element) where T : DependencyObject
        {
            // The search starts at the parent, so the element itself is never returned, and
            // reaching the root gives null.
            var parent = VisualTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
                parent = VisualTreeHelper.GetParent(parent);
            return (T)parent;
        }

        private static void AddChildrenOfType<T>(DependencyObject parent, List<T> children) where T : DependencyObject
        {
            // Recursion goes as deep as the visual tree; each child is tested and then searched
            // whether it matched or not.
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                    children.Add((T)child);
                AddChildrenOfType(child, children);
            }
        }
    }
}
