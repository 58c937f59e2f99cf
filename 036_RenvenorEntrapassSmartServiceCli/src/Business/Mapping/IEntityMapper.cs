/*
 * Converts one class instance into another; both types need public parameterless constructors.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public interface IEntityMapper<in TFrom, out TTo> where TFrom : class, new() where TTo : class, new()
    {
        TTo Convert(TFrom from);
    }
}
