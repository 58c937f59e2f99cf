/*
 * Card row holding identity, holder and number, state, and dates. It also has option flags, card
 * count settings, audit strings and forty card information text slots. Each property is stored
 * through ModelBase's GetProperty and SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    /// <summary>
    /// One row of a generic list, read by RowMap (by the names of its fields).
    /// </summary>
    public class CardFieldModel : ModelBase
    {
        /// <summary>
        /// Id is int? here, so a row can carry no id, whereas other models declare Id as plain int.
        /// </summary>
        public int? Id { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// Component is a non-nullable ComponentType, so every row has one.
        /// </summary>
        public ComponentType Component { get => GetProperty<ComponentType>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// UserName and CardNumber are strings, so leading zeros or letters in a card number are
        /// kept as given.
        /// </summary>
        public string UserName { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardNumber { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// State is a raw int? here, while CardAccessLevelModel and CardDoorAccessModel use
        /// StateType for their State.
        /// </summary>
        public int? State { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// EndDate and StartDate are nullable DateTime values, and nothing here checks that
        /// StartDate comes before EndDate.
        /// </summary>
        public System.DateTime? EndDate { get => GetProperty<System.DateTime?>(); set => SetProperty(value); }


        /// <summary>
        /// CardTypeDescription is text only; this row holds no card type id.
        /// </summary>
        public string CardTypeDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public System.DateTime? StartDate { get => GetProperty<System.DateTime?>(); set => SetProperty(value); }

        /// <summary>
        /// UsingEndDate is a separate flag from EndDate, so an EndDate can be present while
        /// UsingEndDate is false or null.
        /// </summary>
        public bool? UsingEndDate { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? DeleteOnExpired { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// PriviledgeOperation keeps this spelling, and CardLdapMappingModel's
        /// IsPriviledgeOperationEnabled uses the same one.
        /// </summary>
        public bool? PriviledgeOperation { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// SupervisorLevel is a string, not a number, so no range applies here.
        /// </summary>
        public string SupervisorLevel { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// These option flags are all bool?, which gives each one three states: true, false or
        /// null.
        /// </summary>
        public bool? DisablePassback { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? ExtendedDelay { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? MultiSwipe { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? WaitForKeypad { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// CardCountState, ManualCardCount and ExpiredCardCount are bool?, while CardCountValue and
        /// CardCountReach are separate int? counts; no rule here links value to reach.
        /// </summary>
        public bool? CardCountState { get => GetProperty<bool?>(); set => SetProperty(value); }

        public int? CardCountValue { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? CardCountReach { get => GetProperty<int?>(); set => SetProperty(value); }

        public bool? ManualCardCount { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? ExpiredCardCount { get => GetProperty<bool?>(); set => SetProperty(value); }

        /// <summary>
        /// CreationDate and ModificationDate are strings, not DateTime, so they carry whatever text
        /// was set.
        /// </summary>
        public string CreationDate { get => GetProperty<string>(); set => SetProperty(value); }

        public string ModificationDate { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// ModificationCount is a string, so it cannot be incremented without parsing it first.
        /// </summary>
        public string ModificationCount { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// PrintIssue is a nullable int, unlike the text-typed modification fields above it.
        /// </summary>
        public int? PrintIssue { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// LDAPUniqueID is kept as a string with exactly this casing.
        /// </summary>
        public string LDAPUniqueID { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// CardInfo1 to CardInfo40 are forty separate string slots, matched one for one by
        /// IsCardInfo1Enabled to IsCardInfo40Enabled in CardLdapMappingModel.
        /// </summary>
        public string CardInfo1 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo2 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo3 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo4 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo5 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo6 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo7 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo8 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo9 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo10 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo11 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo12 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo13 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo14 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo15 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo16 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo17 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo18 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo19 { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// Every slot is a plain string whatever CardInfoType its label gives, so typed values are
        /// stored here as text.
        /// </summary>
        public string CardInfo20 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo21 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo22 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo23 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo24 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo25 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo26 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo27 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo28 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo29 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo30 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo31 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo32 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo33 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo34 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo35 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo36 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo37 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo38 { get => GetProperty<string>(); set => SetProperty(value); }

        public string CardInfo39 { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// CardInfo40 is the last slot, so a forty-first would need a new property here.
        /// </summary>
        public string CardInfo40 { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
