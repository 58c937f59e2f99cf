/*
 * Turns a MapExtraFieldType flag combination into the list of field names it allows, each spelled
 * exactly as a MapFieldModel property. Ten separate HasFlag checks run in a fixed order, and some
 * flags expand to several names. The output order therefore follows the order of the checks, not
 * the flag values.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Maps
{
    public static class InputFieldTypeExtensions
    {
        /// <summary>
        /// Returns an empty array when none of the ten checked flags is set. For example,
        /// SizePositionsConstraints plus Zoom yields Left, Top, Width, Height, FitRatio,
        /// StretchRatio, ZoomFactor, in that order.
        /// </summary>
        public static string[] ToStringArray(this MapExtraFieldType extraFields)
        {
            var availableFields = new List<string>();

            if (extraFields.HasFlag(MapExtraFieldType.SizePositionsConstraints))
            {
                availableFields.Add("Left");
                availableFields.Add("Top");
                availableFields.Add("Width");
                availableFields.Add("Height");
                availableFields.Add("FitRatio");
                availableFields.Add("StretchRatio");
            }

            if (extraFields.HasFlag(MapExtraFieldType.PrimaryName))
                availableFields.Add("PrimaryName");

            if (extraFields.HasFlag(MapExtraFieldType.SecondaryName))
                availableFields.Add("SecondaryName");

            // Frame brings in two names together: the frame switch and its color.
            if (extraFields.HasFlag(MapExtraFieldType.Frame))
            {
                availableFields.Add("UseFrame");
                availableFields.Add("FrameColor");
            }

            if (extraFields.HasFlag(MapExtraFieldType.Zoom))
                availableFields.Add("ZoomFactor");

            if (extraFields.HasFlag(MapExtraFieldType.BackgroundColor))
                availableFields.Add("BackgroundColor");

            if (extraFields.HasFlag(MapExtraFieldType.BackgroundPictureDefined))
                availableFields.Add("BackgroundPictureDefined");

            if (extraFields.HasFlag(MapExtraFieldType.DrawIconsTransparently))
                availableFields.Add("DrawIconsTransparently");

            if (extraFields.HasFlag(MapExtraFieldType.FkLiveView))
                availableFields.Add("FkLiveView");

            if (extraFields.HasFlag(MapExtraFieldType.PictureVersion))
                availableFields.Add("PictureVersion");

            return availableFields.ToArray();
        }
    }
}
