/*
 * Part of HidMapProfile: each list DTO's Items go through the shared generic helper. The helper
 * maps every item with Map.Mapper into the model type and returns an array, or an empty sequence
 * when the list or its Items is null.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    using System.Collections.Generic;
    using System.Linq;

    using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
    using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

    /// <summary>
    /// The list maps of the HID profile: each item goes through the shared mapper; a missing list
    /// gives an empty sequence.
    /// </summary>
    public partial class HidMapProfile
    {
        private IEnumerable<HidPartNumberModel> ToModel(PartNumberListDto dto) => ToModel<HidPartNumberModel>(dto?.Items);

        private IEnumerable<HidUserInvitationModel> ToModel(UserInvitationListDto dto) => ToModel<HidUserInvitationModel>(dto?.Items);

        private IEnumerable<HidCredentialContainerModel> ToModel(CredentialContainerListDto dto) => ToModel<HidCredentialContainerModel>(dto?.Items);

        private IEnumerable<HidMobileCredentialModel> ToModel(MobileCredentialListDto dto) => ToModel<HidMobileCredentialModel>(dto?.Items);

        private static IEnumerable<TModel> ToModel<TModel>(IEnumerable<object> items)
        {
            // ToArray maps all items at once, so a missing item map fails here rather than on a
            // later enumeration; each item is passed as object, so its runtime type picks the map.
            return items?.Select(i => Map.Mapper.Map<TModel>(i)).ToArray() ?? Enumerable.Empty<TModel>();
        }
    }
}
