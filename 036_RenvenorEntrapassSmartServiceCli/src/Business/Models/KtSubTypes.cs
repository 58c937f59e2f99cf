namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow KtSubType; the other members are the names callers use.
    /// </summary>
    public enum KtSubTypes
    {
        Pelreria = 0,
        NxIS1 = 1,
        NxIS2 = 2,
        CKPro = 3,
        KT300 = 4,
        KT300Four = 5,
        NOSELECTED = 6,
        OctalDoor = 7,
        SE_WIFI_IOSmart = 8
    }
}
