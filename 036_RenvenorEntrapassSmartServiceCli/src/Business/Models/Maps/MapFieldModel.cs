/*
 * Describes one graphic placed on a map: which component it shows, its labels, and optional layout
 * and display settings. Every value goes through ModelBase's GetProperty and SetProperty. All but
 * one setter key the value by the property's own name.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Maps
{
    public class MapFieldModel: ModelBase
    {
        public int GraphicId
        {
            get => GetProperty<int>(nameof(GraphicId));

            // Unlike the other setters, this one passes no key, so the name used is whatever
            // SetProperty picks by default rather than nameof(GraphicId).
            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>(nameof(Component));

            set => SetProperty(value, nameof(Component));
        }

        public string Description
        {
            get => GetProperty<string>(nameof(Description));

            set => SetProperty(value, nameof(Description));
        }

        /// <summary>
        /// PrimaryName through PictureVersion are the properties whose names match the strings
        /// MapExtraFieldType.ToStringArray emits.
        /// </summary>
        public string PrimaryName
        {
            get => GetProperty<string>(nameof(PrimaryName));

            set => SetProperty(value, nameof(PrimaryName));
        }

        public string SecondaryName
        {
            get => GetProperty<string>(nameof(SecondaryName));

            set => SetProperty(value, nameof(SecondaryName));
        }

        /// <summary>
        /// Position and size are nullable, so each can hold null as distinct from zero. All four,
        /// with FitRatio and StretchRatio, come under the single SizePositionsConstraints flag.
        /// </summary>
        public int? Left
        {
            get => GetProperty<int?>(nameof(Left));

            set => SetProperty(value, nameof(Left));
        }

        public int? Top
        {
            get => GetProperty<int?>(nameof(Top));

            set => SetProperty(value, nameof(Top));
        }

        public int? Height
        {
            get => GetProperty<int?>(nameof(Height));

            set => SetProperty(value, nameof(Height));
        }

        public int? Width
        {
            get => GetProperty<int?>(nameof(Width));

            set => SetProperty(value, nameof(Width));
        }

        public bool? StretchRatio
        {
            get => GetProperty<bool?>(nameof(StretchRatio));

            set => SetProperty(value, nameof(StretchRatio));
        }

        public bool? FitRatio
        {
            get => GetProperty<bool?>(nameof(FitRatio));

            set => SetProperty(value, nameof(FitRatio));
        }

        public bool? UseFrame
        {
            get => GetProperty<bool?>(nameof(UseFrame));

            set => SetProperty(value, nameof(UseFrame));
        }

        /// <summary>
        /// The frame and background colors are nullable integers. UseFrame and FrameColor are both
        /// listed under the Frame flag.
        /// </summary>
        public int? FrameColor
        {
            get => GetProperty<int?>(nameof(FrameColor));

            set => SetProperty(value, nameof(FrameColor));
        }

        public int? ZoomFactor
        {
            get => GetProperty<int?>(nameof(ZoomFactor));

            set => SetProperty(value, nameof(ZoomFactor));
        }

        public int? BackgroundColor
        {
            get => GetProperty<int?>(nameof(BackgroundColor));

            set => SetProperty(value, nameof(BackgroundColor));
        }

        public bool? BackgroundPictureDefined
        {
            get => GetProperty<bool?>(nameof(BackgroundPictureDefined));

            set => SetProperty(value, nameof(BackgroundPictureDefined));
        }

        public bool? DrawIconsTransparently
        {
            get => GetProperty<bool?>(nameof(DrawIconsTransparently));

            set => SetProperty(value, nameof(DrawIconsTransparently));
        }

        /// <summary>
        /// FkLiveView holds a nullable integer and is listed under its own flag of the same name.
        /// </summary>
        public int? FkLiveView
        {
            get => GetProperty<int?>(nameof(FkLiveView));

            set => SetProperty(value, nameof(FkLiveView));
        }

        public string PictureVersion
        {
            get => GetProperty<string>(nameof(PictureVersion));

            set => SetProperty(value, nameof(PictureVersion));
        }

        /// <summary>
        /// Unlike PictureVersion, LivePictureVersion is never among the names ToStringArray emits,
        /// so no MapExtraFieldType flag selects it.
        /// </summary>
        public string LivePictureVersion
        {
            get => GetProperty<string>(nameof(LivePictureVersion));

            set => SetProperty(value, nameof(LivePictureVersion));
        }
    }
}
