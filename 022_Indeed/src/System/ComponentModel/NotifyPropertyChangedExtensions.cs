using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Linq;

namespace System.ComponentModel
{
    public static class NotifyPropertyChangedExtensions
    {
        /// <summary>
        /// Observes the change in some property
        /// </summary>
        /// <typeparam name="T">Property value type</typeparam>
        /// <param name="entity">notifier entity</param>
        /// <param name="property">observed property</param>
        /// <returns>Observable sequence that notifies the change in the observed property</returns>
        public static IObservable<T> ObserveProperty<T>(this INotifyPropertyChanged entity, Expression<Func<T>> property)
        {
            // The expression is recompiled on every matching event, so each notification reads the
            // current property value, not a captured one.
            return Observable.FromEventPattern<PropertyChangedEventArgs>(entity, "PropertyChanged")
                             .Where(c => property.GetPropertyName() == c.EventArgs.PropertyName)
                             .Select(c => property.Compile()());
        }


        /// <summary>
        /// Observes the change in some property
        /// </summary>
        /// <param name="entity">notifier entity</param>
        /// <param name="propertiesName">Observed properties</param>
        /// <returns>Observable sequence that notifies the change in the observed properties</returns>
        public static IObservable<Unit> ObserveProperties(this INotifyPropertyChanged entity, params Expression<Func<object>>[] propertiesName)
        {
            // Emits Unit when any listed property changes. With no expressions passed, nothing is
            // ever emitted.
            return Observable.FromEventPattern<PropertyChangedEventArgs>(entity, "PropertyChanged")
                             .Where(c => propertiesName.Any(p => p.GetPropertyName() == c.EventArgs.PropertyName))
                             .Select(c => Unit.Default);
        }
    }
}
