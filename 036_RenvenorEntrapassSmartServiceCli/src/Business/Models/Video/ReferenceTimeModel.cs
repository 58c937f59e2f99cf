/*
 * Declares a model type with no members beyond what ModelBase gives.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class ReferenceTimeModel : ModelBase
    {
    }
}
