/*
 * Maps a door lock mode to a boolean and back. Only LockedIn reads as true. When writing back,
 * true becomes LockedIn, and false or null becomes Unlocked. CanConvertTo accepts bool or bool?
 * targets, but only when the descriptor context reports a DoorLockModes or DoorLockModes?
 * property. CanConvertFrom needs a context and checks only the source type.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Converters
{
    public class BooleanToDoorLockModeConverter : TypeConverter
    {
        private Func<bool> customBoolean;

        public BooleanToDoorLockModeConverter()
        {
            this.customBoolean = null;
        }
        /// <summary>
        /// Chains to the parameterless constructor first, which sets the field to null before this
        /// body assigns the given delegate.
        /// </summary>
        public BooleanToDoorLockModeConverter(Func<bool> customBoolean) : this()
        {
            this.customBoolean = customBoolean;
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (context != null)
            {
                if (context.PropertyDescriptor?.PropertyType == typeof(DoorLockModes) || context.PropertyDescriptor?.PropertyType == typeof(DoorLockModes?))
                {
                    return destinationType == typeof(bool) || destinationType == typeof(bool?);
                }
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Null becomes the enum's zero value, and the result is true only if that value equals
            // LockedIn.
            if (((DoorLockModes?)value ?? (DoorLockModes)0) == DoorLockModes.LockedIn)
            {
                return true;
            }
            return false;
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return context != null && (sourceType == typeof(DoorLockModes) || sourceType == typeof(DoorLockModes?));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A null value counts as false and therefore produces Unlocked.
            if ((bool?)value ?? false)
            {
                return DoorLockModes.LockedIn;
            }
            // The mapping loses information: any mode other than LockedIn reads as false and comes
            // back as Unlocked.
            return DoorLockModes.Unlocked;
        }
    }
}
