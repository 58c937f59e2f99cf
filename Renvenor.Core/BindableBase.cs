using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renvenor
{
    /// <summary>
    /// Keeps property values in a bag keyed by property name and raises PropertyChanged when a set
    /// changes a value.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A property never set gives the default value, which is not stored.
        /// </summary>
        protected T GetProperty<T>(T defaultValue = default(T), [CallerMemberName] string propertyName = null)
        {
            return values.TryGetValue(propertyName, out var value) ? (T)value : defaultValue;
        }

        protected T GetProperty<T>(string propertyName)
        {
            return GetProperty(default(T), propertyName);
        }

        /// <summary>
        /// The first read of a property never set stores what the factory returns, so later reads
        /// give the same instance.
        /// </summary>
        protected T GetProperty<T>(System.Func<T> getter, [CallerMemberName] string propertyName = null)
        {
            if (!values.TryGetValue(propertyName, out var value))
            {
                value = getter();
                values[propertyName] = value;
            }

            return (T)value;
        }

        protected void SetProperty<T>(T value, [CallerMemberName] string propertyName = null)
        {
            if (values.TryGetValue(propertyName, out var old) && EqualityComparer<T>.Default.Equals((T)old, value))
            {
                return;
            }

            values[propertyName] = value;
            OnPropertyChanged(propertyName);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
