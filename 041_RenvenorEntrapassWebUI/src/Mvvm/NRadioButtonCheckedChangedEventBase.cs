/*
 * Carries a radio button's checked state back to the bound source property. The constructor
 * subscribes to CheckedChanged, each change passes its new value through ExecuteEvent, and
 * disposal unsubscribes so the widget stops calling into this binding.
 */
using Nevron.Nov.UI;


namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	/// <summary>Notify view about form property change</summary>
	public class NRadioButtonCheckedChangedEventBase : NWidgetValueChangedEventBase
	{
		private readonly NRadioButton widget;

		public NRadioButtonCheckedChangedEventBase(BindingModel model, NRadioButton widget) : base(model)
		{
			this.widget = widget;
			this.widget.CheckedChanged += new Nevron.Nov.Function<Nevron.Nov.Dom.NValueChangeEventArgs>(Widget_CheckedChanged);
		}

		private void Widget_CheckedChanged(Nevron.Nov.Dom.NValueChangeEventArgs arg)
		{
			this.ExecuteEvent(arg);
		}

		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();
			this.widget.CheckedChanged -= new Nevron.Nov.Function<Nevron.Nov.Dom.NValueChangeEventArgs>(Widget_CheckedChanged);
		}
	}
}
