/*
 * Backs the manual two-way binding path. TwoWayManual returns an EventOptionsBindingBuilder that
 * wraps the options builder, and one of these extension methods then picks which widget event
 * writes changes back to the source. Each method stores a new event object as ControlEvent on the
 * shared BindingModel and returns the wrapped options builder, so chaining continues.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class EventOptionsBindingBuilder<T, TWidget> where T : System.ComponentModel.INotifyPropertyChanged
	{
		public EventOptionsBindingBuilder(OptionsBindingBuilder<T, TWidget> optionBuilder)
		{
			OptionBuilder = optionBuilder;
		}

		public OptionsBindingBuilder<T, TWidget> OptionBuilder { get; }
	}

	public static class EventOptionsBindingBuilderExtensions
	{
		public static OptionsBindingBuilder<T, NTextBox> AddTextChanged<T>(this EventOptionsBindingBuilder<T, NTextBox> builder) where T : System.ComponentModel.INotifyPropertyChanged
		{
			// Model.Control was stored by the NWidgetBindingBuilder constructor. The cast throws
			// InvalidCastException if Control holds another widget type, and the assignment
			// replaces any ControlEvent set earlier.
			builder.OptionBuilder.Model.ControlEvent = new NTextBoxTextChangedEventBase(builder.OptionBuilder.Model, (NTextBox)builder.OptionBuilder.Model.Control);
			return builder.OptionBuilder;
		}

		public static OptionsBindingBuilder<T, NCheckBox> AddCheckChanged<T>(this EventOptionsBindingBuilder<T, NCheckBox> builder) where T : System.ComponentModel.INotifyPropertyChanged
		{
			builder.OptionBuilder.Model.ControlEvent = new NCheckBoxCheckedChangedEventBase(builder.OptionBuilder.Model, (NCheckBox)builder.OptionBuilder.Model.Control);
			return builder.OptionBuilder;
		}

		/// <summary>
		/// Overload resolution picks this method by the builder's TWidget, so NCheckableMenuItem
		/// bindings never reach the NCheckBox version above.
		/// </summary>
		public static OptionsBindingBuilder<T, NCheckableMenuItem> AddCheckChanged<T>(this EventOptionsBindingBuilder<T, NCheckableMenuItem> builder) where T : System.ComponentModel.INotifyPropertyChanged
		{
			builder.OptionBuilder.Model.ControlEvent = new NCheckableMenuItemCheckedChangedEventBase(builder.OptionBuilder.Model, (NCheckableMenuItem)builder.OptionBuilder.Model.Control);
			return builder.OptionBuilder;
		}

		public static OptionsBindingBuilder<T, NComboBox> AddSelectedIndexChanged<T>(this EventOptionsBindingBuilder<T, NComboBox> builder) where T : System.ComponentModel.INotifyPropertyChanged
		{
			builder.OptionBuilder.Model.ControlEvent = new NComboBoxSelectedIndexChangedEvent(builder.OptionBuilder.Model, (NComboBox)builder.OptionBuilder.Model.Control);
			return builder.OptionBuilder;
		}
    }
}
