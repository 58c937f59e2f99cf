/*
 * Enabled flags for a card holder editor, one bool per editable field. Five numbered slots exist
 * each for card numbers, states, displayed numbers, end dates, traces and end-date use. Single
 * flags cover the comment, dates and options, and forty flags cover card information. Each getter
 * passes true to GetProperty, where the other models call GetProperty<T>() with no argument, and
 * each setter goes through SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    /// <summary>
    /// Which of a card holder's fields the editor lets the operator change: a field filled from the
    /// directory (LDAP) is not edited by hand. Every field is enabled until set otherwise.
    /// </summary>
    public class CardLdapMappingModel : ModelBase
    {
        /// <summary>
        /// Card number flags come in five slots, IsCardNumber1Enabled to IsCardNumber5Enabled;
        /// there is no indexed access, so each slot is its own property.
        /// </summary>
        public bool IsCardNumber1Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardNumber2Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardNumber3Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardNumber4Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Slot 5 is the last card number slot, and this model has no sixth.
        /// </summary>
        public bool IsCardNumber5Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Card state flags use the same five slots as the card number flags; IsCardState2Enabled
        /// pairs with IsCardNumber2Enabled only by their shared number.
        /// </summary>
        public bool IsCardState1Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardState2Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardState3Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardState4Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardState5Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// IsCommentEnabled has no like-named field in CardFieldModel, which holds no Comment
        /// property.
        /// </summary>
        public bool IsCommentEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// This shares its name with CardFieldModel.DeleteOnExpired, which is bool? while this flag
        /// is plain bool.
        /// </summary>
        public bool IsDeleteOnExpiredEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Displayed card number flags run 1 to 5 apart from the card number flags, so a slot's
        /// number and its display can be enabled separately.
        /// </summary>
        public bool IsDisplayCardNumber1Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsDisplayCardNumber2Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsDisplayCardNumber3Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsDisplayCardNumber4Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsDisplayCardNumber5Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Five numbered end date flags, separate from the single IsEndDateEnabled below; setting
        /// one does not change the others.
        /// </summary>
        public bool IsEndDate1Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsEndDate2Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsEndDate3Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsEndDate4Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// IsEndDate5Enabled ends the numbered end dates, and the unnumbered IsEndDateEnabled
        /// follows right after it.
        /// </summary>
        public bool IsEndDate5Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// IsEndDateEnabled and IsStartDateEnabled share their names with CardFieldModel's EndDate
        /// and StartDate, the row's unnumbered dates.
        /// </summary>
        public bool IsEndDateEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// This matches CardFieldModel.ExtendedDelay by name; that field is bool?, while this one
        /// is a plain bool.
        /// </summary>
        public bool IsExtendedDelayEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// IsNipEnabled has no like-named field in CardFieldModel.
        /// </summary>
        public bool IsNipEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// This keeps the PriviledgeOperation spelling used by CardFieldModel.PriviledgeOperation.
        /// </summary>
        public bool IsPriviledgeOperationEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// IsStartDateEnabled has no numbered set, unlike end dates, which come as one plain flag
        /// and five numbered ones.
        /// </summary>
        public bool IsStartDateEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Trace flags 1 to 5 follow the same five-slot numbering as the card number and state
        /// flags.
        /// </summary>
        public bool IsTrace1Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsTrace2Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsTrace3Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsTrace4Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// IsTrace5Enabled closes the trace slots; like the other numbered groups, it stops at
        /// five.
        /// </summary>
        public bool IsTrace5Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// IsUsingCardCountEnabled is a single flag, while CardFieldModel splits card counting over
        /// five fields from CardCountState to ExpiredCardCount.
        /// </summary>
        public bool IsUsingCardCountEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Using-end-date flags 1 to 5 are separate from IsEndDate1Enabled to IsEndDate5Enabled, so
        /// a date value and whether it is used are enabled separately.
        /// </summary>
        public bool IsUsingEndDate1Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsUsingEndDate2Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsUsingEndDate3Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsUsingEndDate4Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// IsUsingEndDate5Enabled ends the last five-slot group, and IsWaitForKeypadEnabled and the
        /// card information flags follow it.
        /// </summary>
        public bool IsUsingEndDate5Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// This matches CardFieldModel.WaitForKeypad by name; that field is a bool? there and a
        /// plain bool here.
        /// </summary>
        public bool IsWaitForKeypadEnabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Card information flags run 1 to 40, one per CardInfo1 to CardInfo40 string in
        /// CardFieldModel.
        /// </summary>
        public bool IsCardInfo1Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo2Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo3Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo4Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo5Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo6Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo7Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo8Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo9Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Each card information flag has its own getter and setter, so there is no shared mask
        /// among them.
        /// </summary>
        public bool IsCardInfo10Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo11Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo12Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo13Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo14Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo15Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo16Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo17Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo18Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo19Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// Flags 1 to 40 follow one pattern: a getter passing true to GetProperty and a setter
        /// through SetProperty, so a new flag written the same way behaves like the rest.
        /// </summary>
        public bool IsCardInfo20Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo21Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo22Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo23Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo24Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo25Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo26Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo27Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo28Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo29Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// No flag here is nullable, so the editor reads a definite true or false for every card
        /// information slot.
        /// </summary>
        public bool IsCardInfo30Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo31Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo32Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo33Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo34Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo35Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo36Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo37Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo38Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        public bool IsCardInfo39Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }

        /// <summary>
        /// IsCardInfo40Enabled is the last flag, matching CardInfo40, the last slot in
        /// CardFieldModel.
        /// </summary>
        public bool IsCardInfo40Enabled
        {
            get => GetProperty(true);
            set => SetProperty(value);
        }
    }
}
