namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// A controller's model (the KTType field of the generic list of controllers), numbered as
    /// the server numbers them (as the web client does); S600 follows them.
    /// </summary>
    public enum KTType
    {
        KT200 = 0,
        KT300 = 1,
        KT100 = 2,
        KT400 = 5,
        DoorEntry = 6,
        KT400V1 = 7,
        KTLite = 8,
        KT1 = 9,
        S600
    }
}
