/*
 * Overlay kinds for component states; the members after StateNotSet take the implicit values 8, 9
 * and 10.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

public enum OverlayEnum
{
    ApplicationNotConnected = 0,
    GrayColor = 1,
    TemporarilyUnlockDoor = 2,
    BatteryOk = 3,
    BatteryMedium = 4,
    BatteryLow = 5,
    MustBeUpdated = 6,
    StateNotSet = 7,
    BatteryFull,
    MustUpdate,
    RecentlyPunched
}
