using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reactive.Disposables;

namespace Renvenor.Entrapass.Ldap.Business
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the property an expression names, and
    /// disposes its subscriptions when it is disposed.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        protected readonly CompositeDisposable Subscriptions = new CompositeDisposable();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }

        public void Dispose()
        {
            Subscriptions.Dispose();
        }
    }
}
