/*
 * Carries a text box's text back to the bound source property. The constructor subscribes to
 * TextChanged, and each edit passes its new value through the guarded ExecuteEvent write. Disposal
 * removes that handler again.
 */
using Nevron.Nov.UI;


namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	/// <summary>Notify view about form property change</summary>
	public class NTextBoxTextChangedEventBase : NWidgetValueChangedEventBase
	{
		private readonly NTextBox widget;

		public NTextBoxTextChangedEventBase(BindingModel model, NTextBox widget) : base(model)
		{
			this.widget = widget;
			this.widget.TextChanged += new Nevron.Nov.Function<Nevron.Nov.Dom.NValueChangeEventArgs>(Widget_TextChanged);
		}

		private void Widget_TextChanged(Nevron.Nov.Dom.NValueChangeEventArgs arg)
		{
			this.ExecuteEvent(arg);
		}

		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();
			this.widget.TextChanged -= new Nevron.Nov.Function<Nevron.Nov.Dom.NValueChangeEventArgs>(Widget_TextChanged);
		}
	}
}
