/*
 * Finishes a command declaration. Each event method builds a control-event object from the command
 * model and stores it as ControlEvent on the destination builder's model, replacing any earlier
 * choice. ContinueWith, ResetValidation and Validate record follow-up actions, a validator and
 * error display settings. Every method returns the same options builder, so calls can be chained
 * after the event is picked.
 */
using FluentValidation;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public class OptionsCommandBuilder<T, TControl>
	{
		public OptionsCommandBuilder(ObjectCommandBuilder<T> sourceBuilder, ControlCommandBuilder<TControl> destinationBuilder, CommandModel model)
		{
			this.SourceBuilder = sourceBuilder;
			this.DestinationBuilder = destinationBuilder;
			this.Model = model;
		}

		public ObjectCommandBuilder<T> SourceBuilder { get; set; }

		public ControlCommandBuilder<TControl> DestinationBuilder { get; set; }

		public CommandModel Model { get; set; }

		/// <summary>
		/// Completes the declaration of events and methods and validations, now widgets events can be observed via event listeners
		/// </summary>
		public void Done()
		{
		}
	}

	public static class OptionsCommandBuilderExtensions
	{
		/// <summary>Trigger mouse down event on specified control</summary>
		public static OptionsCommandBuilder<T, NInputElement> MouseDown<T>(this OptionsCommandBuilder<T, NInputElement> options)
		{
			// Model.Control is cast to the widget type named by the method; a Control of another
			// type makes the cast throw InvalidCastException.
			options.DestinationBuilder.Model.ControlEvent = new NInputElementMouseDownEvent(options.Model, (NInputElement)options.Model.Control);
			return options;
		}

		/// <summary>Trigger mouse up event on specified control</summary>
		public static OptionsCommandBuilder<T, NInputElement> MouseUp<T>(this OptionsCommandBuilder<T, NInputElement> options)
		{
			options.DestinationBuilder.Model.ControlEvent = new NInputElementMouseUpEvent(options.Model, (NInputElement)options.Model.Control);
			return options;
		}

		/// <summary>Trigger lost focus event on specified control</summary>
		public static OptionsCommandBuilder<T, NInputElement> LostFocus<T>(this OptionsCommandBuilder<T, NInputElement> options)
		{
			options.DestinationBuilder.Model.ControlEvent = new NInputElementLostFocusEvent(options.Model, (NInputElement)options.Model.Control);
			return options;
		}

		/// <summary>Trigger click event on specified control</summary>
		public static OptionsCommandBuilder<T, NButtonBase> Click<T>(this OptionsCommandBuilder<T, NButtonBase> options)
		{
			// Buttons and menu items get separate Click overloads, and the compiler picks one from
			// TControl, so a button builder cannot reach the menu-item event.
			options.DestinationBuilder.Model.ControlEvent = new NButtonBaseClickEvent(options.Model, (NButtonBase)options.Model.Control);
			return options;
		}

		/// <summary>Trigger click event on specified control</summary>
		public static OptionsCommandBuilder<T, NMenuItem> Click<T>(this OptionsCommandBuilder<T, NMenuItem> options)
		{
			options.DestinationBuilder.Model.ControlEvent = new NMenuItemClickEvent(options.Model, (NMenuItem)options.Model.Control);
			return options;
		}

		public static OptionsCommandBuilder<T, NComboBox> SelectedIndexChanged<T>(this OptionsCommandBuilder<T, NComboBox> options)
		{
			options.DestinationBuilder.Model.ControlEvent = new NComboBoxSeletedIndexChangedEvent(options.Model, (NComboBox)options.Model.Control);
			return options;
		}

		public static OptionsCommandBuilder<T, NListBox> SelectionSelected<T>(this OptionsCommandBuilder<T, NListBox> options)
		{
			options.DestinationBuilder.Model.ControlEvent = new NListBoxCommandSelectionSelectedEvent(options.Model, (NListBox)options.Model.Control);
			return options;
		}

		public static OptionsCommandBuilder<T, TControl> ContinueWith<T, TControl>(this OptionsCommandBuilder<T, TControl> options, Action action, ExecutionMode executionMode = ExecutionMode.OnSuccess)
		{
			// Each call appends one ActionModel, so several follow-ups keep their call order;
			// omitting the mode records ExecutionMode.OnSuccess.
			options.DestinationBuilder.Model.Actions.Add(new ActionModel(action, executionMode));
			return options;
		}

		public static OptionsCommandBuilder<T, TControl> ResetValidation<T, TControl>(this OptionsCommandBuilder<T, TControl> options, CErrorSummaryLabel errorSummaryLabel = null)
		{
			// Passing no label stores null, which clears any summary label set by an earlier
			// Validate or ResetValidation call.
			options.DestinationBuilder.Model.ErrorSummaryLabel = errorSummaryLabel;
			// The reset itself is deferred: it is queued as an OnSuccess action through
			// ContinueWith and is not performed here.
			return options.ContinueWith(() => Validations.ResetValidation(options.Model), ExecutionMode.OnSuccess);
		}

		public static OptionsCommandBuilder<T, TWidget> Validate<T, TWidget>(this OptionsCommandBuilder<T, TWidget> options, IValidator validator, CErrorSummaryLabel errorSummaryLabel = null, bool aggregateErrorMessages = false) where TWidget : NWidget
		{
			// All three settings overwrite earlier values, so only the validator, label and
			// aggregation flag from the last Validate call remain.
			options.DestinationBuilder.Model.ErrorSummaryLabel = errorSummaryLabel;
			options.DestinationBuilder.Model.Validator = validator;
			options.DestinationBuilder.Model.AggregateErrorMessages = aggregateErrorMessages;
			return options;
		}
	}
}
