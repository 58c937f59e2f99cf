/*
 * Describes one map: its graphic id, names, position and size, display options, colours, picture
 * versions and the objects placed on it. Every value is stored through the GetProperty and
 * SetProperty it reaches via DataComponentModel.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Maps
{
    public class MapModel : DataComponentModel
    {
        public int GraphicId { get => GetProperty<int>(); set => SetProperty(value); }

        public string PrimaryName { get => GetProperty<string>(); set => SetProperty(value); }

        public string SecondaryName { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Position and size are int?, so null stays distinct from a zero coordinate or size.
        /// </summary>
        public int? Left { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? Top { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? Height { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? Width { get => GetProperty<int?>(); set => SetProperty(value); }

        public bool? StretchRatio { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? FitRatio { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? UseFrame { get => GetProperty<bool?>(); set => SetProperty(value); }

        public int? FrameColor { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? ZoomFactor { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? BackgroundColor { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// Several names here, such as BackgroundColor, FkLiveView and PictureVersion, match
        /// MapExtraFieldType flags, but this class holds no flags value that links them.
        /// </summary>
        public bool? BackgroundPictureDefined { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? DrawIconsTransparently { get => GetProperty<bool?>(); set => SetProperty(value); }

        public int? FkLiveView { get => GetProperty<int?>(); set => SetProperty(value); }

        public string PictureVersion { get => GetProperty<string>(); set => SetProperty(value); }

        public string LivePictureVersion { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Changing the list's contents in place doesn't call SetProperty; only assigning a whole
        /// list does.
        /// </summary>
        public List<MapObjectModel> GraphicObjects { get => GetProperty<List<MapObjectModel>>(); set => SetProperty(value); }
    }
}
