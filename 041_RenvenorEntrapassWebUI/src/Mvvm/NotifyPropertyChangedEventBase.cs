/*
 * Pushes source changes to the control. ExecuteEvent, which has the shape of a PropertyChanged
 * handler, acts only when the changed name equals SourceProperty's string form. It then reads the
 * value through the chain, converts it with ConvertTo and calls the control property's setter.
 */
using System.ComponentModel;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public abstract class NotifyPropertyChangedEventBase : EventBase
    {
        protected NotifyPropertyChangedEventBase(BindingModel model) : base(model)
        {
        }

        /// <summary>
        /// Unlike in CommandEvent, a null ControlEvent does not block this event.
        /// </summary>
        protected override bool CanExecuteEvent => !(Model.ControlEvent?.Skip ?? default(bool));

        protected virtual void ExecuteEvent(object sender, PropertyChangedEventArgs e)
        {
            if (!CanExecuteEvent)
            {
                return;
            }

            if (Model.SourceProperty.Property != null && e.PropertyName == Model.SourceProperty.ToString())
            {
                Skip = true;

                ExecuteCoreEvent();

                Skip = false;
            }
        }

        protected virtual void ExecuteCoreEvent()
        {
            Model.ControlProperty.SetMethod.Invoke(Model.Control,
                new object[] { ConvertTo(Model.SourceProperty.GetValue(Model.Source)) });
        }
    }
}
