using System;
using System.Reactive;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    /// <summary>
    /// The graphic object view model interface
    /// </summary>
    public interface IGraphicObjectViewModel
    {
        /// <summary>
        /// Gets a value indicating whether the component is busy or not.
        /// </summary>
        bool IsBusy { get; set; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        ComponentType Type { get; }

        /// <summary>
        /// Gets or Sets a value indicating whether the graphic object is selected or not.
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Refresh this instance.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Refreshes the object with specifi state
        /// </summary>
        /// <param name="componentStateInfo">The target state</param>
        void Refresh(ComponentStateInfo componentStateInfo);

        /// <summary>
        /// Sets the X coordinate for the left side of the object scaled by the ratio
        /// </summary>
        void SetActualXPosition(double ratio);

        /// <summary>
        /// Sets the Y coordinate for the top side of the object scaled by the ratio
        /// </summary>
        /// <param name="ratio">The value to scale by</param>
        void SetActualYPosition(double ratio);

        /// <summary>
        /// Tells the view model to prepare its Graphic Object Information before returning it back
        /// </summary>
        /// <returns>Graphic Object information regarding this current instance of IgraphicObjectViewModel</returns>
        GraphicObjectInfo GetObjectInfo();

        /// <summary>
        /// Initializes this view model
        /// </summary>
        /// <returns>An observable of the asynchrone method</returns>
        IObservable<Unit> Init();
    }
}
