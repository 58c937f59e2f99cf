/*
 * Converts a camera layout value into its position in a layout combobox, from 0 to 8. CanConvertTo
 * admits only properties typed as the layout enum converting to int. ConvertTo itself maps any
 * layout value and sends layouts it does not list to the first position.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent
{
    /// <summary>
    /// converter for combobox to display camera layout name
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class VideoCameraLayoutToIntConverter : TypeConverter
    {
        /// <summary>
        /// Consecutive positions 0 to 8, one for each listed layout. Renumbering one changes which
        /// combobox item that layout selects.
        /// </summary>
        private const int Camera1Index = 0;
        private const int Camera4Index = 1;
        private const int Camera1p5Index = 2;
        private const int Camera3p4Index = 3;
        private const int Camera1p7Index = 4;
        private const int Camera9Index = 5;
        private const int Camera2p8Index = 6;
        private const int Camera1p12Index = 7;
        private const int Camera16Index = 8;

        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
        {
            // destinationType is not consulted, so the result is always a boxed int; for example,
            // Camera6 gives 2. value must unbox to CameraLayoutEnum.
            switch( (CameraLayoutEnum)value )
            {
                case CameraLayoutEnum.Camera1: return Camera1Index;
                case CameraLayoutEnum.Camera4: return Camera4Index;
                case CameraLayoutEnum.Camera6: return Camera1p5Index;
                case CameraLayoutEnum.Camera7: return Camera3p4Index;
                case CameraLayoutEnum.Camera8: return Camera1p7Index;
                case CameraLayoutEnum.Camera9: return Camera9Index;
                case CameraLayoutEnum.Camera10: return Camera2p8Index;
                case CameraLayoutEnum.Camera13: return Camera1p12Index;
                case CameraLayoutEnum.Camera16: return Camera16Index;
                default: return Camera1Index;
            }
        }

        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
        {
            // A null context, or a context whose PropertyDescriptor is null, gives false.
            if( context != null )
                return context.PropertyDescriptor?.PropertyType == typeof( CameraLayoutEnum ) && destinationType == typeof( int );

            return false;
        }
    }
}
