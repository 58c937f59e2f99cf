/*
 * Defines AutoMapper rules that turn HID mobile-access data from the service into view models,
 * from the top-level service information down through mobile access, user information and its
 * lists. Wrapper list objects become enumerables of item models through this class's ToModel
 * overloads, and single items use the per-item maps defined here. Session and State on the models
 * are never filled from the data.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    using System.Collections.Generic;

    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

    /// <summary>
    ///     Contains mapping rules for HID mobile access between data obtained from service and view model.
    /// </summary>
    public partial class HidMapProfile : AutoMapper.Profile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HidMapProfile" /> class.
        /// </summary>
        public HidMapProfile()
        {
            // MobileAccess has a different source name, so it is mapped explicitly; AutoMapper
            // then converts the nested object with the HIDMobileAccessDto map below.
            this.CreateMap<HIDServiceInformationDto, HidServiceInformationModel>()
                .ForMember(s => s.MobileAccess, c => c.MapFrom(m => m.HIDMobileAccess))
                .ForMember(s => s.Id, c => c.MapFrom(m => m.Id))
                .ForMember(s => s.Session, c => c.MapFrom(m => m.Session))
                .ForMember(s => s.State, c => c.MapFrom(m => m.State));
            // Id, Session and State are ignored, so AutoMapper's configuration check does not
            // report them as unmapped, and they keep their default values.
            this.CreateMap<HIDMobileAccessDto, HidMobileAccessModel>()
                .ForMember(s => s.PartNumbers, c => c.MapFrom(m => m.PartNumberList))
                .ForMember(s => s.UserInformation, c => c.MapFrom(m => m.HIDUserInformation))
                .ForMember(s => s.Id, c => c.Ignore())
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.State, c => c.Ignore());
            // The wrapper object is built into a sequence by ToModel, not by member mapping, so
            // the item shape is decided there.
            this.CreateMap<PartNumberListDto, IEnumerable<HidPartNumberModel>>()
                .ConstructUsing(s => this.ToModel(s));
            this.CreateMap<PartNumberDto, HidPartNumberModel>()
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.State, c => c.Ignore());
            // Flattens the nested UserInfo object onto the model; expression-based MapFrom returns
            // the default value when UserInfo is null instead of throwing.
            this.CreateMap<HIDUserInformationDto, HidUserInformationModel>()
                .ForMember(s => s.Id, c => c.MapFrom(m => m.UserInfo.Id))
                .ForMember(s => s.Status, c => c.MapFrom(m => m.UserInfo.Status))
                .ForMember(s => s.ExternalId, c => c.MapFrom(m => m.UserInfo.ExternalId))
                .ForMember(s => s.FamilyName, c => c.MapFrom(m => m.UserInfo.FamilyName))
                .ForMember(s => s.GivenName, c => c.MapFrom(m => m.UserInfo.GivenName))
                .ForMember(s => s.Email, c => c.MapFrom(m => m.UserInfo.Email))
                .ForMember(s => s.UserInvitations, c => c.MapFrom(m => m.UserInvitationList))
                .ForMember(s => s.CredentialContainers, c => c.MapFrom(m => m.CredentialContainerList))
                .ForMember(s => s.MobileCredentials, c => c.MapFrom(m => m.MobileCredentialList))
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.State, c => c.Ignore());
            // Used when UserInvitations is mapped above; ToModel decides how the wrapper turns
            // into invitation items.
            this.CreateMap<UserInvitationListDto, IEnumerable<HidUserInvitationModel>>()
                .ConstructUsing(s => this.ToModel(s));
            this.CreateMap<UserInvitationDto, HidUserInvitationModel>()
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.State, c => c.Ignore());
            // Used for CredentialContainers in the user information map; same ToModel pattern as
            // the other lists.
            this.CreateMap<CredentialContainerListDto, IEnumerable<HidCredentialContainerModel>>()
                .ConstructUsing(s => this.ToModel(s));
            this.CreateMap<CredentialContainerDto, HidCredentialContainerModel>()
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.State, c => c.Ignore());
            this.CreateMap<MobileCredentialListDto, IEnumerable<HidMobileCredentialModel>>()
                .ConstructUsing(s => this.ToModel(s));
            // Same pattern as the other item maps: properties with matching names map by name, and
            // Session and State are ignored.
            this.CreateMap<MobileCredentialDto, HidMobileCredentialModel>()
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.State, c => c.Ignore());
        }
    }
}
