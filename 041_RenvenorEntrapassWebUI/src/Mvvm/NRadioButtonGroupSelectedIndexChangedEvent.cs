/*
 * Carries a radio button group's selected index back to the bound source property. The constructor
 * subscribes to SelectedIndexChanged, and every change passes its new value through the guarded
 * ExecuteEvent write. Disposal removes the handler, so the group no longer calls into this
 * binding.
 */
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	/// <summary>Notify view about form property change</summary>
	public class NRadioButtonGroupSelectedIndexChangedEvent : NWidgetValueChangedEventBase
	{
		private readonly NRadioButtonGroup widget;

		public NRadioButtonGroupSelectedIndexChangedEvent(BindingModel model, NRadioButtonGroup widget) : base(model)
		{
			this.widget = widget;
			this.widget.SelectedIndexChanged += new Nevron.Nov.Function<Nevron.Nov.Dom.NValueChangeEventArgs>(Widget_SelectedIndexChanged);
		}

		private void Widget_SelectedIndexChanged(Nevron.Nov.Dom.NValueChangeEventArgs arg)
		{
			this.ExecuteEvent(arg);
		}

		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();
			this.widget.SelectedIndexChanged -= new Nevron.Nov.Function<Nevron.Nov.Dom.NValueChangeEventArgs>(Widget_SelectedIndexChanged);
		}
	}
}
