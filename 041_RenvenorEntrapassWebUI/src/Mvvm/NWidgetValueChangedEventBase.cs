/*
 * Unwraps value-change arguments so that subclasses pass only NewValue into the guarded
 * ExecuteEvent write.
 */
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public abstract class NWidgetValueChangedEventBase : NWidgetEventBase
	{
		protected NWidgetValueChangedEventBase(BindingModel model) : base(model)
		{
		}

		protected virtual void ExecuteEvent(NValueChangeEventArgs arg)
		{
			this.ExecuteEvent(arg.NewValue);
		}
	}
}
