/*
 * Grid panel whose own mouse move, mouse leave and left-button-up events serve as the events of
 * IMousePositionProvider, so code holding only the interface gets this panel's standard WPF mouse
 * events.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Renvenor.Entrapass.Framework.Interfaces.Controls;

namespace Renvenor.Entrapass.Views.Operation.Video
{
    public class MouseAwareGrid : Grid, IMousePositionProvider
    {
        #region IMousePositionProvider Members

        /// <summary>
        /// Explicit implementation: subscribing through the interface attaches the handler directly
        /// to the grid's inherited routed event, so removal must pass the same handler instance.
        /// </summary>
        event MouseEventHandler IMousePositionProvider.MouseMove
        {
            add { this.MouseMove += value; }
            remove { this.MouseMove -= value; }
        }

        event MouseEventHandler IMousePositionProvider.MouseLeave
        {
            add { this.MouseLeave += value; }
            remove { this.MouseLeave -= value; }
        }

        event MouseButtonEventHandler IMousePositionProvider.MouseLeftButtonUp
        {
            add { this.MouseLeftButtonUp += value; }
            remove { this.MouseLeftButtonUp -= value; }
        }

        #endregion
    }
}
