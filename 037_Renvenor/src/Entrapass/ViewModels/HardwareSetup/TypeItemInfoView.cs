/*
 * Same first thirteen members as the dock toolbar enum, with SITE (13) and INTRUSION (14) added.
 */
namespace Renvenor.Entrapass.ViewModels.HardwareSetup
{
    public enum TypeItemInfoView
    {
        CONTROLLER,//0

        DOOR,//1

        RELAY,//2

        INPUT,//3

        CARD,//4

        ACCESSLEVEL,//5

        SCHEDULES,//6

        HOLIDAY,//7

        TENANT,//8

        EVENT,//9

        VIDEO,//10

        MAP,//11

        REPORT,//12

        SITE,

        INTRUSION
    }
}
