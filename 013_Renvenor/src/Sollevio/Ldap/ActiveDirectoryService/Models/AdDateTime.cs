namespace Renvenor.Sollevio.Ldap.ActiveDirectoryService.Models
{
    using System;
    using ActiveDs;

    /// <summary>
    /// Wraps an Active Directory IADsLargeInteger value and exposes it as a date or as a number.
    /// </summary>
    internal class AdDateTime
    {
        /// <summary>
        /// Divides a raw interval in 100-nanosecond ticks into whole days; the minus sign turns
        /// negative intervals into positive day counts, e.g. -36288000000000 / -864000000000 = 42.
        /// </summary>
        private const long AdLargeIntegerToFriendlyValueMultiplier = -864000000000;

        private readonly IADsLargeInteger largeInteger;

        public AdDateTime(IADsLargeInteger largeInteger)
        {
            this.largeInteger = largeInteger;
        }

        public DateTime? AsDateTime
        {
            get
            {
                return IaDsLargeIntegerToDateTime(this.largeInteger);
            }
        }

        public long? AsInteger
        {
            get
            {
                return ConvertAdsLargeIntegerToInt64(this.largeInteger);
            }
        }

        /// <summary>
        /// Returns null for a null value, for 0 and for long.MaxValue, so callers see "never" or
        /// "not set" as null rather than as a date.
        /// </summary>
        private DateTime? IaDsLargeIntegerToDateTime(IADsLargeInteger int64Val)
        {
            DateTime? dateTime = null;

            if (int64Val == null)
            {
                return null;
            }

            long fileTime = this.GetLongFromLargeInteger(int64Val);

            // filter out value 0 as "never" and the largest possible signed value
            if (fileTime > 0 && fileTime < long.MaxValue)
            {
                // FromFileTime reads the value as ticks since 1601 UTC and returns local time.
                dateTime = DateTime.FromFileTime(fileTime);
            }

            return dateTime;
        }

        /// <summary>
        /// DirectoryServices library can automatically convert all properties, except for multivalue Integer properties
        /// when saving them to and from the directory (@see link).
        /// We handle these cases manually.
        /// adsLargeInteger is 64 bit COM extension IADsLargeInteger (@see link),
        /// documented <a href="https://msdn.microsoft.com/en-us/library/ms721964.aspx">here</a>.
        /// </summary>
        /// <param name="int64Val">IADsLargeInteger value to be converted to a valid long.</param>
        /// <returns></returns>
        private long GetLongFromLargeInteger(IADsLargeInteger int64Val)
        {
            // LowPart is cast through uint so a low word with its top bit set is not sign-extended
            // into the high word; e.g. HighPart 1, LowPart -1 gives 0x1FFFFFFFF.
            return ((long)int64Val.HighPart << 32) + unchecked((uint)int64Val.LowPart);
        }

        /// <summary>
        /// Converts AD object's IADsLargeInteger
        /// to 64-bit int (signed long).
        /// </summary>
        /// <param name="adsLargeInteger">IADsLargeInteger value to be converted to a valid long.</param>
        /// <returns></returns>
        private long? ConvertAdsLargeIntegerToInt64(IADsLargeInteger adsLargeInteger)
        {
            long? friendlyValueNumerator;

            try
            {
                if (adsLargeInteger == null)
                {
                    friendlyValueNumerator = null;
                    return friendlyValueNumerator;
                }

                // Integer division truncates toward zero, so part days are dropped.
                friendlyValueNumerator = GetLongFromLargeInteger(adsLargeInteger) / AdLargeIntegerToFriendlyValueMultiplier;
            }
            catch (Exception)
            {
                // Any failure while reading the COM value yields null rather than propagating.
                friendlyValueNumerator = null;
            }

            return friendlyValueNumerator;
        }
    }
}
