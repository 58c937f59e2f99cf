/*
 * Three response commands turn a features-by-ID REST reply for an input, door or relay into
 * navigation to the matching operations page. Each one picks the gateway/site ID the same way: the
 * cluster ID first, then the site ID, then the gateway ID. A separate command opens the event
 * picture dialog and returns its pending result.
 */
using System.Windows;
using Indeed;
using Indeed.Commands;
using Indeed.Navigation;
using Indeed.Services;
using Indeed.ViewModels;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Extensions;
using Renvenor.Entrapass.ViewModels.Operation.Events;
using Renvenor.Entrapass.Views.Controls;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Commands.Events
{
  /// <summary>
  /// Builds an input target from an input features reply and opens the operations inputs page; the
  /// event view model passed in is not read.
  /// </summary>
  internal class HandelInputFeaturesByIdResponseCommand : BaseResponseModelCommand<ValueRestResponse<InputFeaturesDTO>, EventViewModel>
  {
    public HandelInputFeaturesByIdResponseCommand(IRestResponse restResponse)
      : base(restResponse)
    {
    }

    public override void Apply(EventViewModel model)
    {
      // An errored or missing response ends the command quietly, so no navigation happens.
      if (IsStandardError || Response == null)
      {
        return;
      }

      // A candidate equal to "0" is skipped: ClusterId "0", SiteId "12" gives "12"; ClusterId "0",
      // SiteId "0" gives GatewayId; ClusterId "5" gives "5" whatever the others hold.
      var lightComponentOfInputInfo = new LightComponentOfInputInfo
      {
        ID = Response.Value.InputID,
        GetawySiteId = Response.Value.ClusterId != "0"
          ? Response.Value.ClusterId
          : Response.Value.SiteId == "0" ? Response.Value.GatewayId : Response.Value.SiteId

      };
      ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationInputs(lightComponentOfInputInfo);
    }
  }

  /// <summary>
  /// Door counterpart of the input command; it uses the same error guard and the same ID choice,
  /// then goes to the doors page.
  /// </summary>
  internal class HandelDoorFeaturesByIdResponseCommand : BaseResponseModelCommand<ValueRestResponse<DoorFeaturesDTO>, EventViewModel>
  {
    public HandelDoorFeaturesByIdResponseCommand(IRestResponse restResponse)
      : base(restResponse)
    {
    }

    public override void Apply(EventViewModel model)
    {
      if (IsStandardError || Response == null)
      {
        return;
      }

      var lightComponentOfDoorInfo = new LightComponentOfDoorInfo
      {
        ID = Response.Value.DoorID,
        GetawaySiteId = Response.Value.ClusterId != "0"
          ? Response.Value.ClusterId
          : Response.Value.SiteId == "0" ? Response.Value.GatewayId : Response.Value.SiteId
      };
      ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationDoors(lightComponentOfDoorInfo);
    }
  }

  /// <summary>
  /// Relay counterpart; it builds from RelayID and goes to the relays page.
  /// </summary>
  internal class HandelRelayFeaturesByIdResponseCommand : BaseResponseModelCommand<ValueRestResponse<RelayFeaturesDTO>, EventViewModel>
  {
    public HandelRelayFeaturesByIdResponseCommand(IRestResponse restResponse)
      : base(restResponse)
    {
    }

    public override void Apply(EventViewModel model)
    {
      if (IsStandardError || Response == null)
      {
        return;
      }

      var lightComponentOfRelayInfo = new LightComponentOfRelayInfo
      {
        ID = Response.Value.RelayID,
        GetawySiteId = Response.Value.ClusterId != "0"
          ? Response.Value.ClusterId
          : Response.Value.SiteId == "0" ? Response.Value.GatewayId : Response.Value.SiteId
      };
      ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationRelays(lightComponentOfRelayInfo);
    }
  }

  public class OpenPictureModelCommand : IAsyncModelCommand<EventPictureViewModel, WindowResultArgs>
  {
    public IAsyncData<WindowResultArgs> Apply(EventPictureViewModel model)
    {
      var service = ServiceProvider.Instance.Resolve<IRadWindowService<Enums.WindowType>>();
      // Shows the EventPicture dialog with the given model; callers await the returned data for
      // the window result.
      return service.ShowDialogWindow(Enums.WindowType.EventPicture, model, null, true);
    }
  }
}
