/*
 * Maps a door lock state to a locked or unlocked status icon, and offers static helpers that
 * classify the same states. ConvertTo and IsLocked share one rule: the seven unlock-style states
 * count as unlocked. Every other value counts as locked, including Lock, LockFirstManIn and any
 * member not listed.
 */
namespace Renvenor.Entrapass.Web.UI.Converters.Doors
{
    using Nevron.Nov.Graphics;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class DoorLockStateToSymbolConverter : TypeConverter
    {
        private readonly bool lightImage;

        public DoorLockStateToSymbolConverter(bool lightImage = false)
        {
            this.lightImage = lightImage;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Accepts LockStateEnum or its nullable form, and only when converting to NImage. A
            // null context or descriptor returns false.
            if (context != null &&
               (context.PropertyDescriptor?.PropertyType == typeof(LockStateEnum) || context.PropertyDescriptor?.PropertyType == typeof(LockStateEnum?)) && 
                destinationType == typeof(NImage))
            {
                return true;
            }

            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context,
                                         CultureInfo culture,
                                         object value,
                                         Type destinationType)
        {
            // A null value yields an empty NImage rather than a lock icon, so the result is never
            // null.
            var state = (LockStateEnum?)value;

            if (state == null)
            {
                return new NImage();
            }
            else
            {
                // Lock and LockFirstManIn are listed explicitly but get the same icon as the
                // default. Any state outside the unlock list therefore also shows the locked icon.
                switch (state)
                {
                    case LockStateEnum.Lock:
                    case LockStateEnum.LockFirstManIn:
                        return CResources.Image_Devices_Status_lock_error_small_png;
                    case LockStateEnum.UnlockOperator:
                    case LockStateEnum.UnlockSchedule:
                    case LockStateEnum.UnlockInput:
                    case LockStateEnum.OneTimeAccess:
                    case LockStateEnum.UnlockOnAccess:
                    case LockStateEnum.UnlockDoubleSwipe:
                    case LockStateEnum.UnlockTripleSwipe:
                        return CResources.Image_Devices_Status_unlock_success_small_png;
                    default:
                        return CResources.Image_Devices_Status_lock_error_small_png;
                }
            }
        }

        /// <summary>
        /// Defined as the exact negation of IsLocked, so the two helpers always agree. For example,
        /// UnlockSchedule gives IsLocked false and IsUnLocked true.
        /// </summary>
        public static bool IsUnLocked(LockStateEnum state)
        {
            return !IsLocked(state);
        }

        /// <summary>
        /// The listed states report unlocked here, the same states that ConvertTo shows with the
        /// unlock icon.
        /// </summary>
        public static bool IsLocked(LockStateEnum state)
        {
            // Lock itself is not listed here. It reaches default, which returns true, the same
            // answer as LockFirstManIn.
            switch (state)
            {
                case LockStateEnum.LockFirstManIn:
                    return true;
                case LockStateEnum.UnlockOperator:
                case LockStateEnum.UnlockSchedule:
                case LockStateEnum.UnlockInput:
                case LockStateEnum.OneTimeAccess:
                case LockStateEnum.UnlockOnAccess:
                case LockStateEnum.UnlockDoubleSwipe:
                case LockStateEnum.UnlockTripleSwipe:
                    return false;
                default:
                    return true;
            }
        }
    }
}
