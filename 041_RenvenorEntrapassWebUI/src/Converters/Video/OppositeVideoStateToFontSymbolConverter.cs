/*
 * Shows the control that would change a video's state. Paused or stopped video gives the play
 * image; playing video, null and any other state give the pause image. Both images come from the
 * small inverse set.
 */
using Nevron.Nov.Graphics;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Converters.Video
{
    public class OppositeVideoStateToFontSymbolConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context == null)
                return false;

            if (context.PropertyDescriptor?.PropertyType == typeof(VideoState) || context.PropertyDescriptor?.PropertyType == typeof(VideoState?))
                return destinationType == typeof(NImage);

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var state = (VideoState?)value;
            var playRunImage = CResources.Image_Various_play_inverse_small_png;
            var pauseRunImage = CResources.Image_Various_pause_inverse_small_png;

            // Null becomes the enum's zero value through GetValueOrDefault. It therefore gets the
            // pause image unless that zero value is Paused or Stopped.
            switch (state.GetValueOrDefault())
            {
                case VideoState.Paused:
                case VideoState.Stopped:
                    return playRunImage;

                case VideoState.IsPlaying:
                default:
                    return pauseRunImage;
            }
        }
    }
}
