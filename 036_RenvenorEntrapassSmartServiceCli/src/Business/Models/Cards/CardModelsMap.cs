/*
 * Translates card records in both directions between the DTO types used by the query and
 * serializer layer and the business model types. ToModel turns a CardDto into a CardModel and
 * sends its nested access levels, their secondary access levels, user intrusions and schedules
 * through the matching element overloads. ToDto walks the same tree in reverse. Scalar properties
 * are copied one to one, while each nullable BooleanXmlSerializable on the DTO side is exchanged
 * for a nullable bool on the model side through that type's conversions. The class is static and
 * holds no fields, so calls can come in any order; the only ordering is that inner elements are
 * mapped while their parent is being built.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Serializers;
using BooleanXmlSerializable = Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.BooleanXmlSerializable;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    /// <summary>
    /// Each DTO type is paired with its model type by overloads named ToModel and ToDto, so the
    /// compiler picks the mapper from the argument's static type. A new nested collection type is
    /// mapped only once it has both a sequence overload and an element overload on each side.
    /// </summary>
    public static class CardModelsMap
    {
        /// <summary>
        /// Builds a CardModel from every CardDto property listed below. It reads dto immediately,
        /// so a null argument throws NullReferenceException instead of yielding null, unlike the
        /// sequence overloads further down. Nested collections are materialized here with ToArray,
        /// so the whole tree of access levels and secondary levels is converted during this call,
        /// not later when the caller enumerates.
        /// </summary>
        public static CardModel ToModel(CardDto dto)
        {
            // Any property not named in this initializer keeps its CardModel default, so a field
            // added to both types but not here is silently lost on read. Each nullable boolean
            // line follows one pattern: if the DTO value is present, its Value is converted to
            // bool through BooleanXmlSerializable's conversion. The explicit (bool?) cast gives
            // the conditional a type that null can join. For example, a missing Trace stays null,
            // never false. A null collection stays null and an empty one becomes an empty array,
            // so the two cases remain distinguishable.
            return new CardModel
            {
                Id = dto.Id,
                State = dto.State,
                UserName = dto.UserName,
                CardNumber = dto.CardNumber,
                ReplaceCardNumber = dto.ReplaceCardNumber,
                CardInfo1 = dto.CardInfo1,
                CardInfo2 = dto.CardInfo2,
                CardInfo3 = dto.CardInfo3,
                CardInfo4 = dto.CardInfo4,
                CardInfo5 = dto.CardInfo5,
                CardInfo6 = dto.CardInfo6,
                CardInfo7 = dto.CardInfo7,
                CardInfo8 = dto.CardInfo8,
                CardInfo9 = dto.CardInfo9,
                CardInfo10 = dto.CardInfo10,
                CardInfo11 = dto.CardInfo11,
                CardInfo12 = dto.CardInfo12,
                CardInfo13 = dto.CardInfo13,
                CardInfo14 = dto.CardInfo14,
                CardInfo15 = dto.CardInfo15,
                CardInfo16 = dto.CardInfo16,
                CardInfo17 = dto.CardInfo17,
                CardInfo18 = dto.CardInfo18,
                CardInfo19 = dto.CardInfo19,
                CardInfo20 = dto.CardInfo20,
                CardInfo21 = dto.CardInfo21,
                CardInfo22 = dto.CardInfo22,
                CardInfo23 = dto.CardInfo23,
                CardInfo24 = dto.CardInfo24,
                CardInfo25 = dto.CardInfo25,
                CardInfo26 = dto.CardInfo26,
                CardInfo27 = dto.CardInfo27,
                CardInfo28 = dto.CardInfo28,
                CardInfo29 = dto.CardInfo29,
                CardInfo30 = dto.CardInfo30,
                CardInfo31 = dto.CardInfo31,
                CardInfo32 = dto.CardInfo32,
                CardInfo33 = dto.CardInfo33,
                CardInfo34 = dto.CardInfo34,
                CardInfo35 = dto.CardInfo35,
                CardInfo36 = dto.CardInfo36,
                CardInfo37 = dto.CardInfo37,
                CardInfo38 = dto.CardInfo38,
                CardInfo39 = dto.CardInfo39,
                CardInfo40 = dto.CardInfo40,
                StartDate = dto.StartDate,
                UsingEndDate = dto.UsingEndDate.HasValue ? (bool?)dto.UsingEndDate.Value : null,
                EndDate = dto.EndDate,
                CardState = dto.CardState,
                Trace = dto.Trace.HasValue ? (bool?)dto.Trace.Value : null,
                SupervisorLevel = dto.SupervisorLevel,
                WaitForKeypad = dto.WaitForKeypad.HasValue ? (bool?)dto.WaitForKeypad.Value : null,
                Nip = dto.Nip,
                Comment = dto.Comment,
                CardAccessGroup = dto.CardAccessGroup,
                CardAccessLevels = ToModel(dto.CardAccessLevels)?.ToArray(),
                CardUserIntrusions = ToModel(dto.CardUserIntrusions)?.ToArray(),
                CardSchedules = ToModel(dto.CardSchedules)?.ToArray(),
                CardType = dto.CardType,
                CardFilter = dto.CardFilter,
                BadgeCanBeRequested = dto.BadgeCanBeRequested.HasValue ? (bool?)dto.BadgeCanBeRequested.Value : null,
                BadgeNeedToBeActivate = dto.BadgeNeedToBeActivate.HasValue ? (bool?)dto.BadgeNeedToBeActivate.Value : null,
                BadgeRequest = dto.BadgeRequest.HasValue ? (bool?)dto.BadgeRequest.Value : null,
                BadgeActivate = dto.BadgeActivate.HasValue ? (bool?)dto.BadgeActivate.Value : null,
                BadgeCredentialState = dto.BadgeCredentialState,
                Badging = dto.Badging,
                ExtendedDelay = dto.ExtendedDelay.HasValue ? (bool?)dto.ExtendedDelay.Value : null,
                PriviledgeOperation = dto.PriviledgeOperation.HasValue ? (bool?)dto.PriviledgeOperation.Value : null,
                CreationDate = dto.CreationDate,
                LastModificationDate = dto.LastModificationDate,
                ModificationCount = dto.ModificationCount,
                DisablePassback = dto.DisablePassback.HasValue ? (bool?)dto.DisablePassback.Value : null,
                DeleteOnExpired = dto.DeleteOnExpired.HasValue ? (bool?)dto.DeleteOnExpired.Value : null,
                CardNumber1 = dto.CardNumber1,
                CardNumber2 = dto.CardNumber2,
                CardNumber3 = dto.CardNumber3,
                CardNumber4 = dto.CardNumber4,
                CardNumber5 = dto.CardNumber5,
                DisplayCardNumber1 = dto.DisplayCardNumber1.HasValue ? (bool?)dto.DisplayCardNumber1.Value : null,
                DisplayCardNumber2 = dto.DisplayCardNumber2.HasValue ? (bool?)dto.DisplayCardNumber2.Value : null,
                DisplayCardNumber3 = dto.DisplayCardNumber3.HasValue ? (bool?)dto.DisplayCardNumber3.Value : null,
                DisplayCardNumber4 = dto.DisplayCardNumber4.HasValue ? (bool?)dto.DisplayCardNumber4.Value : null,
                DisplayCardNumber5 = dto.DisplayCardNumber5.HasValue ? (bool?)dto.DisplayCardNumber5.Value : null,
                UsingEndDate1 = dto.UsingEndDate1.HasValue ? (bool?)dto.UsingEndDate1.Value : null,
                UsingEndDate2 = dto.UsingEndDate2.HasValue ? (bool?)dto.UsingEndDate2.Value : null,
                UsingEndDate3 = dto.UsingEndDate3.HasValue ? (bool?)dto.UsingEndDate3.Value : null,
                UsingEndDate4 = dto.UsingEndDate4.HasValue ? (bool?)dto.UsingEndDate4.Value : null,
                UsingEndDate5 = dto.UsingEndDate5.HasValue ? (bool?)dto.UsingEndDate5.Value : null,
                EndDate1 = dto.EndDate1,
                EndDate2 = dto.EndDate2,
                EndDate3 = dto.EndDate3,
                EndDate4 = dto.EndDate4,
                EndDate5 = dto.EndDate5,
                Trace1 = dto.Trace1.HasValue ? (bool?)dto.Trace1.Value : null,
                Trace2 = dto.Trace2.HasValue ? (bool?)dto.Trace2.Value : null,
                Trace3 = dto.Trace3.HasValue ? (bool?)dto.Trace3.Value : null,
                Trace4 = dto.Trace4.HasValue ? (bool?)dto.Trace4.Value : null,
                Trace5 = dto.Trace5.HasValue ? (bool?)dto.Trace5.Value : null,
                CardState1 = dto.CardState1,
                CardState2 = dto.CardState2,
                CardState3 = dto.CardState3,
                CardState4 = dto.CardState4,
                CardState5 = dto.CardState5,
                PictureVersion = dto.PictureVersion,
                PictureDefined = dto.PictureDefined.HasValue ? (bool?)dto.PictureDefined.Value : null,
                SignatureDefined = dto.SignatureDefined.HasValue ? (bool?)dto.SignatureDefined.Value : null,
                PrintCardState = dto.PrintCardState,
                UsingCardCount = dto.UsingCardCount.HasValue ? (bool?)dto.UsingCardCount.Value : null,
                UsingCardReach = dto.UsingCardReach.HasValue ? (bool?)dto.UsingCardReach.Value : null,
                CardCountUpdate = dto.CardCountUpdate.HasValue ? (bool?)dto.CardCountUpdate.Value : null,
                CardCountValue = dto.CardCountValue,
                CardCountReach = dto.CardCountReach,
                CardCountReset = dto.CardCountReset.HasValue ? (bool?)dto.CardCountReset.Value : null,
                ExpiredCardCount = dto.ExpiredCardCount.HasValue ? (bool?)dto.ExpiredCardCount.Value : null,
                ManualCardCount = dto.ManualCardCount.HasValue ? (bool?)dto.ManualCardCount.Value : null,
                MultiSwipe = dto.MultiSwipe.HasValue ? (bool?)dto.MultiSwipe.Value : null,
                UseSpecificBarcodeValue = dto.UseSpecificBarcodeValue,
                BarcodeValue = dto.BarcodeValue,
                DeleteCardId = dto.DeleteCardId,
                SaveAsCardId = dto.SaveAsCardId,
                SignatureVersion = dto.SignatureVersion,
                PropagateToTenant = dto.PropagateToTenant,
                PrintIssue = dto.PrintIssue,
                ActiveDirectoryId = dto.ActiveDirectoryId,
                LdapUniqueId = dto.LdapUniqueId,
                LdapReference = dto.LdapReference,
                LdapFieldMapping1 = dto.LdapFieldMapping1,
                LdapFieldMapping2 = dto.LdapFieldMapping2,
                GoPass = dto.GoPass.HasValue ? (bool?)dto.GoPass.Value : null,
                GoPassLanguage = dto.GoPassLanguage,
                Email = dto.Email,
                SendEmailNotification = dto.SendEmailNotification.HasValue ? (bool?)dto.SendEmailNotification.Value : null,
                UpdateEncrytionKey = dto.UpdateEncrytionKey.HasValue ? (bool?)dto.UpdateEncrytionKey.Value : null
            };
        }

        /// <summary>
        /// Maps a sequence of access-level DTOs lazily. The Select query runs only when it is
        /// enumerated, and each access level then converts its own secondary levels.
        /// </summary>
        public static IEnumerable<CardAccessLevelModel> ToModel(IEnumerable<CardAccessLevelDto> dto)
        {
            // A null sequence returns null rather than an empty one, which the callers'
            // ?.ToArray() relies on to leave the model property null.
            if (dto == null) return null;
            // Because this is deferred, a null element inside the sequence reaches the element
            // overload and throws only at enumeration time, not here. Example: two DTOs in give
            // two models out, in the same order.
            return dto.Select(x => ToModel(x));
        }

        /// <summary>
        /// Copies the four scalar fields of one access level and converts its secondary access
        /// levels eagerly through ToArray. A level with three secondary entries therefore yields a
        /// model holding an array of three, or a null array if the DTO list was null.
        /// </summary>
        public static CardAccessLevelModel ToModel(CardAccessLevelDto dto)
        {
            return new CardAccessLevelModel
            {
                Id = dto.Id,
                State = dto.State,
                GatewaySiteId = dto.GatewaySiteId,
                AccessLevelId = dto.AccessLevelId,
                CardSecondaryAccessLevels = ToModel(dto.CardSecondaryAccessLevels)?.ToArray()
            };
        }

        /// <summary>
        /// Uses the same null-returning, deferred pattern as the access-level sequence overload,
        /// applied one level deeper in the tree.
        /// </summary>
        public static IEnumerable<CardSecondaryAccessLevelModel> ToModel(IEnumerable<CardSecondaryAccessLevelDto> dto)
        {
            if (dto == null) return null;
            // Each element goes through the CardSecondaryAccessLevelDto overload, chosen by the
            // lambda argument's type.
            return dto.Select(x => ToModel(x));
        }

        /// <summary>
        /// This is the leaf of the access-level tree and has no nested collections. UseEndDate is
        /// assigned directly rather than through the nullable boolean conversion used at card
        /// level, so its DTO and model types must already be assignable to each other.
        /// </summary>
        public static CardSecondaryAccessLevelModel ToModel(CardSecondaryAccessLevelDto dto)
        {
            return new CardSecondaryAccessLevelModel
            {
                Id = dto.Id,
                State = dto.State,
                GatewaySiteId = dto.GatewaySiteId,
                AccessLevelId = dto.AccessLevelId,
                UseEndDate = dto.UseEndDate,
                EndDate = dto.EndDate
            };
        }

        /// <summary>
        /// Converts user-intrusion DTOs through the element overload below. Null in gives null out,
        /// so CardUserIntrusions on the model stays null when the DTO had none.
        /// </summary>
        public static IEnumerable<CardUserIntrusionModel> ToModel(IEnumerable<CardUserIntrusionDto> dto)
        {
            if (dto == null) return null;
            // The result is a deferred query; ToModel(CardDto) forces it with ToArray.
            return dto.Select(x => ToModel(x));
        }

        /// <summary>
        /// Copies the four fields of one intrusion entry. A null entry throws because dto is read
        /// directly.
        /// </summary>
        public static CardUserIntrusionModel ToModel(CardUserIntrusionDto dto)
        {
            return new CardUserIntrusionModel
            {
                Id = dto.Id,
                State = dto.State,
                PanelId = dto.PanelId,
                ComponentId = dto.ComponentId
            };
        }

        /// <summary>
        /// Sequence overload for door-access DTOs. Overload resolution selects it wherever a
        /// sequence of CardDoorAccessDto is passed, and it has the same null and deferred behaviour
        /// as the other sequence mappers.
        /// </summary>
        public static IEnumerable<CardDoorAccessModel> ToModel(IEnumerable<CardDoorAccessDto> dto)
        {
            if (dto == null) return null;
            return dto.Select(x => ToModel(x));
        }

        /// <summary>
        /// Maps one door-access entry, including its last-access details, which are copied as they
        /// are. Prevent is the one nullable boolean here and goes through the same present-or-null
        /// conversion as the card flags.
        /// </summary>
        public static CardDoorAccessModel ToModel(CardDoorAccessDto dto)
        {
            return new CardDoorAccessModel
            {
                Id = dto.Id,
                State = dto.State,
                DoorId = dto.DoorId,
                ScheduleId = dto.ScheduleId,
                Prevent = dto.Prevent.HasValue ? (bool?)dto.Prevent.Value : null,
                SiteId = dto.SiteId,
                LastAccessDateTime = dto.LastAccessDateTime,
                LastAccessEvent = dto.LastAccessEvent,
                LastAccessEventDescription = dto.LastAccessEventDescription,
                LastAccessDoorId = dto.LastAccessDoorId,
                LastAccessDoorDescription = dto.LastAccessDoorDescription
            };
        }


        /// <summary>
        /// Reverse of the CardModel mapping: builds a CardDto property by property, turning each
        /// bool? back into a nullable BooleanXmlSerializable through that type's conversion from
        /// bool. Like ToModel, it throws on a null model. Nested collections are materialized with
        /// ToList, matching the list-typed DTO properties.
        /// </summary>
        public static CardDto ToDto(CardModel model)
        {
            // Keep this property list in step with the one in ToModel; a property missing here
            // stays at its CardDto default. Example: a model with Trace = true yields a DTO Trace
            // converted from true, and Trace = null yields a null DTO Trace. An empty
            // CardAccessLevels array becomes an empty list, while null stays null.
            return new CardDto
            {
                Id = model.Id,
                State = model.State,
                UserName = model.UserName,
                CardNumber = model.CardNumber,
                ReplaceCardNumber = model.ReplaceCardNumber,
                CardInfo1 = model.CardInfo1,
                CardInfo2 = model.CardInfo2,
                CardInfo3 = model.CardInfo3,
                CardInfo4 = model.CardInfo4,
                CardInfo5 = model.CardInfo5,
                CardInfo6 = model.CardInfo6,
                CardInfo7 = model.CardInfo7,
                CardInfo8 = model.CardInfo8,
                CardInfo9 = model.CardInfo9,
                CardInfo10 = model.CardInfo10,
                CardInfo11 = model.CardInfo11,
                CardInfo12 = model.CardInfo12,
                CardInfo13 = model.CardInfo13,
                CardInfo14 = model.CardInfo14,
                CardInfo15 = model.CardInfo15,
                CardInfo16 = model.CardInfo16,
                CardInfo17 = model.CardInfo17,
                CardInfo18 = model.CardInfo18,
                CardInfo19 = model.CardInfo19,
                CardInfo20 = model.CardInfo20,
                CardInfo21 = model.CardInfo21,
                CardInfo22 = model.CardInfo22,
                CardInfo23 = model.CardInfo23,
                CardInfo24 = model.CardInfo24,
                CardInfo25 = model.CardInfo25,
                CardInfo26 = model.CardInfo26,
                CardInfo27 = model.CardInfo27,
                CardInfo28 = model.CardInfo28,
                CardInfo29 = model.CardInfo29,
                CardInfo30 = model.CardInfo30,
                CardInfo31 = model.CardInfo31,
                CardInfo32 = model.CardInfo32,
                CardInfo33 = model.CardInfo33,
                CardInfo34 = model.CardInfo34,
                CardInfo35 = model.CardInfo35,
                CardInfo36 = model.CardInfo36,
                CardInfo37 = model.CardInfo37,
                CardInfo38 = model.CardInfo38,
                CardInfo39 = model.CardInfo39,
                CardInfo40 = model.CardInfo40,
                StartDate = model.StartDate,
                UsingEndDate = model.UsingEndDate.HasValue ? (BooleanXmlSerializable?)model.UsingEndDate.Value : null,
                EndDate = model.EndDate,
                CardState = model.CardState,
                Trace = model.Trace.HasValue ? (BooleanXmlSerializable?)model.Trace.Value : null,
                SupervisorLevel = model.SupervisorLevel,
                WaitForKeypad = model.WaitForKeypad.HasValue ? (BooleanXmlSerializable?)model.WaitForKeypad.Value : null,
                Nip = model.Nip,
                Comment = model.Comment,
                CardAccessGroup = model.CardAccessGroup,
                CardAccessLevels = ToDto(model.CardAccessLevels)?.ToList(),
                CardUserIntrusions = ToDto(model.CardUserIntrusions)?.ToList(),
                CardSchedules = ToDto(model.CardSchedules)?.ToList(),
                CardType = model.CardType,
                CardFilter = model.CardFilter,
                BadgeCanBeRequested = model.BadgeCanBeRequested.HasValue ? (BooleanXmlSerializable?)model.BadgeCanBeRequested.Value : null,
                BadgeNeedToBeActivate = model.BadgeNeedToBeActivate.HasValue ? (BooleanXmlSerializable?)model.BadgeNeedToBeActivate.Value : null,
                BadgeRequest = model.BadgeRequest.HasValue ? (BooleanXmlSerializable?)model.BadgeRequest.Value : null,
                BadgeActivate = model.BadgeActivate.HasValue ? (BooleanXmlSerializable?)model.BadgeActivate.Value : null,
                BadgeCredentialState = model.BadgeCredentialState,
                Badging = model.Badging,
                ExtendedDelay = model.ExtendedDelay.HasValue ? (BooleanXmlSerializable?)model.ExtendedDelay.Value : null,
                PriviledgeOperation = model.PriviledgeOperation.HasValue ? (BooleanXmlSerializable?)model.PriviledgeOperation.Value : null,
                CreationDate = model.CreationDate,
                LastModificationDate = model.LastModificationDate,
                ModificationCount = model.ModificationCount,
                DisablePassback = model.DisablePassback.HasValue ? (BooleanXmlSerializable?)model.DisablePassback.Value : null,
                DeleteOnExpired = model.DeleteOnExpired.HasValue ? (BooleanXmlSerializable?)model.DeleteOnExpired.Value : null,
                CardNumber1 = model.CardNumber1,
                CardNumber2 = model.CardNumber2,
                CardNumber3 = model.CardNumber3,
                CardNumber4 = model.CardNumber4,
                CardNumber5 = model.CardNumber5,
                DisplayCardNumber1 = model.DisplayCardNumber1.HasValue ? (BooleanXmlSerializable?)model.DisplayCardNumber1.Value : null,
                DisplayCardNumber2 = model.DisplayCardNumber2.HasValue ? (BooleanXmlSerializable?)model.DisplayCardNumber2.Value : null,
                DisplayCardNumber3 = model.DisplayCardNumber3.HasValue ? (BooleanXmlSerializable?)model.DisplayCardNumber3.Value : null,
                DisplayCardNumber4 = model.DisplayCardNumber4.HasValue ? (BooleanXmlSerializable?)model.DisplayCardNumber4.Value : null,
                DisplayCardNumber5 = model.DisplayCardNumber5.HasValue ? (BooleanXmlSerializable?)model.DisplayCardNumber5.Value : null,
                UsingEndDate1 = model.UsingEndDate1.HasValue ? (BooleanXmlSerializable?)model.UsingEndDate1.Value : null,
                UsingEndDate2 = model.UsingEndDate2.HasValue ? (BooleanXmlSerializable?)model.UsingEndDate2.Value : null,
                UsingEndDate3 = model.UsingEndDate3.HasValue ? (BooleanXmlSerializable?)model.UsingEndDate3.Value : null,
                UsingEndDate4 = model.UsingEndDate4.HasValue ? (BooleanXmlSerializable?)model.UsingEndDate4.Value : null,
                UsingEndDate5 = model.UsingEndDate5.HasValue ? (BooleanXmlSerializable?)model.UsingEndDate5.Value : null,
                EndDate1 = model.EndDate1,
                EndDate2 = model.EndDate2,
                EndDate3 = model.EndDate3,
                EndDate4 = model.EndDate4,
                EndDate5 = model.EndDate5,
                Trace1 = model.Trace1.HasValue ? (BooleanXmlSerializable?)model.Trace1.Value : null,
                Trace2 = model.Trace2.HasValue ? (BooleanXmlSerializable?)model.Trace2.Value : null,
                Trace3 = model.Trace3.HasValue ? (BooleanXmlSerializable?)model.Trace3.Value : null,
                Trace4 = model.Trace4.HasValue ? (BooleanXmlSerializable?)model.Trace4.Value : null,
                Trace5 = model.Trace5.HasValue ? (BooleanXmlSerializable?)model.Trace5.Value : null,
                CardState1 = model.CardState1,
                CardState2 = model.CardState2,
                CardState3 = model.CardState3,
                CardState4 = model.CardState4,
                CardState5 = model.CardState5,
                PictureVersion = model.PictureVersion,
                PictureDefined = model.PictureDefined.HasValue ? (BooleanXmlSerializable?)model.PictureDefined.Value : null,
                SignatureDefined = model.SignatureDefined.HasValue ? (BooleanXmlSerializable?)model.SignatureDefined.Value : null,
                PrintCardState = model.PrintCardState,
                UsingCardCount = model.UsingCardCount.HasValue ? (BooleanXmlSerializable?)model.UsingCardCount.Value : null,
                UsingCardReach = model.UsingCardReach.HasValue ? (BooleanXmlSerializable?)model.UsingCardReach.Value : null,
                CardCountUpdate = model.CardCountUpdate.HasValue ? (BooleanXmlSerializable?)model.CardCountUpdate.Value : null,
                CardCountValue = model.CardCountValue,
                CardCountReach = model.CardCountReach,
                CardCountReset = model.CardCountReset.HasValue ? (BooleanXmlSerializable?)model.CardCountReset.Value : null,
                ExpiredCardCount = model.ExpiredCardCount.HasValue ? (BooleanXmlSerializable?)model.ExpiredCardCount.Value : null,
                ManualCardCount = model.ManualCardCount.HasValue ? (BooleanXmlSerializable?)model.ManualCardCount.Value : null,
                MultiSwipe = model.MultiSwipe.HasValue ? (BooleanXmlSerializable?)model.MultiSwipe.Value : null,
                UseSpecificBarcodeValue = model.UseSpecificBarcodeValue,
                BarcodeValue = model.BarcodeValue,
                DeleteCardId = model.DeleteCardId,
                SaveAsCardId = model.SaveAsCardId,
                SignatureVersion = model.SignatureVersion,
                PropagateToTenant = model.PropagateToTenant,
                PrintIssue = model.PrintIssue,
                ActiveDirectoryId = model.ActiveDirectoryId,
                LdapUniqueId = model.LdapUniqueId,
                LdapReference = model.LdapReference,
                LdapFieldMapping1 = model.LdapFieldMapping1,
                LdapFieldMapping2 = model.LdapFieldMapping2,
                GoPass = model.GoPass.HasValue ? (BooleanXmlSerializable?)model.GoPass.Value : null,
                GoPassLanguage = model.GoPassLanguage,
                Email = model.Email,
                SendEmailNotification = model.SendEmailNotification.HasValue ? (BooleanXmlSerializable?)model.SendEmailNotification.Value : null,
                UpdateEncrytionKey = model.UpdateEncrytionKey.HasValue ? (BooleanXmlSerializable?)model.UpdateEncrytionKey.Value : null
            };
        }

        /// <summary>
        /// Lazily maps access-level models to DTOs. Null in gives null, which ?.ToList() in
        /// ToDto(CardModel) turns into a null DTO property.
        /// </summary>
        public static IEnumerable<CardAccessLevelDto> ToDto(IEnumerable<CardAccessLevelModel> model)
        {
            if (model == null) return null;
            // A null model element throws only when the query is enumerated, for example inside
            // the caller's ToList.
            return model.Select(x => ToDto(x));
        }

        /// <summary>
        /// Builds one access-level DTO and converts its secondary levels to a list at once, so the
        /// nested list is complete before the parent DTO is returned.
        /// </summary>
        public static CardAccessLevelDto ToDto(CardAccessLevelModel model)
        {
            return new CardAccessLevelDto
            {
                Id = model.Id,
                State = model.State,
                GatewaySiteId = model.GatewaySiteId,
                AccessLevelId = model.AccessLevelId,
                CardSecondaryAccessLevels = ToDto(model.CardSecondaryAccessLevels)?.ToList()
            };
        }

        /// <summary>
        /// Uses the same null-returning, deferred pattern for secondary access levels on the way
        /// back to DTOs.
        /// </summary>
        public static IEnumerable<CardSecondaryAccessLevelDto> ToDto(IEnumerable<CardSecondaryAccessLevelModel> model)
        {
            if (model == null) return null;
            return model.Select(x => ToDto(x));
        }

        /// <summary>
        /// Leaf mapping back to the DTO: six fields are assigned directly, with no boolean
        /// conversion, mirroring the model-side overload.
        /// </summary>
        public static CardSecondaryAccessLevelDto ToDto(CardSecondaryAccessLevelModel model)
        {
            return new CardSecondaryAccessLevelDto
            {
                Id = model.Id,
                State = model.State,
                GatewaySiteId = model.GatewaySiteId,
                AccessLevelId = model.AccessLevelId,
                UseEndDate = model.UseEndDate,
                EndDate = model.EndDate
            };
        }

        /// <summary>
        /// Converts intrusion models back to DTOs. Null stays null, and an empty sequence yields an
        /// empty query that ToList turns into an empty list.
        /// </summary>
        public static IEnumerable<CardUserIntrusionDto> ToDto(IEnumerable<CardUserIntrusionModel> model)
        {
            if (model == null) return null;
            return model.Select(x => ToDto(x));
        }

        /// <summary>
        /// Copies the four intrusion fields. A null element throws here because model is read
        /// without a guard.
        /// </summary>
        public static CardUserIntrusionDto ToDto(CardUserIntrusionModel model)
        {
            return new CardUserIntrusionDto
            {
                Id = model.Id,
                State = model.State,
                PanelId = model.PanelId,
                ComponentId = model.ComponentId
            };
        }

        /// <summary>
        /// Sequence overload for door-access models, with the same null and deferred rules as the
        /// others. It is selected by element type wherever such a sequence is passed.
        /// </summary>
        public static IEnumerable<CardDoorAccessDto> ToDto(IEnumerable<CardDoorAccessModel> model)
        {
            if (model == null) return null;
            return model.Select(x => ToDto(x));
        }

        /// <summary>
        /// Rebuilds one door-access DTO. Prevent is turned back into a nullable
        /// BooleanXmlSerializable only when it has a value, so an unset model flag gives a null DTO
        /// flag rather than false.
        /// </summary>
        public static CardDoorAccessDto ToDto(CardDoorAccessModel model)
        {
            return new CardDoorAccessDto
            {
                Id = model.Id,
                State = model.State,
                DoorId = model.DoorId,
                ScheduleId = model.ScheduleId,
                Prevent = model.Prevent.HasValue ? (BooleanXmlSerializable?)model.Prevent.Value : null,
                SiteId = model.SiteId,
                LastAccessDateTime = model.LastAccessDateTime,
                LastAccessEvent = model.LastAccessEvent,
                LastAccessEventDescription = model.LastAccessEventDescription,
                LastAccessDoorId = model.LastAccessDoorId,
                LastAccessDoorDescription = model.LastAccessDoorDescription
            };
        }

    }
}
