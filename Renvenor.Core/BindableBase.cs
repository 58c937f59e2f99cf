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
        protected T GetProperty<T>(T defaultValue = default(T), [CallerMemberName] string name = null)
        {
            return values.TryGetValue(name, out var value) ? (T)value : defaultValue;
        }

        protected T GetProperty<T>(string name)
        {
            return GetProperty(default(T), name);
        }

        /// <summary>
        /// The first read of a property never set stores what the factory returns, so later reads
        /// give the same instance.
        /// </summary>
        protected T GetProperty<T>(System.Func<T> getter, [CallerMemberName] string name = null)
        {
            if (!values.TryGetValue(name, out var value))
            {
                value = getter();
                values[name] = value;
            }

            return (T)value;
        }

        protected void SetProperty<T>(T value, [CallerMemberName] string name = null)
        {
            if (values.TryGetValue(name, out var old) && EqualityComparer<T>.Default.Equals((T)old, value))
            {
                return;
            }

            values[name] = value;
            OnPropertyChanged(name);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
