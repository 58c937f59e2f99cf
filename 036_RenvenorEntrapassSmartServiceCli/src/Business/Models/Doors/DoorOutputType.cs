/*
 * Output a door can drive, such as LED, buzzer, two numbered outputs or piezo; zero is Undefined.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public enum DoorOutputType
    {
        Undefined = 0,
        Led = 1,
        Buzzer = 2,
        Out1 = 3,
        Out2 = 4,
        SpeakerFrequency = 5,
        ControllerPiezo = 6
    }
}
