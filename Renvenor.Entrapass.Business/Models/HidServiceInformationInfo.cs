/*
 * Turns a HidServiceInformationDto tree into read-only Info objects: HidServiceInformationInfo
 * holds a HidMobileAccessInfo, which holds PartNumberInfo items and a HidUserInformationInfo,
 * which in turn holds the user, the invitations and the container ids. Each constructor reads its
 * DTO once and builds its children from the matching child DTOs. A null child DTO becomes a null
 * property, but a null DTO array becomes an empty list. Callers must therefore test the single
 * objects for null, while the lists can always be enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card's HID mobile access as the server tells it: the part numbers that can be issued and
    /// the card holder's HID user (its invitations and credential containers).
    /// </summary>
    public class HidServiceInformationInfo
    {
        /// <summary>
        /// dto itself must not be null, since its members are read directly; only its
        /// HidMobileAccess part may be null.
        /// </summary>
        public HidServiceInformationInfo(HidServiceInformationDto dto)
        {
            CardId = dto.CardId;
            HidMobileAccess = dto.HidMobileAccess == null ? null : new HidMobileAccessInfo(dto.HidMobileAccess);
        }

        public string CardId { get; private set; }

        public HidMobileAccessInfo HidMobileAccess { get; private set; }
    }

    public class HidMobileAccessInfo
    {
        public HidMobileAccessInfo(HidMobileAccessDto dto)
        {
            // ToList runs the projection here, so PartNumberList returns the same list on every
            // read.
            PartNumberList = (dto.PartNumberList ?? new PartNumberDto[0]).Select(p => new PartNumberInfo(p)).ToList();
            HidUserInformation = dto.HidUserInformation == null ? null : new HidUserInformationInfo(dto.HidUserInformation);
        }

        public List<PartNumberInfo> PartNumberList { get; private set; }

        public HidUserInformationInfo HidUserInformation { get; private set; }
    }

    public class HidUserInformationInfo
    {
        public HidUserInformationInfo(HidUserInformationDto dto)
        {
            UserInfo = dto.UserInfo == null ? null : new HidUserInfo { Id = dto.UserInfo.Id };
            // Only InvitationCode and Id are kept from each invitation and container; the other
            // fields of those DTOs are not carried over.
            UserInvitationList = (dto.UserInvitationList ?? new UserInvitationDto[0]).Select(i => new UserInvitationInfo { InvitationCode = i.InvitationCode }).ToList();
            CredentialContainerList = (dto.CredentialContainerList ?? new CredentialContainerDto[0]).Select(c => new CredentialContainerInfo { Id = c.Id }).ToList();
        }

        public HidUserInfo UserInfo { get; private set; }

        public List<UserInvitationInfo> UserInvitationList { get; private set; }

        public List<CredentialContainerInfo> CredentialContainerList { get; private set; }
    }

    public class HidUserInfo
    {
        public string Id { get; set; }
    }

    public class PartNumberInfo
    {
        public PartNumberInfo(PartNumberDto dto)
        {
            PartNumberName = dto.PartNumberName;
            AvailableQty = dto.AvailableQty;
        }

        public string PartNumberName { get; private set; }

        /// <summary>
        /// AvailableQty is kept as the server's text; nothing here parses it into a number.
        /// </summary>
        public string AvailableQty { get; private set; }
    }

    public class UserInvitationInfo
    {
        public string InvitationCode { get; set; }
    }

    public class CredentialContainerInfo
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// A mobile credential issued to the card holder, named by its id and formatted card number.
    /// </summary>
    public class MobileCredentialInfo
    {
        public string Id { get; set; }

        public string FormattedCardNumber { get; set; }
    }
}
