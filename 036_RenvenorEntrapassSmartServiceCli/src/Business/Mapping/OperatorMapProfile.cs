/*
 * Registers the AutoMapper maps that turn server DTOs for operators, accounts, workspaces and
 * security levels into client models, and some of them back again. Row arrays of type
 * ArrayOfSmartLinkDataRowDto become model sequences through static converters that read named
 * columns from each row. The OperatorDto and AccountSettingsDto maps first run a separate, lazily
 * built mapper in BeforeMap; it fills only the properties whose type is listed in RightTypes. The
 * main map then leaves those properties alone and shifts names one level: source Site fields land
 * on Connection members, and source Cluster fields land on Site members.
 */
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators.Ldap;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// An AutoMapper profile. All of its maps are declared in the constructor, and the row
    /// converters below are static helpers that those maps call.
    /// </summary>
    public class OperatorMapProfile : AutoMapper.Profile
    {
        public OperatorMapProfile()
        {
            // The same source type, ArrayOfSmartLinkDataRowDto, is mapped to four different
            // sequence types. AutoMapper picks the map, and so the converter, from the destination
            // type the caller asks for. Overload resolution on the argument type sends this call
            // to the OperatorInfoFieldModel version of ToModel.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<OperatorInfoFieldModel>>().ConstructUsing(s => ToModel(s));
            CreateMap<ArrayOfLightComponentOfAccountDto, IEnumerable<LightAccountModel>>().ConstructUsing(s => ToModel(s));
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<AccountFieldModel>>().ConstructUsing(s => ToAccountFieldModel(s));
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<MasterAccountFieldModel>>().ConstructUsing(s => ToMasterAccountFieldModel(s));
            // Component is always set to ComponentType.Account, whatever the source holds, because
            // a technician login row carries only the account id and name.
            CreateMap<TechnicianLoginAccountDto, LightAccountModel>()
                .ForMember(s => s.Id, c => c.MapFrom(m => m.AccountID))
                .ForMember(s => s.Description, c => c.MapFrom(m => m.AccountName))
                .ForMember(s => s.Component, c => c.MapFrom(m => ComponentType.Account));
            
            #region OperatorInfo
            // The three dates are turned into strings with DateTimeToString, and the LDAP mapping
            // is converted with To(). Protected and Session are ignored, so a newly created DTO
            // keeps their default values.
            CreateMap<OperatorInfoModel, OperatorInfoDto>()
                .ForMember(s => s.LastLoginDateTime, c => c.MapFrom(m => m.LastLoginDateTime.DateTimeToString()))
                .ForMember(s => s.ExpirationDate, c => c.MapFrom(m => m.ExpirationDate.DateTimeToString()))
                .ForMember(s => s.AdviceExpiration, c => c.MapFrom(m => m.AdviceExpiration.DateTimeToString()))
                .ForMember(s => s.LDAPFieldMapping, c => c.MapFrom(m => m.LdapFieldMapping.To()))
                .ForMember(s => s.WebWelcomeEmail, c => c.MapFrom(m => m.WebWelcomeEmail))
                .ForMember(s => s.Protected, c => c.Ignore())
                .ForMember(s => s.Session, c => c.Ignore());


            // This reverses the map above. The date strings are parsed back with StringToDateTime,
            // and LDAPMappingsExtensions.From rebuilds the LDAP mapping. The two operator schedule
            // keys are ignored, so they are never filled from the DTO.
            CreateMap<OperatorInfoDto, OperatorInfoModel>()
                .ForMember(s => s.LastLoginDateTime, c => c.MapFrom(m => m.LastLoginDateTime.StringToDateTime()))
                .ForMember(s => s.ExpirationDate, c => c.MapFrom(m => m.ExpirationDate.StringToDateTime()))
                .ForMember(s => s.AdviceExpiration, c => c.MapFrom(m => m.AdviceExpiration.StringToDateTime()))
                .ForMember(s => s.WebWelcomeEmail, c => c.MapFrom(m => m.WebWelcomeEmail))
                .ForMember(s => s.LdapFieldMapping, c => c.MapFrom(m => LDAPMappingsExtensions.From(m.LDAPFieldMapping)))
                .ForMember(s => s.FkOperatorSchedule, c => c.Ignore())
                .ForMember(s => s.FkOperatorScheduleAllowExtended, c => c.Ignore());
            #endregion
            // Workspace rows and security level rows have the same shape. For both, a null dto or
            // null Items gives an empty sequence rather than null.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<WorkspacesFieldModel>>().ConstructUsing(s => ToWorkspacesModel(s));
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<SecurityLevelsFieldModel>>().ConstructUsing(s => ToSecurityLevelsModel(s));
            // BeforeMap runs RightsMapper on the same destination instance d, so the rights
            // properties are already set before this map copies the other members. The renames
            // shift each level down by one. For example, ClusterInfo3 goes to SiteInfo3, and
            // SiteInfo3 goes to ConnectionInfo3. Inside ForAllOtherMembers, any member not
            // configured above whose type is a right is ignored. That keeps it out of this plan,
            // and it keeps the value RightsMapper wrote.
            CreateMap<OperatorDto, OperatorModel>()
                .BeforeMap((s, d) => RightsMapper.Value.Map(s, d))
                .ForMember(s => s.SiteRight, c => c.MapFrom(m=>m.ClusterRight))
                .ForMember(s => s.DeviceConnectionRight, c => c.MapFrom(m=>m.DeviceSiteRight))
                .ForMember(s => s.HardwareSetupConnection, c => c.MapFrom(m=>m.HardwareSetupSite))
                .ForMember(s => s.HardwareSetupSite, c => c.MapFrom(m=>m.HardwareSetupCluster))
                .ForMember(s => s.ChangeConnectionLabel, c => c.MapFrom(m=>m.ChangeSiteLabel))
                .ForMember(s => s.ChangeSiteLabel, c => c.MapFrom(m=>m.ChangeClusterLabel))
                .ForMember(s => s.FilterName, c => c.MapFrom(m=>m.Filter_Name))
                .ForMember(s => s.ConnectionInfo1, c => c.MapFrom(m => m.SiteInfo1))
                .ForMember(s => s.ConnectionInfo2, c => c.MapFrom(m => m.SiteInfo2))
                .ForMember(s => s.ConnectionInfo3, c => c.MapFrom(m => m.SiteInfo3))
                .ForMember(s => s.ConnectionInfo4, c => c.MapFrom(m => m.SiteInfo4))
                .ForMember(s => s.ConnectionInfo5, c => c.MapFrom(m => m.SiteInfo5))
                .ForMember(s => s.ConnectionInfo6, c => c.MapFrom(m => m.SiteInfo6))
                .ForMember(s => s.ConnectionInfo7, c => c.MapFrom(m => m.SiteInfo7))
                .ForMember(s => s.ConnectionInfo8, c => c.MapFrom(m => m.SiteInfo8))
                .ForMember(s => s.ConnectionInfo9, c => c.MapFrom(m => m.SiteInfo9))
                .ForMember(s => s.ConnectionInfo10, c => c.MapFrom(m => m.SiteInfo10))
                .ForMember(s => s.ConnectionInfo11, c => c.MapFrom(m => m.SiteInfo11))
                .ForMember(s => s.ConnectionInfo12, c => c.MapFrom(m => m.SiteInfo12))
                .ForMember(s => s.ConnectionInfo13, c => c.MapFrom(m => m.SiteInfo13))
                .ForMember(s => s.ConnectionInfo14, c => c.MapFrom(m => m.SiteInfo14))
                .ForMember(s => s.ConnectionInfo15, c => c.MapFrom(m => m.SiteInfo15))
                .ForMember(s => s.ConnectionInfo16, c => c.MapFrom(m => m.SiteInfo16))
                .ForMember(s => s.ConnectionInfo17, c => c.MapFrom(m => m.SiteInfo17))
                .ForMember(s => s.ConnectionInfo18, c => c.MapFrom(m => m.SiteInfo18))
                .ForMember(s => s.ConnectionInfo19, c => c.MapFrom(m => m.SiteInfo19))
                .ForMember(s => s.ConnectionInfo20, c => c.MapFrom(m => m.SiteInfo20))
                .ForMember(s => s.SiteInfo1, c => c.MapFrom(m => m.ClusterInfo1))
                .ForMember(s => s.SiteInfo2, c => c.MapFrom(m => m.ClusterInfo2))
                .ForMember(s => s.SiteInfo3, c => c.MapFrom(m => m.ClusterInfo3))
                .ForMember(s => s.SiteInfo4, c => c.MapFrom(m => m.ClusterInfo4))
                .ForMember(s => s.SiteInfo5, c => c.MapFrom(m => m.ClusterInfo5))
                .ForMember(s => s.SiteInfo6, c => c.MapFrom(m => m.ClusterInfo6))
                .ForMember(s => s.SiteInfo7, c => c.MapFrom(m => m.ClusterInfo7))
                .ForMember(s => s.SiteInfo8, c => c.MapFrom(m => m.ClusterInfo8))
                .ForMember(s => s.SiteInfo9, c => c.MapFrom(m => m.ClusterInfo9))
                .ForMember(s => s.SiteInfo10, c => c.MapFrom(m => m.ClusterInfo10))
                .ForMember(s => s.SiteInfo11, c => c.MapFrom(m => m.ClusterInfo11))
                .ForMember(s => s.SiteInfo12, c => c.MapFrom(m => m.ClusterInfo12))
                .ForMember(s => s.SiteInfo13, c => c.MapFrom(m => m.ClusterInfo13))
                .ForMember(s => s.SiteInfo14, c => c.MapFrom(m => m.ClusterInfo14))
                .ForMember(s => s.SiteInfo15, c => c.MapFrom(m => m.ClusterInfo15))
                .ForMember(s => s.SiteInfo16, c => c.MapFrom(m => m.ClusterInfo16))
                .ForMember(s => s.SiteInfo17, c => c.MapFrom(m => m.ClusterInfo17))
                .ForMember(s => s.SiteInfo18, c => c.MapFrom(m => m.ClusterInfo18))
                .ForMember(s => s.SiteInfo19, c => c.MapFrom(m => m.ClusterInfo19))
                .ForMember(s => s.SiteInfo20, c => c.MapFrom(m => m.ClusterInfo20))
                .ForMember(s => s.PreviousAccount, c => c.Ignore())
                .ForMember(s => s.LanguageCode, c => c.MapFrom(m => ToModelLaguageCode(m)))
                .ForAllOtherMembers(c => { if (IsRight(c.DestinationMember)) c.Ignore(); });

            // This repeats the OperatorDto map for account settings: the same BeforeMap, renames
            // and rights exclusion. For LanguageCode, the AccountSettingsDto is passed to
            // ToModelLaguageCode, which takes an OperatorDto. Any new rename should be added to
            // both maps.
            CreateMap<AccountSettingsDto, AccountSettingsModel>()
                .BeforeMap((s, d) => RightsMapper.Value.Map(s, d))
                .ForMember(s => s.SiteRight, c => c.MapFrom(m=>m.ClusterRight))
                .ForMember(s => s.DeviceConnectionRight, c => c.MapFrom(m=>m.DeviceSiteRight))
                .ForMember(s => s.HardwareSetupConnection, c => c.MapFrom(m=>m.HardwareSetupSite))
                .ForMember(s => s.HardwareSetupSite, c => c.MapFrom(m=>m.HardwareSetupCluster))
                .ForMember(s => s.ChangeConnectionLabel, c => c.MapFrom(m=>m.ChangeSiteLabel))
                .ForMember(s => s.ChangeSiteLabel, c => c.MapFrom(m=>m.ChangeClusterLabel))
                .ForMember(s => s.FilterName, c => c.MapFrom(m=>m.Filter_Name))
                .ForMember(s => s.ConnectionInfo1, c => c.MapFrom(m => m.SiteInfo1))
                .ForMember(s => s.ConnectionInfo2, c => c.MapFrom(m => m.SiteInfo2))
                .ForMember(s => s.ConnectionInfo3, c => c.MapFrom(m => m.SiteInfo3))
                .ForMember(s => s.ConnectionInfo4, c => c.MapFrom(m => m.SiteInfo4))
                .ForMember(s => s.ConnectionInfo5, c => c.MapFrom(m => m.SiteInfo5))
                .ForMember(s => s.ConnectionInfo6, c => c.MapFrom(m => m.SiteInfo6))
                .ForMember(s => s.ConnectionInfo7, c => c.MapFrom(m => m.SiteInfo7))
                .ForMember(s => s.ConnectionInfo8, c => c.MapFrom(m => m.SiteInfo8))
                .ForMember(s => s.ConnectionInfo9, c => c.MapFrom(m => m.SiteInfo9))
                .ForMember(s => s.ConnectionInfo10, c => c.MapFrom(m => m.SiteInfo10))
                .ForMember(s => s.ConnectionInfo11, c => c.MapFrom(m => m.SiteInfo11))
                .ForMember(s => s.ConnectionInfo12, c => c.MapFrom(m => m.SiteInfo12))
                .ForMember(s => s.ConnectionInfo13, c => c.MapFrom(m => m.SiteInfo13))
                .ForMember(s => s.ConnectionInfo14, c => c.MapFrom(m => m.SiteInfo14))
                .ForMember(s => s.ConnectionInfo15, c => c.MapFrom(m => m.SiteInfo15))
                .ForMember(s => s.ConnectionInfo16, c => c.MapFrom(m => m.SiteInfo16))
                .ForMember(s => s.ConnectionInfo17, c => c.MapFrom(m => m.SiteInfo17))
                .ForMember(s => s.ConnectionInfo18, c => c.MapFrom(m => m.SiteInfo18))
                .ForMember(s => s.ConnectionInfo19, c => c.MapFrom(m => m.SiteInfo19))
                .ForMember(s => s.ConnectionInfo20, c => c.MapFrom(m => m.SiteInfo20))
                .ForMember(s => s.SiteInfo1, c => c.MapFrom(m => m.ClusterInfo1))
                .ForMember(s => s.SiteInfo2, c => c.MapFrom(m => m.ClusterInfo2))
                .ForMember(s => s.SiteInfo3, c => c.MapFrom(m => m.ClusterInfo3))
                .ForMember(s => s.SiteInfo4, c => c.MapFrom(m => m.ClusterInfo4))
                .ForMember(s => s.SiteInfo5, c => c.MapFrom(m => m.ClusterInfo5))
                .ForMember(s => s.SiteInfo6, c => c.MapFrom(m => m.ClusterInfo6))
                .ForMember(s => s.SiteInfo7, c => c.MapFrom(m => m.ClusterInfo7))
                .ForMember(s => s.SiteInfo8, c => c.MapFrom(m => m.ClusterInfo8))
                .ForMember(s => s.SiteInfo9, c => c.MapFrom(m => m.ClusterInfo9))
                .ForMember(s => s.SiteInfo10, c => c.MapFrom(m => m.ClusterInfo10))
                .ForMember(s => s.SiteInfo11, c => c.MapFrom(m => m.ClusterInfo11))
                .ForMember(s => s.SiteInfo12, c => c.MapFrom(m => m.ClusterInfo12))
                .ForMember(s => s.SiteInfo13, c => c.MapFrom(m => m.ClusterInfo13))
                .ForMember(s => s.SiteInfo14, c => c.MapFrom(m => m.ClusterInfo14))
                .ForMember(s => s.SiteInfo15, c => c.MapFrom(m => m.ClusterInfo15))
                .ForMember(s => s.SiteInfo16, c => c.MapFrom(m => m.ClusterInfo16))
                .ForMember(s => s.SiteInfo17, c => c.MapFrom(m => m.ClusterInfo17))
                .ForMember(s => s.SiteInfo18, c => c.MapFrom(m => m.ClusterInfo18))
                .ForMember(s => s.SiteInfo19, c => c.MapFrom(m => m.ClusterInfo19))
                .ForMember(s => s.SiteInfo20, c => c.MapFrom(m => m.ClusterInfo20))
                .ForMember(s => s.PreviousAccount, c => c.Ignore())
                .ForMember(s => s.LanguageCode, c => c.MapFrom(m => ToModelLaguageCode(m)))
                .ForAllOtherMembers(c => { if (IsRight(c.DestinationMember)) c.Ignore(); });
        }

        /// <summary>
        /// The operator's rights of these kinds are mapped by a plan of their own, before the rest:
        /// Mono (arm64) aborts when it frees the code of one plan as large as the whole operator
        /// map, in a domain unload or at exit. Rights named otherwise on the DTO are then mapped
        /// again by the main plan.
        /// </summary>
        private static readonly Type[] RightTypes = { typeof(AccessSimpleRights?), typeof(VisibilityRights?), typeof(LoginCardInfoTypes?) };

        /// <summary>
        /// The configuration is static and shared by every instance of this profile, and Lazy
        /// builds it only once, on the first OperatorDto or AccountSettingsDto mapping. Both maps
        /// ignore every member that IsRight rejects. The result is a mapper that copies only the
        /// RightTypes properties, matched by name.
        /// </summary>
        private static readonly Lazy<IMapper> RightsMapper = new Lazy<IMapper>(() => new MapperConfiguration(c =>
        {
            // This brings the maps registered by GeneralMapProfile into this separate
            // configuration, so they can be used while the rights members are mapped.
            c.AddProfile<GeneralMapProfile>();
            c.CreateMap<OperatorDto, OperatorModel>().ForAllMembers(m => { if (!IsRight(m.DestinationMember)) m.Ignore(); });
            c.CreateMap<AccountSettingsDto, AccountSettingsModel>().ForAllMembers(m => { if (!IsRight(m.DestinationMember)) m.Ignore(); });
        }).CreateMapper());

        /// <summary>
        /// The match is on the exact property type. A property of type VisibilityRights? matches,
        /// but a non-nullable VisibilityRights or a field does not. A member that doesn't match
        /// stays in the main plan.
        /// </summary>
        private static bool IsRight(MemberInfo member) => member is PropertyInfo property && RightTypes.Contains(property.PropertyType);

        /// <summary>
        /// Only the exact string "zhcn" is rewritten, to "zh-Hans". Any other value, including
        /// "ZHCN" or null, is returned unchanged. The result is typed object so it can be used
        /// directly in MapFrom.
        /// </summary>
        static object ToModelLaguageCode(OperatorDto dto)
        {
            return dto.LanguageCode == "zhcn"
                ? "zh-Hans"
                : dto.LanguageCode;
        }

        /// <summary>
        /// Select is lazy and no list is built, so each enumeration of the result converts the rows
        /// again.
        /// </summary>
        static IEnumerable<SecurityLevelsFieldModel> ToSecurityLevelsModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToSecurityLevelsModel)
               ?? Enumerable.Empty<SecurityLevelsFieldModel>();
        }
        /// <summary>
        /// PKDATA is converted with ToInt32, OBJECT is turned into a component with From(), and
        /// DESCRIPTION is copied as text.
        /// </summary>
        static SecurityLevelsFieldModel ToSecurityLevelsModel(SmartLinkDataRowDto fields)
        {
            return new SecurityLevelsFieldModel()
            {
                Id = fields.GetItemValue("PKDATA").ToInt32(),
                Component = fields.GetItemValue("OBJECT").From(),
                Description = fields.GetItemValue("DESCRIPTION")
            };
        }

        /// <summary>
        /// This is the same null handling and lazy Select as ToSecurityLevelsModel.
        /// </summary>
        private static IEnumerable<WorkspacesFieldModel> ToWorkspacesModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToWorkspacesModel)
               ?? Enumerable.Empty<WorkspacesFieldModel>();
        }
        /// <summary>
        /// This reads the same three columns as the security level row converter: PKDATA, OBJECT
        /// and DESCRIPTION.
        /// </summary>
        private static WorkspacesFieldModel ToWorkspacesModel(SmartLinkDataRowDto fields)
        {
            return new WorkspacesFieldModel()
            {
                Id = fields.GetItemValue("PKDATA").ToInt32(),
                Component = fields.GetItemValue("OBJECT").From(),
                Description = fields.GetItemValue("DESCRIPTION")
            };
        }
       
        /// <summary>
        /// Each item goes through the shared Map.Mapper, so that mapper must hold a map from
        /// LightComponentOfAccountDto to LightAccountModel. The sequence is lazy, and a null dto or
        /// null Items gives an empty sequence.
        /// </summary>
        private static IEnumerable<LightAccountModel> ToModel(ArrayOfLightComponentOfAccountDto dto)
        {
            return dto?.Items?
                .Select(item => Map.Mapper.Map<LightComponentOfAccountDto, LightAccountModel>(item))
                ?? Enumerable.Empty<LightAccountModel>();
        }
        /// <summary>
        /// dto must not be null, because only Items is null-checked here. The list is built at once
        /// with ToList. PKDATA is parsed with NumberStyles.Any under the invariant culture. For
        /// example, " 42 " gives 42 and "1,234" gives 1234. A null or non-numeric value makes
        /// int.Parse throw, which stops the whole conversion.
        /// </summary>
        private static IEnumerable<OperatorInfoFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto.Items?.Select(item =>
                new OperatorInfoFieldModel()
                {
                    Id = int.Parse(item.GetItemValue("PKDATA"),
                        System.Globalization.NumberStyles.Any,
                        System.Globalization.CultureInfo.InvariantCulture),
                    Component = item.GetItemValue("OBJECT").From(),
                    Description = item.GetItemValue("DESCRIPTION"),
                    Email = item.GetItemValue("Email"),
                    OperatorLoginName = item.GetItemValue("OperatorLoginName"),
                    OperatorLanguage = item.GetItemValue("OperatorLanguage"),
                    OperatorDisabled = item.GetItemValue("OperatorDisabled").ToNullableBoolean(),
                    LdapUniqueId = item.GetItemValue("LDAPUniqueId"),
                    Technician = item.GetItemValue("Technician"),
                    SecurityLevelId = item.GetItemValue("FkOperatorConfig").ToNullableInt32(),
                    WorkspaceId = item.GetItemValue("FkOperatorFilter").ToNullableInt32(),
                            
                }).ToList() ?? Enumerable.Empty<OperatorInfoFieldModel>();
        }

        /// <summary>
        /// dto must not be null, and the list is built at once. MasterAccountId takes the nullable
        /// result for the MasterAccount column. ToMasterAccountFieldModel uses it to sort rows
        /// between master accounts and the accounts they hold.
        /// </summary>
        private static IEnumerable<AccountFieldModel> ToAccountFieldModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto.Items?.Select(item =>
                new AccountFieldModel()
                {
                    Id = item.GetItemValue("PKDATA").ToInt32(),
                    Component = item.GetItemValue("OBJECT").From(),
                    Description = item.GetItemValue("DESCRIPTION"),
                    MasterAccountId = item.GetItemValue("MasterAccount").ToNullableInt32(),

                }).ToList() ?? Enumerable.Empty<AccountFieldModel>();
        }

        /// <summary>
        /// Reads the same PKDATA, OBJECT and DESCRIPTION columns as the other row converters. The
        /// rows without a MasterAccount value are the master accounts; each holds the rows whose
        /// MasterAccount names it. The list is built eagerly, and null Items gives an empty sequence.
        /// </summary>
        private static IEnumerable<MasterAccountFieldModel> ToMasterAccountFieldModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // Every row is converted once up front, master rows included, and each master then
            // filters this list. The cost grows with the number of masters times the number of
            // rows.
            var accounts = ToAccountFieldModel(dto);
            // As an example, take row 1 with no MasterAccount, row 2 with MasterAccount 1, and row
            // 3 with MasterAccount 9. This gives one master, 1, whose Accounts holds only row 2.
            // Row 1's own MasterAccountId is null, so it is not in its own list. Row 3 names no
            // master row, so it appears nowhere.
            return dto.Items?.Where(item => item.GetItemValue("MasterAccount").ToNullableInt32() == null).Select(item =>
                new MasterAccountFieldModel()
                {
                    Id = item.GetItemValue("PKDATA").ToInt32(),
                    Component = item.GetItemValue("OBJECT").From(),
                    Description = item.GetItemValue("DESCRIPTION"),
                    Accounts = accounts.Where(a => a.MasterAccountId == item.GetItemValue("PKDATA").ToInt32()).ToList()

                }).ToList() ?? Enumerable.Empty<MasterAccountFieldModel>();
        }

    }
}
