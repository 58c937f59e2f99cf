using System;
using System.Reactive;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Commands.Maps;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Commands;

namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    /// <summary>
    /// An object placed on a map, showing a component of type T (AssociatedComponent): its place
    /// scaled to the map's shown size, its selection, and its functions (double-click codes) run on
    /// the component by the server. The derived objects refresh what they show from the component's
    /// state.
    /// </summary>
    public abstract class GraphicObjectViewModel<T> : ViewModelBase, IGraphicObjectViewModel where T : class
    {
        protected GraphicObjectViewModel(string graphicId, GraphicObjectInfo objectInfo)
        {
            GraphicId = graphicId;
            Component = objectInfo;
        }

        public string GraphicId { get; private set; }

        public GraphicObjectInfo Component { get; private set; }

        public T AssociatedComponent
        {
            get { return GetValue(() => AssociatedComponent); }
            set { SetValue(() => AssociatedComponent, value); }
        }

        public bool IsNotSupported
        {
            get { return GetValue(() => IsNotSupported); }
            set { SetValue(() => IsNotSupported, value); }
        }

        public bool IsSelected
        {
            get { return GetValue(() => IsSelected); }
            set { SetValue(() => IsSelected, value); }
        }

        public double ActualXPosition
        {
            get { return GetValue(() => ActualXPosition); }
            set { SetValue(() => ActualXPosition, value); }
        }

        public double ActualYPosition
        {
            get { return GetValue(() => ActualYPosition); }
            set { SetValue(() => ActualYPosition, value); }
        }

        public ComponentType Type
        {
            get { return Component.Object; }
        }

        public void SetActualXPosition(double ratio)
        {
            ActualXPosition = Component.XPosition * ratio;
        }

        public void SetActualYPosition(double ratio)
        {
            ActualYPosition = Component.YPosition * ratio;
        }

        public GraphicObjectInfo GetObjectInfo()
        {
            return Component;
        }

        public virtual IObservable<Unit> Init()
        {
            return Observable.Return(Unit.Default);
        }

        public abstract void Refresh();

        /// <summary>
        /// Objects that show no state keep nothing of it.
        /// </summary>
        public virtual void Refresh(ComponentStateInfo componentStateInfo)
        {
        }

        public virtual void ExecuteSpecialCommand(int code, string originalCommandCode = "")
        {
            ExecuteFunction(code);
        }

        /// <summary>
        /// Runs the function on the object's component on the server (busy meanwhile).
        /// </summary>
        protected virtual void ExecuteFunction(int code, bool isDoubleClick = false)
        {
            Busy();
            new ExecuteDoubleClickFunctionCommand(RenvenorContext, Component.ComponentID, code)
                .Execute()
                .AttachErrorHandling(this)
                .Subscribe(_ => Busy(false), err => Busy(false));
        }

        protected void Busy(bool isBusy = true)
        {
            IsBusy = isBusy;
        }
    }
}
