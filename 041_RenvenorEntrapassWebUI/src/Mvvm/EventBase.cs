/*
 * Common base for binding events: it holds the BindingModel and the Skip flag and routes
 * conversions through BindingOperations, with ConvertTo aiming at the control's type and
 * ConvertFrom at the source's. CanExecuteEvent is left to subclasses.
 */
namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public abstract class EventBase : Disposable, IEvent
    {
        protected EventBase(BindingModel model)
        {
            Model = model;
        }

        protected BindingModel Model { get; }

        public bool Skip { get; set; }

        protected abstract bool CanExecuteEvent { get; }

        protected virtual object ConvertTo(object source)
        {
            return BindingOperations.ConvertTo(source, Model);
        }

        protected virtual object ConvertFrom(object destination)
        {
            return BindingOperations.ConvertFrom(destination, Model);
        }
    }
}
