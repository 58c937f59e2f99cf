/*
 * Holds one card record as a flat property bag. Every getter and setter hands the value to the
 * inherited GetProperty and SetProperty, so this class keeps no value in a field of its own. Most
 * properties are nullable, which lets null mean "never set" as distinct from false, zero or an
 * empty string; only Id and State are not nullable. The properties numbered 1 to 5 form parallel
 * slots for up to five card numbers, and CardInfo1 to CardInfo40 are free text. LdapMapping is the
 * only property whose getter gives the base a factory.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    /// <summary>
    /// Derives from ModelBase, which supplies the GetProperty and SetProperty calls that every
    /// accessor below relies on. None of the accessors pass a name or key at the call site.
    /// </summary>
    public class CardModel : ModelBase
    {
        /// <summary>
        /// First of five card number slots. The index N of CardNumberN lines up with
        /// DisplayCardNumberN, UsingEndDateN, EndDateN, TraceN, CardStateN and CredentialTypeN, so
        /// slot 3 is described by CardNumber3 together with EndDate3, CardState3 and
        /// CredentialType3. Keep all members of a group in step when adding or renaming one.
        /// </summary>
        public string CardNumber1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardNumber2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardNumber3
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardNumber4
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardNumber5
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Per-slot flags, one for each card number. As bool? they have three states, so code that
        /// reads them must treat null separately from false rather than testing them with a plain
        /// if.
        /// </summary>
        public bool? DisplayCardNumber1
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? DisplayCardNumber2
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? DisplayCardNumber3
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? DisplayCardNumber4
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? DisplayCardNumber5
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Pairs with EndDate1 below. The flag and the date are stored independently, so nothing
        /// here stops an end date from being set while the flag is false or null, or the reverse.
        /// </summary>
        public bool? UsingEndDate1
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? UsingEndDate2
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? UsingEndDate3
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? UsingEndDate4
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? UsingEndDate5
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Per-slot end dates are typed DateTime?, unlike the string dates in CreationDate,
        /// LastModificationDate and CardSecondaryAccessLevelModel.EndDate.
        /// </summary>
        public DateTime? EndDate1
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        public DateTime? EndDate2
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        public DateTime? EndDate3
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        public DateTime? EndDate4
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        public DateTime? EndDate5
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Per-slot trace flags. The card-wide Trace property further down is a separate value and
        /// is not derived from these.
        /// </summary>
        public bool? Trace1
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? Trace2
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? Trace3
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? Trace4
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? Trace5
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Per-slot states use the CardNumberStates enum, which is a different type from the
        /// CardStateType of the card-wide CardState. Values cannot be assigned between them without
        /// a conversion.
        /// </summary>
        public CardNumberStates? CardState1
        {
            get => GetProperty<CardNumberStates?>();
            set => SetProperty(value);
        }

        public CardNumberStates? CardState2
        {
            get => GetProperty<CardNumberStates?>();
            set => SetProperty(value);
        }

        public CardNumberStates? CardState3
        {
            get => GetProperty<CardNumberStates?>();
            set => SetProperty(value);
        }

        public CardNumberStates? CardState4
        {
            get => GetProperty<CardNumberStates?>();
            set => SetProperty(value);
        }

        public CardNumberStates? CardState5
        {
            get => GetProperty<CardNumberStates?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The picture and signature are described here only by version strings and defined flags;
        /// this model holds no image data. CardRelatedInfoModel also carries a PictureVersion with
        /// the same string type.
        /// </summary>
        public string PictureVersion
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool? PictureDefined
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? SignatureDefined
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public PrintCardStateType? PrintCardState
        {
            get => GetProperty<PrintCardStateType?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Card count settings. The bools around CardCountValue and CardCountReach are independent
        /// values, and this class enforces no rule that links them to the two counts.
        /// </summary>
        public bool? UsingCardCount
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? UsingCardReach
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? CardCountUpdate
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Typed int? so that null stays distinct from a count of 0.
        /// </summary>
        public int? CardCountValue
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? CardCountReach
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public bool? CardCountReset
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? ExpiredCardCount
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? ManualCardCount
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? MultiSwipe
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Typed string rather than bool? like the Using flags, so it is read and written as text
        /// next to BarcodeValue.
        /// </summary>
        public string UseSpecificBarcodeValue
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
        /// DeleteCardId and SaveAsCardId are nullable card ids held alongside the card's own Id.
        /// Null leaves them unset, and nothing here links them to Id.
        /// </summary>
        public int? DeleteCardId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? SaveAsCardId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string SignatureVersion
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Nullable enum, so null means no choice was made, as distinct from any member of
        /// PropagateToTenantFieldType.
        /// </summary>
        public PropagateToTenantFieldType? PropagateToTenant
        {
            get => GetProperty<PropagateToTenantFieldType?>();
            set => SetProperty(value);
        }

        public int? PrintIssue
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The Active Directory and LDAP values are plain scalars. The LdapMapping object at the
        /// end of the class is a separate property, and the two are not kept in sync by this class.
        /// </summary>
        public int? ActiveDirectoryId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public string LdapUniqueId
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapReference
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapFieldMapping1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LdapFieldMapping2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool? GoPass
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string GoPassLanguage
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Email
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool? SendEmailNotification
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? UpdateEncrytionKey
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Id and State are the only non-nullable properties here, so they cannot use null to
        /// express "not set" the way the others do.
        /// </summary>
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        public string UserName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Card-wide card number, separate from the five CardNumberN slots. ReplaceCardNumber below
        /// is also its own string, and nothing here copies one into another.
        /// </summary>
        public string CardNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ReplaceCardNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// First of forty free-text fields, CardInfo1 to CardInfo40. All are plain strings with no
        /// length or format rule applied here.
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

        public string CardInfo40
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Card-wide validity dates. UsingEndDate and EndDate mirror the per-slot UsingEndDateN and
        /// EndDateN pairs above but are stored separately from them.
        /// </summary>
        public DateTime? StartDate
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        public bool? UsingEndDate
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public DateTime? EndDate
        {
            get => GetProperty<DateTime?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Uses CardStateType, not the CardNumberStates enum of the per-slot CardStateN properties.
        /// CardStateAsString further down is a separate string and is not computed from this.
        /// </summary>
        public CardStateType? CardState
        {
            get => GetProperty<CardStateType?>();
            set => SetProperty(value);
        }

        public bool? Trace
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string SupervisorLevel
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool? WaitForKeypad
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Kept as a string, so leading zeros are preserved exactly as set; "0042" would become 42
        /// if it were stored as an int.
        /// </summary>
        public string Nip
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Comment
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? CardAccessGroup
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The collections are arrays that the base stores and returns as a whole. Changing an
        /// element in place does not call SetProperty, so assign a new array to go through the
        /// setter. Null and empty are different states, so check for null before looping.
        /// </summary>
        public CardAccessLevelModel[] CardAccessLevels
        {
            get => GetProperty<CardAccessLevelModel[]>();
            set => SetProperty(value);
        }

        public CardUserIntrusionModel[] CardUserIntrusions
        {
            get => GetProperty<CardUserIntrusionModel[]>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Typed CardDoorAccessModel[] rather than a schedule type.
        /// </summary>
        public CardDoorAccessModel[] CardSchedules
        {
            get => GetProperty<CardDoorAccessModel[]>();
            set => SetProperty(value);
        }

        public string CardType
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string CardFilter
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The badge values here repeat names and types found on CardRelatedInfoModel, so they can
        /// be copied across one to one.
        /// </summary>
        public bool? BadgeCanBeRequested
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? BadgeNeedToBeActivate
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? BadgeRequest
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? BadgeActivate
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public string BadgeCredentialState
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int? Badging
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public bool? ExtendedDelay
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? PriviledgeOperation
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Timestamps and ModificationCount are held as strings, so parse them before comparing or
        /// ordering. As text, "10" sorts before "9".
        /// </summary>
        public string CreationDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string LastModificationDate
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ModificationCount
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public bool? DisablePassback
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Kept independently of CardState; setting one does not update the other.
        /// </summary>
        public string CardStateAsString
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The type is written with its full namespace, a DTO from Infrastructure.NewQueries.Cards,
        /// because this file has no using directive for that namespace.
        /// </summary>
        public Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Cards.CardSaltoDBUserDto SaltoDBUser
        {
            get => GetProperty<Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Cards.CardSaltoDBUserDto>();
            set => SetProperty(value);
        }

        public bool? DeleteOnExpired
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The five credential types follow the same slot numbering as CardNumberN.
        /// CardRelatedInfoModel declares the same five properties with the same CredentialTypes?
        /// type.
        /// </summary>
        public CredentialTypes? CredentialType1
        {
            get => GetProperty<CredentialTypes?>();
            set => SetProperty(value);
        }

        public CredentialTypes? CredentialType2
        {
            get => GetProperty<CredentialTypes?>();
            set => SetProperty(value);
        }

        public CredentialTypes? CredentialType3
        {
            get => GetProperty<CredentialTypes?>();
            set => SetProperty(value);
        }

        public CredentialTypes? CredentialType4
        {
            get => GetProperty<CredentialTypes?>();
            set => SetProperty(value);
        }

        public CredentialTypes? CredentialType5
        {
            get => GetProperty<CredentialTypes?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Unlike every other accessor here, the getter passes a factory that builds a new
        /// CardLdapMappingModel, which gives the base a way to produce a default instead of null.
        /// Whether that instance is kept is decided in ModelBase.
        /// </summary>
        public CardLdapMappingModel LdapMapping
        {
            get => GetProperty(() => new CardLdapMappingModel());
            set => SetProperty(value);
        }
    }
}
