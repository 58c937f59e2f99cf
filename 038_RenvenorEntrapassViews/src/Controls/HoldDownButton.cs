using System.Windows.Controls.Primitives;

namespace Renvenor.Entrapass.Views.Controls
{
    /// <summary>
    /// A button that acts again and again while it is held down (a PTZ camera's moves).
    /// </summary>
    public class HoldDownButton : RepeatButton
    {
    }
}
