/*
 * Numbers each kind of component with explicit values that leave gaps, so values such as 9, 14,
 * 15, 27, 30 to 34 and 40 name no member. Several names share one value: Card, Panel, Cluster,
 * Site, OPER_BASIC and ACCESTYCOALLCONNETION each repeat another member's number. Turning such a
 * value back into text, for example with ToString, may give any of the names that share it.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum ComponentType
    {
        None = 0,
        ACCESSLEVEL = 1,
        ACCESSLEVELGROUP = 2,
        ALARMSYSTEM = 3,
        AREA = 4,
        CARD = 5,
        /// <summary>
        /// Same value 5 as CARD, so the two names compare equal and cannot be told apart at run
        /// time.
        /// </summary>
        Card = CARD,
        CARDACCESSGROUP = 6,
        CARDARCHIVE = 7,
        CARDTYPE = 8,
        CONTROLLER = 10,
        CONTROLLERGROUP = 11,
        DOOR = 12,
        DOORGROUP = 13,
        FLOOR = 16,
        FLOORGROUP = 17,
        GRAPHIC = 18,
        GSI = 19,
        GUARDTOUR = 20,
        HOLIDAY = 21,
        INPUT = 22,
        INPUTGROUP = 23,
        INSTRUCTION = 24,
        TRIGGER = 25,
        ROLLCALLREPORT = 26,
        CARDFILTER = 28,
        TRIGGERGROUP = 29,
        RECORD = 35,
        PANEL = 36,
        /// <summary>
        /// Same value 36 as PANEL.
        /// </summary>
        Panel = PANEL,
        PANELCOMPONENT = 37,
        CLUSTER = 38,
        Cluster = CLUSTER,
        /// <summary>
        /// The clusters with all their connections (the gateways and clusters list).
        /// </summary>
        ACCESTYCOALLCONNETION = CLUSTER,
        MUSTERREPORT = 39,
        TENANT = 41,
        CAMERA = 42,
        MESSAGEVIEW = 43,
        NTM = 44,
        OPERATOR = 45,
        OPERATORCONFIG = 46,

        /// <summary>
        /// The operators' list with their basic fields: the operator component's list.
        /// </summary>
        OPER_BASIC = OPERATOR,
        OUTPUT = 47,
        VIDEOTRIGGER = 48,
        RELAY = 49,
        RELAYGROUP = 50,
        REPORT = 51,
        SCHEDULE = 52,
        SITE = 53,
        Site = SITE,
        TIMEANDATTENDANCE = 54,
        TENANTGROUP = 55,
        MASTERACCOUNT = 56,
        ACCOUNT = 57,
        FILTER = 58,
        MACROMAKER = 59,
        BADGING = 60,
        MATRIX = 61,
        VIEW = 62,
        AREAGROUP = 63,
        GSISITE = 64,

        /// <summary>
        /// Set far above the 0 to 64 range of the other members, so these two values cannot collide
        /// with them.
        /// </summary>
        Partition = 9999998,
        Zone = 9999999,
    }
}
