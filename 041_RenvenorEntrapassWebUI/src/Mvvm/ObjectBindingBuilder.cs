using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	/// <summary>Defines binding source where property of the source object is observed for changes</summary>
	public class ObjectBindingBuilder<T> where T : INotifyPropertyChanged
	{
		/// <summary>
		/// Starts a fresh BindingModel. Use the other overload to add a source to an existing
		/// model.
		/// </summary>
		public ObjectBindingBuilder(T source) : this(source, new BindingModel())
		{
		}

		public ObjectBindingBuilder(T source, BindingModel model)
		{
			this.Model = model;
			this.Model.Source = source;
		}

		public BindingModel Model { get; }

		/// <summary>Observe property for changes</summary>
		public ObjectBindingBuilder<T> Property(PropertyInfoChain property)
		{
			this.Model.SourceProperty = property;
			this.Model.SourceEvent = new NotifyPropertyChangedEvent(this.Model);
			return this;
		}
	}

	public static class ObjectBindingBuilderExtensions
	{
		/// <summary>Add property to observe for changes</summary>
		public static ObjectBindingBuilder<T> Property<T, TProperty>(this ObjectBindingBuilder<T> builder, Expression<Func<T, TProperty>> property) where T : INotifyPropertyChanged
		{
			return builder.Property(PropertyInfoChain.FromExpression(property));
		}

		/// <summary>Add property to observe for changes</summary>
		public static ObjectBindingBuilder<T> Property<T>(this ObjectBindingBuilder<T> builder, PropertyInfoChain property) where T : INotifyPropertyChanged
		{
			return builder.Property(property);
		}

		/// <summary>Observe property for changes and set value on destination property on change. For two way value is also set to source property on destination control value change</summary>
		public static NWidgetBindingBuilder<TWidget> On<T, TWidget>(this ObjectBindingBuilder<T> builder, TWidget widget) where T : INotifyPropertyChanged
		{
			return new NWidgetBindingBuilder<TWidget>(widget, builder.Model);
		}

		/// <summary>Observe property for changes and set value on destination property on change. For two way value is also set to source property on destination control value change</summary>
		public static OptionsBindingBuilder<T, TWidget> On<T, TWidget, TProperty>(this ObjectBindingBuilder<T> builder, TWidget widget, Expression<Func<TWidget, TProperty>> property) where T : INotifyPropertyChanged
		{
			return builder.On(widget).Property(property.GetPropertyInfo(true)).Options(builder);
		}
	}
}
