using System;
using ActiveDs;
using ApplicationFramework.Entity;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;

namespace Renvenor.Entrapass.Client.ActiveDirectory.Models
{
    /// <summary>
    /// An object representing a date time stored as an int64 in an Active Directory.
    /// </summary>
    /// <remarks>
    /// The Int64 that represents the date time is unfortunately returned from the
    ///  AD as a ComUInt64 interface.  This wrapper will convert it to a usable C# object.
    /// </remarks>
    internal class ADDateTime
    {
        /// <summary>
        /// One day is 864,000,000,000 ticks of 100 ns; the negative sign turns a negative interval
        /// into a positive count of days.
        /// </summary>
        private const long AdLargeIntegerToFriendlyValueMultiplier = -864000000000;
        private IADsLargeInteger _largeInteger;

        /// <summary>
        /// Kept so an instance always wraps a large integer, even if that integer is null.
        /// </summary>
        private ADDateTime(){}

        /// <summary>
        /// Contruct an AdDateTime object from a well known IADsLargeInteger object.
        /// </summary>
        /// <param name="largeInteger"></param>
        public ADDateTime(IADsLargeInteger largeInteger)
        {
            _largeInteger = largeInteger;
        }

        public DateTime? AsDateTime
        {
            get { return IADsLargeIntegerToDateTime(_largeInteger); }
        }

        public long? AsInteger
        {
            get { return ConvertAdsLargeIntegerToInt64(_largeInteger); }
        }

        private DateTime? IADsLargeIntegerToDateTime(IADsLargeInteger int64Val)
        {
            DateTime? largeIntDateTime = null;

            if (int64Val == null)
            {
                return null;
            }

            // Ticks are 100 ns intervals since 1601-01-01 UTC, the Windows file time scale.
            var lastSetTicks = GetLongFromLargeInteger(int64Val);

            // Zero and long.MaxValue both yield null here, as do negative values, so only real
            // points in time are converted.
            if (lastSetTicks > 0 && lastSetTicks < long.MaxValue)
            {
                largeIntDateTime = DateTime.FromFileTime(lastSetTicks);
            }

            return largeIntDateTime;
        }

        private long GetLongFromLargeInteger(IADsLargeInteger int64Val)
        {
            // LowPart is cast to uint so its sign bit is not extended over the high 32 bits; e.g.
            // HighPart 1, LowPart -1 gives 0x1FFFFFFFF.
            return ((long) int64Val.HighPart << 32) | (uint) int64Val.LowPart;
        }

        private long? ConvertAdsLargeIntegerToInt64(IADsLargeInteger adsLargeInteger)
        {
            try
            {
                if (adsLargeInteger == null) return null;

                var rawTicks = GetLongFromLargeInteger(adsLargeInteger);
                // Integer division truncates toward zero, e.g. -36288000000000 / -864000000000 =
                // 42 days.
                return rawTicks/AdLargeIntegerToFriendlyValueMultiplier;
            }
            catch (Exception ex)
            {
                Logging.Instance.LogException(ApplicationFrameworkLogCategory.ErrorHandling, ex,
                    "Error while retrieving Integer from IADsLargeInteger");
                // Any failure is logged and reported as null rather than thrown.
                return null;
            }
        }
    }
}
