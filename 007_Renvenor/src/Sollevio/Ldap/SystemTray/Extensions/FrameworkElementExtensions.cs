using System;
using System.Windows;

namespace Renvenor.Entrapass.Ldap.SystemTray.Extensions
{
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// Resolves the data context from the container and disposes it when the element unloads.
        /// </summary>
        public static void InitUnityDataContext<TContext>(this FrameworkElement element)
        {
            element.DataContext = Application.Current.ServiceLocator().GetInstance<TContext>();
            element.Unloaded += ElementOnUnloaded;
        }

        private static void ElementOnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var element = (FrameworkElement) sender;

            // Unsubscribed first so a reloaded element does not dispose its context twice.
            element.Unloaded -= ElementOnUnloaded;

            var dependency = element.DataContext as IDisposable;
            if (dependency != null)
                dependency.Dispose();
        }
    }
}
