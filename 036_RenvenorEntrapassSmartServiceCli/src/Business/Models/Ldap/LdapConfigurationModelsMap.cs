/*
 * Converts LDAP configuration DTOs into LdapConfigurationModel objects, in one direction only,
 * together with their nested card field mappings. Most fields are copied unchanged. The id is
 * parsed, three flags go through bool? casts, the last sync time goes through ModelConverter, and
 * the mapping list is turned into an array. The list overload defers its work through Select,
 * while each configuration's nested mappings are mapped eagerly when that configuration is built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    public static class LdapConfigurationModelsMap
    {
        /// <summary>
        /// This overload has no null checks, unlike the card mapping overload below: a null dto
        /// throws NullReferenceException, and a null Items throws ArgumentNullException from
        /// Select. The result is lazy, so enumerating it twice parses every ActiveDirectoryId twice
        /// and yields new model objects each time.
        /// </summary>
        public static IEnumerable<LdapConfigurationModel> ToModel(LdapConfigurationListDto dto)
        {
            return dto.Items.Select(ToModel);
        }

        /// <summary>
        /// ActiveDirectoryId is parsed with invariant culture and NumberStyles.Any, so " 5 " gives
        /// 5, while null throws ArgumentNullException and text throws FormatException. It is the
        /// only Int32.Parse in the method.
        /// </summary>
        public static LdapConfigurationModel ToModel(LdapConfigurationDto dto)
        {
            // EnableDirectoryService, UseDomainName and UseSsl use explicit bool? casts, which
            // rely on the DTO property types allowing that conversion. LastSync goes through
            // ModelConverter.StringToNullableDateTime. LdapPassword and Password are copied as
            // they arrive, with no change here. CardFieldMappings uses ?., so a null DTO list
            // leaves the model property null. Otherwise ToArray runs the mappings now, so the
            // model holds a fixed array rather than a query over the DTO.
            var model = new LdapConfigurationModel
            {
                ActiveDirectoryId = Int32.Parse(dto.ActiveDirectoryId, NumberStyles.Any, CultureInfo.InvariantCulture), 
                AccountId = dto.AccountId, 
                Description1 = dto.Description1, 
                Description2 = dto.Description2, 
                EnableDirectoryService = (bool?)dto.EnableDirectoryService, 
                IpAddress = dto.IpAddress, 
                UseDomainName = (bool?)dto.UseDomainName, 
                DomainName = dto.DomainName, 
                Port = dto.Port, 
                UseSsl = (bool?)dto.UseSsl, 
                SynchInterval = dto.SynchInterval, 
                LdapSchema = dto.LdapSchema, 
                LdapBaseDn = dto.LdapBaseDn, 
                LdapBaseDnUser = dto.LdapBaseDnUser, 
                LdapBindingDn = dto.LdapBindingDn, 
                LdapPassword = dto.LdapPassword, 
                FkActiveDirectorySmartLink = dto.FkActiveDirectorySmartLink,
                LastSync = ModelConverter.StringToNullableDateTime(dto.LastSync), 
                OperatorCount = dto.OperatorCount, 
                OperatorName = dto.OperatorName, 
                OperatorLoginName = dto.OperatorLoginName, 
                Email = dto.Email, 
                OperatorDisabled = dto.OperatorDisabled, 
                ChangePswNextLogon = dto.ChangePswNextLogon, 
                DisableOnBadPsw = dto.DisableOnBadPsw, 
                DisableOnBadPswCount = dto.DisableOnBadPswCount, 
                DayBeforeResetPsw = dto.DayBeforeResetPsw, 
                DayBeforeResetPswCount = dto.DayBeforeResetPswCount, 
                UseExpirationDate = dto.UseExpirationDate, 
                ExpirationDate = dto.ExpirationDate, 
                Picture = dto.Picture, 
                Password = dto.Password, 
                CardFieldMappings = ToModel(dto.CardFieldMappings)?.ToArray()
            };

            return model;
        }

        /// <summary>
        /// Returns null for a null source and otherwise a lazy projection. The configuration mapper
        /// above calls ToArray on the result, so the mapping actually runs there.
        /// </summary>
        public static IEnumerable<CardFieldMappingModel> ToModel(IEnumerable<CardFieldMappingDto> dto)
        {
            return dto?.Select(ToModel);
        }

        /// <summary>
        /// Copies each card field across. This includes the five numbered card slots, each with
        /// CardNumber, DisplayCardNumber, UsingEndDate, EndDate, Trace and CardState, and CardInfo1
        /// through CardInfo40. A few names differ between the two sides: CardEmail becomes Email,
        /// FkCardType becomes CardType, PriviledgedOperation becomes PriviledgeOperation,
        /// ExtendedAccessDelay becomes ExtendedDelay, and BarCodeValue becomes BarcodeValue. Anyone
        /// adding a field must pair it up by meaning, not by name. A null dto throws.
        /// </summary>
        public static CardFieldMappingModel ToModel(CardFieldMappingDto dto)
        {
            return new CardFieldMappingModel
            {
                UserName = dto.UserName,
                Email = dto.CardEmail,
                CardType = dto.FkCardType,
                StartDate = dto.StartDate,
                UsingEndDate = dto.UsingEndDate,
                EndDate = dto.EndDate,
                CardNumber1 = dto.CardNumber1,
                DisplayCardNumber1 = dto.DisplayCardNumber1,
                UsingEndDate1 = dto.UsingEndDate1,
                EndDate1 = dto.EndDate1,
                Trace1 = dto.Trace1,
                CardState1 = dto.CardState1,
                CardNumber2 = dto.CardNumber2,
                DisplayCardNumber2 = dto.DisplayCardNumber2,
                UsingEndDate2 = dto.UsingEndDate2,
                EndDate2 = dto.EndDate2,
                Trace2 = dto.Trace2,
                CardState2 = dto.CardState2,
                CardNumber3 = dto.CardNumber3,
                DisplayCardNumber3 = dto.DisplayCardNumber3,
                UsingEndDate3 = dto.UsingEndDate3,
                EndDate3 = dto.EndDate3,
                Trace3 = dto.Trace3,
                CardState3 = dto.CardState3,
                CardNumber4 = dto.CardNumber4,
                DisplayCardNumber4 = dto.DisplayCardNumber4,
                UsingEndDate4 = dto.UsingEndDate4,
                EndDate4 = dto.EndDate4,
                Trace4 = dto.Trace4,
                CardState4 = dto.CardState4,
                CardNumber5 = dto.CardNumber5,
                DisplayCardNumber5 = dto.DisplayCardNumber5,
                UsingEndDate5 = dto.UsingEndDate5,
                EndDate5 = dto.EndDate5,
                Trace5 = dto.Trace5,
                CardState5 = dto.CardState5,
                CardAccessGroup = dto.CardAccessGroup,
                CardFilter = dto.CardFilter,
                PriviledgeOperation = dto.PriviledgedOperation,
                SupervisorLevel = dto.SupervisorLevel,
                DeleteOnExpired = dto.DeleteOnExpired,
                WaitForKeypad = dto.WaitForKeypad,
                Nip = dto.Nip,
                CardState = dto.CardState,
                DisablePassback = dto.DisablePassback,
                ExtendedDelay = dto.ExtendedAccessDelay,
                MultiSwipe = dto.MultiSwipe,
                Picture = dto.Picture,
                BadgeLayout = dto.BadgeLayout,
                BarCode = dto.BarCode,
                BarcodeValue = dto.BarCodeValue,
                EnableUsageRestriction = dto.EnableUsageRestriction,
                CardCountValue = dto.CardCountValue,
                ManualOperationMode = dto.ManualOperationMode,
                Comment = dto.Comment,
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
                CardInfo40 = dto.CardInfo40

            };
        }
    }
}
