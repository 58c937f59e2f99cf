/*
 * Kinds of dock view toolbar items. The trailing comments give each member's implicit value, 0
 * through 12.
 */
namespace Renvenor.Entrapass.ViewModels.DockViews
{
    public enum TypeDockViewToolBarItem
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

        REPORT//12

    }
}
