/*
 * A hold-down button that looks up its default style under its own type.
 */
using Renvenor.Entrapass.Views.Controls;

namespace Renvenor.Entrapass.Views.Operation.Video.Ptz
{
    public class PanTiltButton: HoldDownButton
    {
        public PanTiltButton()
        {
            DefaultStyleKey = typeof(PanTiltButton);
        }
    }
}
