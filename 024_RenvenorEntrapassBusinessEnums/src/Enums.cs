/*
 * Groups several small, unrelated enumerations: address kind, storage file name, language, gateway
 * type, postal lock choice, holiday range, change state, card number state, export format and
 * crawl speed. Most of them take implicit values starting at 0, so their first member is the
 * default.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum IpAddressType
    {
        DHCP,
        Static
    }

    public enum IsolatedStorageFileName
    {
        EndPointAddressInfos,
    }

    public enum Language
    {
        English,
        French,
        Spanish,
        Custom,
    }

    public enum GatewayType
    {
        /// <summary>
        /// Values are explicit, and Undefined (0) is what an unset field holds.
        /// </summary>
        Undefined = 0,
        Window = 1,
        Multisite = 2,
        KT_NCC = 3
    }

    public enum PostalLockSelection
    {
        UseCardNumber,
        UseCardHolder
    }

    public enum HolidayRange
    {
        HolidayType1,
        HolidayType2,
        HolidayType3,
        HolidayType4,
    }

    public enum OperationState
    {
        Unchanged,
        Added,
        Modified,
        Deleted,
    }

    public enum CardNumberState
    {
        /// <summary>
        /// Only Valid is set explicitly; the rest follow on from 1, so ToBeActivated is 5.
        /// </summary>
        Valid = 0,
        Invalid,
        StolenLost,
        Pending,
        Expired,

        ToBeActivated,
    }

    public enum ExportType
    {
        CSV,
        Excel,
        PDF,
        Text,
        Empty
    }

    public enum CrawlSpeed
    {
        Normal,
        Fast,
    }
}
