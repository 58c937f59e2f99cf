/*
 * Pairs an action's description and value text with the panel type and component kind it applies
 * to, with both enums wrapped in EnumSerializer. Properties read and write through ModelBase's
 * GetProperty and SetProperty.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    public class OperationInfoModel : ModelBase
    {
        public string ActionDescription
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ActionValue
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public EnumSerializer<PanelTypes>? PanelType
        {
            get => GetProperty<EnumSerializer<PanelTypes>?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The name matches the ComponentType enum used elsewhere, but this property is typed over
        /// PanelComponentOfTypes.
        /// </summary>
        public EnumSerializer<PanelComponentOfTypes>? ComponentType
        {
            get => GetProperty<EnumSerializer<PanelComponentOfTypes>?>();
            set => SetProperty(value);
        }
    }
}
