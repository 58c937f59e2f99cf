/*
 * Holds one card record as text: every property is a string, and every value is kept in ModelBase
 * storage through GetProperty and SetProperty instead of a backing field. The members fall into
 * five numbered card slots of six values each, a few unnumbered dates and a state, record-wide
 * card settings, forty CardInfo texts and a user name. Even dates, counts and yes/no settings are
 * strings, so this class applies no format or range check. Any conversion happens wherever the
 * values are read or written.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    /// <summary>
    /// Derives from ModelBase, which supplies the storage; the class declares no fields,
    /// constructor or methods, only string accessors that each pass straight through.
    /// </summary>
    public class CardFieldMappingModel : ModelBase
    {
        /// <summary>
        /// First of four ungrouped values ahead of the slots; as plain text, an address is not
        /// checked for form here.
        /// </summary>
        public string Email
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// A string here, while OperatorModel holds MandatoryCardType and DefaultCardType as int?,
        /// so this text has to be converted before it can be compared with them.
        /// </summary>
        public string CardType
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string PriviledgeOperation
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// A delay kept as text; this class fixes no unit and parses nothing.
        /// </summary>
        public string ExtendedDelay
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Slot 1's state is declared here, away from the other slot 1 values, CardNumber1 to
        /// Trace1, which come last in the class; look in both places when changing slot 1.
        /// </summary>
        public string CardState1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Slot 2 begins; slots 2 to 5 each run CardNumber, DisplayCardNumber, UsingEndDate,
        /// EndDate, Trace and CardState in that order, so slot N's six values differ only by the
        /// trailing digit.
        /// </summary>
        public string CardNumber2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Stored apart from CardNumber2, so setting one never updates the other; keeping the two
        /// in step is up to the code that assigns them.
        /// </summary>
        public string DisplayCardNumber2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Declared next to EndDate2 but stored separately; nothing in this class ties one value to
        /// the other.
        /// </summary>
        public string UsingEndDate2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string EndDate2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Trace2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardState2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardNumber3
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DisplayCardNumber3
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UsingEndDate3
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string EndDate3
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Trace3
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardState3
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Slot 4 repeats the slot 2 layout. The slots are separate properties rather than an
        /// indexed list, so another slot would mean six more properties.
        /// </summary>
        public string CardNumber4
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DisplayCardNumber4
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UsingEndDate4
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string EndDate4
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Trace4
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardState4
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Last numbered slot; OperatorModel likewise stops at CardNumber5 and
        /// MandatoryCardNumber5.
        /// </summary>
        public string CardNumber5
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DisplayCardNumber5
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UsingEndDate5
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string EndDate5
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Trace5
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardState5
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// From here to Comment, each setting is a single value for the whole record and is not
        /// repeated per slot.
        /// </summary>
        public string CardAccessGroup
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardFilter
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SupervisorLevel
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Its name reads as a yes/no setting, yet like WaitForKeypad, DisablePassback and
        /// MultiSwipe it is held as a string, and no bool conversion happens here.
        /// </summary>
        public string DeleteOnExpired
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string WaitForKeypad
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Plain string storage; this class neither formats nor checks the value.
        /// </summary>
        public string Nip
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Unnumbered state, distinct from CardState1 to CardState5; each is its own stored value,
        /// and none is derived from another.
        /// </summary>
        public string CardState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DisablePassback
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string MultiSwipe
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Text only; no image type is involved in this class.
        /// </summary>
        public string Picture
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string BadgeLayout
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// BarCode and BarcodeValue below differ by one letter's case, yet they are separate
        /// properties with separate stored values, so take care to pick the intended one.
        /// </summary>
        public string BarCode
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string BarcodeValue
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Declared next to CardCountValue; both are strings, and nothing in this class links them.
        /// </summary>
        public string EnableUsageRestriction
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardCountValue
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ManualOperationMode
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Comment
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Forty numbered CardInfo values run from here to CardInfo40. That count matches the
        /// LabelCardInfo, CardInfoType, MandatoryCardInfo and HideCardInfo sets on OperatorModel.
        /// </summary>
        public string CardInfo1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo3
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo4
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo5
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo6
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo7
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo8
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo9
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo10
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo11
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo12
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo13
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo14
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo15
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo16
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo17
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo18
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo19
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Each CardInfo value is its own accessor with no indexer behind it, so code that handles
        /// all forty has to name each one.
        /// </summary>
        public string CardInfo20
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo21
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo22
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo23
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo24
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo25
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo26
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo27
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo28
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo29
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo30
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo31
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo32
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo33
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo34
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo35
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo36
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo37
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo38
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardInfo39
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Highest CardInfo index in this class; there is no CardInfo41.
        /// </summary>
        public string CardInfo40
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// One user name per record, not per slot, held as a string like OperatorModel's UserName.
        /// </summary>
        public string UserName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Start and end values for the record as a whole. StartDate has no per-slot counterpart,
        /// while UsingEndDate and EndDate also exist in every numbered slot.
        /// </summary>
        public string StartDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Separate from UsingEndDate1, declared a few properties below; both exist, and neither is
        /// derived from the other.
        /// </summary>
        public string UsingEndDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string EndDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The rest of slot 1, declared at the end of the class; its CardState1 sits near the top.
        /// </summary>
        public string CardNumber1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string DisplayCardNumber1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string UsingEndDate1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string EndDate1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Last member; once CardState1 is counted, slot 1 has the same six values as the other
        /// slots.
        /// </summary>
        public string Trace1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
