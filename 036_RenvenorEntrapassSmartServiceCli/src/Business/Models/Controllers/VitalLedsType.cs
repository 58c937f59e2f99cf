/*
 * Values skip 4 and 6: Red is 3, Pink 5, Yellow 7, then Green 8 through Blue 10.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public enum VitalLEDsType
    {
        Off,
        Status,
        White,
        Red,
        Pink = 5,
        Yellow = 7,
        Green,
        Cyan,
        Blue
    }
}
