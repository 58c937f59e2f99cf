/*
 * Opens the schedule selector dialog for a gateway site and returns the window result as async
 * data. Apply reads the context's current gateway site list and picks the entry whose Id matches
 * the stored site. It passes that entry, with the extended-schedule filter flag, to a
 * ScheduleSelectorViewModel and shows the dialog owned by model.Owner.
 */
using System.Linq;
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;
using Renvenor.Entrapass.ViewModels.Configuration.Schedule;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    public class SelectScheduleByAccessLevelCommand : IAsyncModelCommand<AccessLevelViewModel, WindowResultArgs>
    {
        readonly GatewaySiteInfo gatewaySiteInfo;
        readonly bool filterExtendedSchedules;

        public SelectScheduleByAccessLevelCommand(GatewaySiteInfo gatewaySiteInfo, bool filterExtendedSchedules)
        {
            this.gatewaySiteInfo = gatewaySiteInfo;
            this.filterExtendedSchedules = filterExtendedSchedules;
        }

        public IAsyncData<WindowResultArgs> Apply(AccessLevelViewModel model)
        {
            // The site is looked up again instead of using the stored object, so the dialog gets
            // the context's current copy. SingleOrDefault gives null when no site matches and
            // throws if two share the Id.
            return model.RenvenorContext.GetGatewaySiteInfos.Select(gatewaySiteInfos => gatewaySiteInfos.SingleOrDefault(s => s.Id == gatewaySiteInfo.Id))
                .SelectMany(currentGatewaySiteInfo =>
                                {
                                    var scheduleSelectViewModel = new ScheduleSelectorViewModel { CurrentGatewaySiteInfo = currentGatewaySiteInfo, FilterExtendedSchedules = filterExtendedSchedules };
                                    var windowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
                                    return windowService.ShowDialogWindow(WindowType.ScheduleSelector, scheduleSelectViewModel, model.Owner);
                                })
                .AsAsyncData();
        }
    }
}
