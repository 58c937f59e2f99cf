namespace Indeed.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.Reactive.Disposables;

	using Indeed.Commands;

	/// <summary>
	/// Base of all view models: property values kept by property name, commands cached by name, and
	/// the subscriptions to release on a soft (Disposable) or hard (HardDisposable) dispose.
	/// </summary>
	public class ViewModelBase : Bindable, IDisposable
	{
		private readonly IDictionary<string, object> values = new System.Collections.Concurrent.ConcurrentDictionary<string, object>();
		private readonly ICommandProvider commandProvider = new CommandProvider();

		public CompositeDisposable HardDisposable { get; protected set; }
		public CompositeDisposable Disposable { get; protected set; }

		protected ICommandProvider CommandProvider
		{
			get { return commandProvider; }
		}

		protected T GetValue<T>(Expression<Func<T>> expression, Func<T> factory = null)
		{
			// A factory's value is kept, so the property reads the same value until it is set.
			object value;
			var name = expression.GetPropertyName();
			if (values.TryGetValue(name, out value))
				return (T)value;
			if (factory == null)
				return Funcs<T>.Default();
			var created = factory();
			values[name] = created;
			return created;
		}

		/// <summary>
		/// Notifies only when the value changes.
		/// </summary>
		protected void SetValue<T>(Expression<Func<T>> expression, T value)
		{
			var name = expression.GetPropertyName();
			object old;
			if (values.TryGetValue(name, out old) && EqualityComparer<T>.Default.Equals((T)old, value))
				return;

			values[name] = value;
			NotifyPropertyChanged(name);
		}

		protected internal virtual void OnLoaded(bool firstLoad)
		{
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool hardDispose)
		{
			Disposable.MayDo(d => d.Dispose());
			if (hardDispose)
				HardDisposable.MayDo(d => d.Dispose());
		}
	}
}
