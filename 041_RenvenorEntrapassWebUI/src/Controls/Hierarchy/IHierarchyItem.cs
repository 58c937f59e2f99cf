/*
 * Defines what each row of the controller hierarchy list must expose. That covers the wrapped
 * model object, its image, state icon and count widgets, and the controller or connection field
 * models. It also needs a selection event and a way to select the row from code.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy
{
    using System;
    using Entrapass.SmartService.Client.Business.Models.Connections;
    using Entrapass.SmartService.Client.Business.Models.Controllers;
    using Nevron.Nov.UI;

    /// <summary>
    /// The User Interface item need to implement for Controller Hierarchy list component. 
    /// </summary>
    public interface IHierarchyItem
    {
        event EventHandler<HierarchyControlArgs> ItemSelected;
        object Item { get; set; }
        object ItemRef { get; }
        string Name { get; }
        NImageBox Image { get; }
        NImageBox StateIcon { get; set; }
        NLabel ControllerCount { get; set; }
        Type ItemType { get; }
        string ControllerDescription { get; set; }
        int SiteGatewayId { get; set; }
        ControllerFieldModel ControllerFieldModel { get; }
        ConnectionFieldModel ConnectionFieldModel { get; }
        State ItemState { get; set; }
        NWidget GetWidget();
        void ForceSelect();
    }

    /// <summary>
    /// Marks whether an item is defined or not; Defined is 0 and so is the default value.
    /// </summary>
    public enum State
    {
        Defined,

        Undefined,
    }
}
