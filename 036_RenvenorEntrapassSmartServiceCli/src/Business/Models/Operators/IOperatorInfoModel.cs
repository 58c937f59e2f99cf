/*
 * Defines an operator info model exposing only a settable integer Id.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators
{
    public interface IOperatorInfoModel
    {
        int Id { get; set; }
    }
}
