/*
 * Converts operator records between the query DTOs and the models the client uses, in both
 * directions, and also builds a short field model from a key/value dictionary. ToModel and ToDto
 * are mirror images. Each copies every property straight across, except the three date fields,
 * which go through ModelConverter to change between string and DateTime form. The nullable Id and
 * OperatorId are handled on the way in only. No method keeps state, so they can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Operators;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators
{
    /// <summary>
    /// Some map methods to convert between view model and dto models
    /// </summary>
    public static class OperatorInfoModelsMap
    {
        /// <summary>
        /// Convert DTO to view model
        /// </summary>
        /// <param name="dto">Input</param>
        /// <returns>output</returns>
        public static OperatorInfoModel ToModel(OperatorInfoDto dto)
        {
            // A null dto throws a NullReferenceException here. The DTO's Id and OperatorId can be
            // null and become 0 in the model. For example, a DTO with Id null and OperatorId 7
            // gives a model with Id 0 and OperatorId 7. LastLoginDateTime, ExpirationDate and
            // AdviceExpiration are strings in the DTO and are parsed by
            // ModelConverter.StringToDateTime. Every other field, including OperatorPassword and
            // the Fk references, is copied unchanged. When a property is added to both types, it
            // has to be added here and in ToDto, or it will be dropped during a round trip.
            return new OperatorInfoModel
            {
                Id = dto.Id ?? 0,
                State = dto.State,
                OperatorId = dto.OperatorId ?? 0,
                ActiveDirectoryId = dto.ActiveDirectoryId,
                AdviceMessagePrimaryLanguage = dto.AdviceMessagePrimaryLanguage,
                AdviceMessageSecondaryLanguage = dto.AdviceMessageSecondaryLanguage,
                OperatorPassword = dto.OperatorPassword,
                OperatorDomainName = dto.OperatorDomainName,
                FkEmailNotificationSchedule = dto.FkEmailNotificationSchedule,
                FkEmailNotificationScheduleAllowExtended = dto.FkEmailNotificationScheduleAllowExtended,
                FkOperatorSchedule = dto.FkOperatorSchedule,
                FkOperatorConfig = dto.FkOperatorConfig,
                FkOperatorFilter = dto.FkOperatorFilter,
                FkOperatorScheduleAllowExtended = dto.FkOperatorScheduleAllowExtended,
                OperatorDisabled = dto.OperatorDisabled,
                OperatorLanguage = dto.OperatorLanguage,
                OperatorLoginName = dto.OperatorLoginName,
                OperatorName = dto.OperatorName,
                BypassFilter = dto.BypassFilter,
                Priviledge = dto.Priviledge,
                AutoDisplayLiveVideo = dto.AutoDisplayLiveVideo,
                LastLoginDateTime = ModelConverter.StringToDateTime(dto.LastLoginDateTime),
                LastLoginPkData = dto.LastLoginPkData,
                AutoAcknowledge = dto.AutoAcknowledge,
                MultipleLogin = dto.MultipleLogin,
                MultipleLoginWeb = dto.MultipleLoginWeb,
                AllValid = dto.AllValid,
                ChangePswNextLogon = dto.ChangePswNextLogon,
                DisableOnBadPsw = dto.DisableOnBadPsw,
                DisableOnBadPswState = dto.DisableOnBadPswState,
                DisableOnBadPswCount = dto.DisableOnBadPswCount,
                DisableOnBadPswDate = dto.DisableOnBadPswDate,
                DayBeforeResetPsw = dto.DayBeforeResetPsw,
                DayBeforeResetPswCount = dto.DayBeforeResetPswCount,
                UseExpirationDate = dto.UseExpirationDate,
                ExpirationDate = ModelConverter.StringToDateTime(dto.ExpirationDate),
                Email = dto.Email,
                AllowWebLogin = dto.AllowWebLogin,
                MandatoryCardType = dto.MandatoryCardType,
                FkDefaultCardType = dto.FkDefaultCardType,
                MandatoryCardFilter = dto.MandatoryCardFilter,
                FkDefaultCardFilter = dto.FkDefaultCardFilter,
                EmailNotificationDestination = dto.EmailNotificationDestination,
                UseWebConnectionTimeout = dto.UseWebConnectionTimeout,
                WebConnectionTimeout = dto.WebConnectionTimeout,
                AdviceSelection = dto.AdviceSelection,
                AdviceExpiration = ModelConverter.StringToDateTime(dto.AdviceExpiration),
                LastLoginWorkstation = dto.LastLoginWorkstation,
                LdapDomain = dto.LdapDomain,
                LdapUniqueId = dto.LdapUniqueId,
                LdapReference = dto.LdapReference,
                LdapTemplate = dto.LdapTemplate,
                ReportUnderFilter = dto.ReportUnderFilter,
                PictureVersion = dto.PictureVersion
            };
        }

        /// <summary>
        /// Convert view model to DTO
        /// </summary>
        /// <param name="model">Input</param>
        /// <returns>output</returns>
        public static OperatorInfoDto ToDto(OperatorInfoModel model)
        {
            // This reverses ToModel. The three DateTime fields are formatted back to strings with
            // ModelConverter.DateTimeToString, and every other field is copied as it is. Id and
            // OperatorId are always assigned from the model's values, so a DTO that came in with a
            // null Id goes back out with 0, not null. A null model throws a
            // NullReferenceException.
            return new OperatorInfoDto
            {
                Id = model.Id,
                State = model.State,
                OperatorId = model.OperatorId,
                ActiveDirectoryId = model.ActiveDirectoryId,
                AdviceMessagePrimaryLanguage = model.AdviceMessagePrimaryLanguage,
                AdviceMessageSecondaryLanguage = model.AdviceMessageSecondaryLanguage,
                OperatorPassword = model.OperatorPassword,
                OperatorDomainName = model.OperatorDomainName,
                FkEmailNotificationSchedule = model.FkEmailNotificationSchedule,
                FkEmailNotificationScheduleAllowExtended = model.FkEmailNotificationScheduleAllowExtended,
                FkOperatorSchedule = model.FkOperatorSchedule,
                FkOperatorConfig = model.FkOperatorConfig,
                FkOperatorFilter = model.FkOperatorFilter,
                FkOperatorScheduleAllowExtended = model.FkOperatorScheduleAllowExtended,
                OperatorDisabled = model.OperatorDisabled,
                OperatorLanguage = model.OperatorLanguage,
                OperatorLoginName = model.OperatorLoginName,
                OperatorName = model.OperatorName,
                BypassFilter = model.BypassFilter,
                Priviledge = model.Priviledge,
                AutoDisplayLiveVideo = model.AutoDisplayLiveVideo,
                LastLoginDateTime = ModelConverter.DateTimeToString(model.LastLoginDateTime),
                LastLoginPkData = model.LastLoginPkData,
                AutoAcknowledge = model.AutoAcknowledge,
                MultipleLogin = model.MultipleLogin,
                MultipleLoginWeb = model.MultipleLoginWeb,
                AllValid = model.AllValid,
                ChangePswNextLogon = model.ChangePswNextLogon,
                DisableOnBadPsw = model.DisableOnBadPsw,
                DisableOnBadPswState = model.DisableOnBadPswState,
                DisableOnBadPswCount = model.DisableOnBadPswCount,
                DisableOnBadPswDate = model.DisableOnBadPswDate,
                DayBeforeResetPsw = model.DayBeforeResetPsw,
                DayBeforeResetPswCount = model.DayBeforeResetPswCount,
                UseExpirationDate = model.UseExpirationDate,
                ExpirationDate = ModelConverter.DateTimeToString(model.ExpirationDate),
                Email = model.Email,
                AllowWebLogin = model.AllowWebLogin,
                MandatoryCardType = model.MandatoryCardType,
                FkDefaultCardType = model.FkDefaultCardType,
                MandatoryCardFilter = model.MandatoryCardFilter,
                FkDefaultCardFilter = model.FkDefaultCardFilter,
                EmailNotificationDestination = model.EmailNotificationDestination,
                UseWebConnectionTimeout = model.UseWebConnectionTimeout,
                WebConnectionTimeout = model.WebConnectionTimeout,
                AdviceSelection = model.AdviceSelection,
                AdviceExpiration = ModelConverter.DateTimeToString(model.AdviceExpiration),
                LastLoginWorkstation = model.LastLoginWorkstation,
                LdapDomain = model.LdapDomain,
                LdapUniqueId = model.LdapUniqueId,
                LdapReference = model.LdapReference,
                LdapTemplate = model.LdapTemplate,
                ReportUnderFilter = model.ReportUnderFilter,
                PictureVersion = model.PictureVersion
            };
        }

        /// <summary>
        /// Convert a dictionary of fields to a view model
        /// </summary>
        /// <param name="fields">Input</param>
        /// <returns>output</returns>
        public static OperatorInfoFieldModel ToModel(IDictionary<string, string> fields)
        {
            // The indexer throws KeyNotFoundException if PKDATA, OBJECT or DESCRIPTION is missing,
            // so all three keys must be present. PKDATA is parsed with NumberStyles.Any under the
            // invariant culture, so " 42 " becomes Id 42, while a non-numeric value throws. OBJECT
            // is converted through the same From extension that ObjectLinkMap uses for component
            // types. DESCRIPTION is copied as it is. Other keys in the dictionary are ignored.
            return new OperatorInfoFieldModel
            {
                Id = int.Parse(fields["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                Component = fields["OBJECT"].From(),
                Description = fields["DESCRIPTION"]
            };
        }
    }
}
