/*
 * A camera sequence made of an index and a description, both strings; DvrCameraModel.Sequences
 * holds an array of these.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class SequenceModel : ModelBase
    {
        public string Index
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
