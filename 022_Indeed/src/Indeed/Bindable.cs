/*
 * Base class that raises INotifyPropertyChanged for properties named through lambdas such as () =>
 * Name. SetValue writes the field and then notifies each listed property, and every notification
 * runs through DispatcherHelper.SafeDispatch.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Indeed.Utils;

namespace Indeed
{
    [DataContract]
    public class Bindable : System.ComponentModel.INotifyPropertyChanged
    {
        [DebuggerStepThrough]
        protected void SetValue<T>(ref T field, T value, params Expression<Func<object>>[] expressions)
        {
            // The field is assigned and listeners are notified even when the new value equals the
            // old one, because no comparison is made.
            field = value;

            NotifyPropertyChanged(expressions);
        }

        public void NotifyPropertyChanged(params Expression<Func<object>>[] expressions)
        {
            foreach (var expression in expressions)
                NotifyPropertyChanged(expression.GetPropertyName());
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            // The null check on PropertyChanged runs inside the dispatched action, so it sees the
            // subscribers present when that action runs.
            DispatcherHelper.SafeDispatch(() =>
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            });
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	}
}
