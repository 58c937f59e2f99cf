/*
 * Describes one camera of a DVR. Id, number, type, icon and state are ints, description and extra
 * info are text, and its presets and sequences are arrays of PresetModel and SequenceModel.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    public class DvrCameraModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string CameraDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ExtraInfo
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int CameraNumber
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int CameraType
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int CameraIcon
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int CameraState
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// PresetCount and SequenceCount are strings set on their own; nothing here derives them
        /// from, or checks them against, the lengths of Presets and Sequences.
        /// </summary>
        public string PresetCount
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SequenceCount
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// These are arrays, not lists, so a caller adding a preset must build a new array and set
        /// it again.
        /// </summary>
        public PresetModel[] Presets
        {
            get => GetProperty<PresetModel[]>();
            set => SetProperty(value);
        }

        public SequenceModel[] Sequences
        {
            get => GetProperty<SequenceModel[]>();
            set => SetProperty(value);
        }
    }
}
