/*
 * Defines a camera model exposing only a settable integer Id.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public interface ICameraModel
    {
        int Id { get; set; }
    }
}
