/*
 * Cardholder list options: right-click row items, quick filters, and card model field keys.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public enum RowRightClickItem
    {
        View, Edit, EditInNewTab, LastTransactions, PrintBadge, Duplicate, Delete
    }

    public enum QuickFilterItem
    {
        NoCardPrinted, InvalidCards, ExpiredCards, WaitForKeypad, NoMultiSwipe, NoCardType
    }

    /// <summary>
    /// Each member carries an explicit number from 106 to 119, so reordering the lines changes
    /// nothing. A new member given no value would take the previous member's value plus one.
    /// </summary>
    public enum CardModelMapFields
    {
        // Access Control Tab
        CardAccessGroup = 106,
        Calendar = 107,
        UseExtendedOpeningTime = 108,
        EnableAuditorForKey = 109,
        EnabledRevalidationOKKeyExpiration = 110,

        // Further Info Tab
        Office = 111,
        OverrideLockdown = 112,
        OverridePrivacy = 113,
        UpdatePeriod = 114,
        UpdatePeriodUnit = 115,
        PhoneNumber = 116,
        PINEnabled = 117,
        SetLockdown = 118,
        UseAntipassback = 119,
    }
}
