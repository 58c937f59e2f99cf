/*
 * Receives joystick coordinates, together with the control's width and height, and release
 * notices.
 */
namespace Renvenor.Entrapass.Framework.Interfaces.Controls
{
    public interface IJoystickListener
    {
        void OnJoystickCoordinates(double x, double y, double joystickWidth, double joystickHeight);

        void OnJoystickReleased();
    }
}
