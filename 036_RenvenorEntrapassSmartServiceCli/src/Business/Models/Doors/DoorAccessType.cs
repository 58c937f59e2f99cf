/*
 * Direction a door governs: entry, exit or general access, with Entry as zero.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public enum DoorAccessType
    {
        Entry = 0,
        Exit = 1,
        Access = 2
    }
}
