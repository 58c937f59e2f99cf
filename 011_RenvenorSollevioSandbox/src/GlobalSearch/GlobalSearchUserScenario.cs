/*
 * Declares a sandbox scenario that opens the user global search view for
 * GlobalSearchUserViewModel, supplying no bootstrap commands and a fixed display name to the
 * MemoryTrackingScenario base.
 */
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using Renvenor.Sollevio.Business.Contexts;
using Renvenor.Sollevio.ViewModels.GlobalSearch;
using Renvenor.Sollevio.Framework.Interfaces.Commands;
using Renvenor.Sollevio.Framework.Rest;
using Renvenor.Sollevio.Views;

namespace Renvenor.Sollevio.Sandbox.GlobalSearch
{
  public class GlobalSearchUserScenario : MemoryTrackingScenario<GlobalSearchUserViewModel>
  {
    protected override IEnumerable<IAsyncModelCommand<RenvenorContext, IRestResponse>> BootStrapperCommands
    {
      // Each read builds a new empty list, so this scenario supplies no bootstrap commands.
      get { return new List<IAsyncModelCommand<RenvenorContext, IRestResponse>>(); }
    }

    protected override void GoTo()
    {
      // Only requests navigation to the view and loads no data itself.
      NavigationService.NavigateToGlobalSearchUser();
    }
    
    protected override string Name
    {
      get { return "Global Search - User"; }
    }
  }
}
