/*
 * Defines a DVR model exposing only a settable integer Id.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public interface IDvrModel
    {
        int Id { get; set; }
    }
}
