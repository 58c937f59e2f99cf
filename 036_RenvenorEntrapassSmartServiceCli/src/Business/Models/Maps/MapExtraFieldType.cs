/*
 * Names map fields as bits, one power of two each from 1 to 1024, so several combine with bitwise
 * OR.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Maps
{
    /// <summary>
    /// Flags; Default is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum MapExtraFieldType
    {
        Default = 0,
        None = 0,
        BackgroundColor = 1,
        BackgroundPictureDefined = 2,
        DrawIconsTransparently = 4,
        FkLiveView = 8,
        Frame = 16,
        PictureVersion = 32,
        PrimaryName = 64,
        SecondaryName = 128,
        SizePositionsConstraints = 256,
        Unmodeled = 512,
        Zoom = 1024,
        /// <summary>
        /// 1 + 2 + 4 + … + 1024 = 2047; a new flag is not part of All until it is ORed in here.
        /// </summary>
        All = BackgroundColor | BackgroundPictureDefined | DrawIconsTransparently | FkLiveView | Frame | PictureVersion | PrimaryName | SecondaryName | SizePositionsConstraints | Unmodeled | Zoom
    }
}
