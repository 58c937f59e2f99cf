/*
 * Enumerates report event selections by position, from All at 0, which is the default, through
 * Video at 20.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    public enum EventSelection
    {
        All,
        Access,
        DoorEntry,
        Controller,
        DoorEntryController,
        Door,
        Relay,
        Input,
        Operator,
        ManualOperation,
        DBUpdate,
        AlarmSystem,
        Guard,
        Time,
        Server,
        SystemLogin,
        Area,
        Matrix,
        Camera,
        KTESTransaction,
        Video
    }
}
