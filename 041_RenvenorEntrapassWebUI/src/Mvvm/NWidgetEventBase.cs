/*
 * Writes widget values back into the observed source property, guarded against echo loops.
 */
namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public abstract class NWidgetEventBase : EventBase
	{
		protected NWidgetEventBase(BindingModel model) : base(model)
		{
		}

		/// <summary>
		/// False when no source event exists or its Skip flag is set, so a value the source is
		/// pushing out is not written back.
		/// </summary>
		protected override bool CanExecuteEvent => !this.Model.SourceEvent?.Skip ?? false;

		protected virtual void ExecuteEvent(object value)
		{
			if (!this.CanExecuteEvent)
			{
				return;
			}
			this.Skip = true;
			try
			{
				this.ExecuteCoreEvent(value);
			}
			finally
			{
				this.Skip = false;
			}
		}

		protected virtual void ExecuteCoreEvent(object value)
		{
			this.Model.SourceProperty.SetValue(this.Model.Source, this.ConvertFrom(value));
		}
	}
}
