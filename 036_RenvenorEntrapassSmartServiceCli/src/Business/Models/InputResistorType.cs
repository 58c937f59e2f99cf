/*
 * Input resistor wiring, numbered by resistor count: none, single or double.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum InputResistorType
    {
        NoResistor = 0,
        SingleResistor = 1,
        DoubleResistor = 2
    }
}
