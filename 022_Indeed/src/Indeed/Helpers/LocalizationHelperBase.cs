/*
 * Switches the current thread's culture, then raises PropertyChanged for "Resource" so that
 * bindings on Resource read it again under the new culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace Indeed.Helpers
{
    public abstract class LocalizationHelperBase : INotifyPropertyChanged
    {
        public void ChangeCulture(string culture)
        {
            // An unknown culture name makes this constructor throw an ArgumentException before
            // either culture is changed.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            NotifyPropertyChanged("Resource");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    public abstract class LocalizationHelper<T> : LocalizationHelperBase
    {
        /// <summary>
        /// Static, so every helper with the same T shares it; constructing another helper replaces
        /// the resource for all of them.
        /// </summary>
        private static T resource;

        public T Resource
        {
            get { return resource; }
        }

        public LocalizationHelper(T resource)
        {
            LocalizationHelper<T>.resource = resource;
        }
    }
}
