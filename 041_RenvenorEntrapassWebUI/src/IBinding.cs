/*
 * Takes a change-notifying source object and a property expression, and returns a builder for
 * binding that object.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI
{
    public interface IBinding
    {
        ObjectBindingBuilder<T> Binding<T, TProperty>(T source, Expression<Func<T, TProperty>> property) where T : INotifyPropertyChanged;
    }
}
