/*
 * Describes a panel component field model that adds descriptions, gateway, subcomponent,
 * commissioning state and panel type to IPanelComponentModel and IComponent. GatewayId,
 * CommissioningState and PanelType are nullable, but SubComponent is not.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    public interface IPanelComponentFieldModel : IPanelComponentModel, IComponent
    {
        string Description { get; set; }

        int? GatewayId { get; set; }

        SubComponentType SubComponent { get; set; }

        string Description1 { get; set; }
        string Description2 { get; set; }

        CommissioningStates? CommissioningState { get; set; }

        PanelTypes? PanelType { get; set; }
    }
}
