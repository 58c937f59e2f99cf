/*
 * Finishes a property binding once source and widget are chosen, and every option writes into the
 * one BindingModel shared with both builders. Set pushes the current source value, converted, into
 * the widget property. OneWay, TwoWay and TwoWayManual can do that push and then set the direction
 * flag. TwoWay also picks the widget event that carries edits back to the source, either from a
 * caller-supplied factory or from a fixed table of control types and property names, and it throws
 * for any pair outside that table.
 */
using System;
using System.ComponentModel;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public class OptionsBindingBuilder<T, TWidget> where T : INotifyPropertyChanged
	{
		/// <summary>
		/// When built by Options, the model passed here is the same instance that the source and
		/// destination builders already wrote into.
		/// </summary>
		public OptionsBindingBuilder(ObjectBindingBuilder<T> sourceBuilder, NWidgetBindingBuilder<TWidget> destinationBuilder, BindingModel model)
		{
			this.SourceBuilder = sourceBuilder;
			this.DestinationBuilder = destinationBuilder;
			this.Model = model;
		}

		public BindingModel Model { get; set; }

		public ObjectBindingBuilder<T> SourceBuilder { get; set; }

		public NWidgetBindingBuilder<TWidget> DestinationBuilder { get; }

		/// <summary>
		/// Define value converter, used from and to source and destination objects
		/// </summary>
		/// <param name="converter">Value converter</param>
		/// <param name="setValue">Default value refresh</param>
		public OptionsBindingBuilder<T, TWidget> Converter(TypeConverter converter, bool setValue = false)
		{
			// The converter is stored before the optional push, so the initial Set already
			// converts through the new converter.
			this.Model.Converter = converter;

			if (setValue)
			{
				Set();
			}

			return this;
		}

		/// <summary>
		/// Sets One Way (default) binding option.
		/// </summary>
		/// <param name="setValue">Default value refresh</param>
		public OptionsBindingBuilder<T, TWidget> OneWay(bool setValue = true)
		{
			// Unlike Converter, the initial push is on by default here.
			if (setValue)
			{
				Set();
			}

			this.Model.TwoWay = false;
			return this;
		}

		/// <summary>
		/// <para>Sets Two Way binding option.</para>
		/// <para>
		/// Sorce value is always set to widget value on PropertyChanged event.
		/// Binding watches PropertyChanged event 
		///   - if updating source property value then the other widgets, bound to the same property are updated, too
		/// </para>
		/// </summary>
		/// <param name="setValue">Default value refresh</param>
		/// <param name="eventFunc">Function to return the type of widget event the property/value binding listens to</param>
		public OptionsBindingBuilder<T, TWidget> TwoWay(bool setValue = true, Func<BindingModel, NWidgetEventBase> eventFunc = null)
		{
			// The push runs before the control type and property name are checked, so an
			// unsupported pair throws only after the widget already shows the source value and
			// TwoWay is true.
			if (setValue)
			{
				Set();
			}

			this.Model.TwoWay = true;
			// A factory replaces the lookup entirely and may return any event type, including for
			// controls that the switch below rejects.
			if (eventFunc != null)
			{
				this.Model.ControlEvent = eventFunc.Invoke(this.Model);
				return this;
			}

			// Cases are tried top to bottom and the first matching type pattern wins, so a derived
			// control type must stay above its base type. Each case needs ControlProperty already
			// set by Property and compares its Name case-sensitively.
			switch (this.Model.Control)
			{
				case CDateTimeBox widget:
					// Only SelectedDate is supported here; any other property of this control
					// falls through to the throw.
					if (Model.ControlProperty.Name == "SelectedDate")
					{
						this.Model.ControlEvent = new CDateTimeBoxSelectedDateChangedEventBase(Model, widget);
						break;
					}
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
				case NDateTimeBox widget:
					if (Model.ControlProperty.Name == "SelectedDate")
					{
						this.Model.ControlEvent = new NDateTimeBoxSelectedDateChangedEventBase(Model, widget);
						break;
					}
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
				case NNumericUpDown widget:
					if (Model.ControlProperty.Name == "Value")
					{
						this.Model.ControlEvent = new NNumericUpDownValueChangedEventBase(Model, widget);
						break;
					}
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
                case CSwitchButton widget:
                    if (Model.ControlProperty.Name == "Checked")
                    {
                        this.Model.ControlEvent = new CSwitchButtonSelectedValueChangedEventBase(Model, widget);
                        break;
                    }
                    throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
                case NCheckableMenuItem widget:
					if (Model.ControlProperty.Name == "Checked")
					{
						this.Model.ControlEvent = new NCheckableMenuItemCheckedChangedEventBase(Model, widget);
						break;
					}
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
				case NCheckBox widget:
					if (Model.ControlProperty.Name == "Checked")
					{
						this.Model.ControlEvent = new NCheckBoxCheckedChangedEventBase(Model, widget);
						break;
					}
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
				// The combo box supports three properties, each with its own change event:
				// SelectedIndex, SelectedItem and Text.
				case NComboBox widget:
					switch (Model.ControlProperty.Name)
					{
						case "SelectedIndex":
							this.Model.ControlEvent = new NComboBoxSelectedIndexChangedEvent(Model, widget);
							break;
						case "SelectedItem":
							this.Model.ControlEvent = new NComboBoxSelectedItemChangedEvent(Model, widget);
							break;
						case "Text":
							this.Model.ControlEvent = new NComboBoxTextChangedEvent(Model, widget);
							break;
						default:
							throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
					}
					break;
				case NRadioButtonGroup widget:
					switch (Model.ControlProperty.Name)
					{
						case "SelectedIndex":
							this.Model.ControlEvent = new NRadioButtonGroupSelectedIndexChangedEvent(Model, widget);
							break;
						case "SelectedItem":
							this.Model.ControlEvent = new NRadioButtonGroupSelectedIndexChangedEvent(Model, widget);
							break;
						default:
							throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
					}
					break;
				case NRadioButton widget:
					if (Model.ControlProperty.Name == "Checked")
					{
						this.Model.ControlEvent = new NRadioButtonCheckedChangedEventBase(Model, widget);
						break;
					}
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
				case NListBox widget:
					if (Model.ControlProperty.Name == "Selection")
					{
						this.Model.ControlEvent = new NListBoxSelectionSelectedEvent(Model, widget);
						break;
					}
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
				// Example: binding Text of an NTextBox creates NTextBoxTextChangedEventBase, which
				// subscribes to TextChanged and writes each new text into the source property.
				case NTextBox widget:
					if (Model.ControlProperty.Name == "Text")
					{
						this.Model.ControlEvent = new NTextBoxTextChangedEventBase(Model, widget);
						break;
					}
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
				case NAutoCompleteBox widget:
					if (Model.ControlProperty.Name == "Text")
					{
						this.Model.ControlEvent = new NAutoCompleteBoxTextChangedEventBase(Model, widget);
						break;
					}
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for property '{this.Model.ControlProperty.Name}' of type '{this.Model.Control.GetType()}'");
				// Reached for any control type not listed above, whatever the property name.
				default:
					throw new ArgumentOutOfRangeException($"TwoWay is not supported for type '{this.Model.Control.GetType()}'");
			}

			return this;
		}

		/// <summary>
		/// Sets bindings as Two Way but no event listeners are added. Event listerners must be added manually.
		/// </summary>
		public EventOptionsBindingBuilder<T, TWidget> TwoWayManual()
		{
			// Unlike TwoWay, the push here is unconditional and no event is created; the Add
			// methods on the returned builder set ControlEvent.
			Set();
			this.Model.TwoWay = true;
			return new EventOptionsBindingBuilder<T, TWidget>(this);
		}

		/// <summary>
		/// Explicitly set destination control/property to source property value
		/// </summary>
		public OptionsBindingBuilder<T, TWidget> Set()
		{
			// Reads the value through the source property chain, then passes it with the model to
			// BindingOperations.ConvertTo before it is written to the widget.
			var val = BindingOperations.ConvertTo(this.Model.SourceProperty.GetValue(this.Model.Source), Model);
			// SetMethod is null for a property without a setter, so the Invoke call then throws
			// NullReferenceException.
			this.Model.ControlProperty.SetMethod.Invoke(this.Model.Control, new[] { val });
			return this;
		}

		/// <summary>
		/// ErrorMessageLable connected to Control
		/// </summary>
		/// <param name="errorMessageLabel">The CErrorMessageLabel that will display validation messages</param>
		public OptionsBindingBuilder<T, TWidget> ErrorMessage(CErrorMessageLabel errorMessageLabel)
		{
			// A later call replaces this label, so only one error message label is held per
			// binding.
			this.Model.ErrorMessageLabel = errorMessageLabel;
			return this;
		}

		public OptionsBindingBuilder<T, TWidget> ErrorAssociation(NWidget widget)
		{
			// Each call appends, so several widgets can be linked to the same binding's errors.
			this.Model.ErrorAssociationWidget.Add(widget);
			return this;
		}
	}
}
