/*
 * Groups the available part numbers with one user's information;
 * HidServiceInformationModel.MobileAccess holds it, so it is the step between the service record
 * and the user, invitation, container and credential models.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid
{
    public class HidMobileAccessModel : ModelBase
    {
        /// <summary>
        /// Typed as IEnumerable, so consumers can enumerate the part numbers but cannot index or
        /// add to them through this property.
        /// </summary>
        public IEnumerable<HidPartNumberModel> PartNumbers
        {
            get => GetProperty<IEnumerable<HidPartNumberModel>>();
            set => SetProperty(value);
        }

        public HidUserInformationModel UserInformation
        {
            get => GetProperty<HidUserInformationModel>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Id is int? here, unlike the int Id of the user and container models, so an absent id is
        /// null rather than 0.
        /// </summary>
        public int? Id
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public OperatorSessionDto Session
        {
            get => GetProperty<OperatorSessionDto>();
            set => SetProperty(value);
        }

        public DataComponentState State
        {
            get => GetProperty<DataComponentState>();
            set => SetProperty(value);
        }
    }
}
