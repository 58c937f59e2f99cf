/*
 * Describes the widget side of a property binding. The constructor records the widget as Control
 * in the BindingModel it shares with the source builder, and Property fixes which widget property
 * receives values. Options then joins both halves into an OptionsBindingBuilder over that same
 * model.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	/// <summary>Defines binding destination where source is used to set value for destination property on property change of source object</summary>
	public class NWidgetBindingBuilder<TWidget>
	{
		public NWidgetBindingBuilder(TWidget widget, BindingModel model)
		{
			this.Model = model;
			model.Control = widget;
		}

		public BindingModel Model { get; }

		public NWidgetBindingBuilder<TWidget> Property(string property)
		{
			// GetProperty returns null for a name that matches no public property, which leaves
			// ControlProperty null.
			return this.Property(typeof(TWidget).GetProperty(property));
		}

		public NWidgetBindingBuilder<TWidget> Property(PropertyInfo property)
		{
			this.Model.ControlProperty = property;
			return this;
		}
	}

	public static class NWidgetBindingBuilderExtensions
	{
		public static NWidgetBindingBuilder<TWidget> Property<TWidget, TProperty>(this NWidgetBindingBuilder<TWidget> builder, Expression<Func<TWidget, TProperty>> property)
		{
			return builder.Property(property.GetPropertyInfo(true));
		}

		public static OptionsBindingBuilder<T, TWidget> Options<T, TWidget>(this NWidgetBindingBuilder<TWidget> builder, ObjectBindingBuilder<T> sourceBuilder) where T : System.ComponentModel.INotifyPropertyChanged
		{
			return new OptionsBindingBuilder<T, TWidget>(sourceBuilder, builder, builder.Model);
		}
	}
}
