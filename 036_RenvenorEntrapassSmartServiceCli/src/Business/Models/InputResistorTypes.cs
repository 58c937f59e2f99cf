namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow InputResistorType; the other members are the names callers use.
    /// </summary>
    public enum InputResistorTypes
    {
        NoResistor = 0,
        SingleResistor = 1,
        DoubleResistor = 2,
        OneK = 3
    }
}
