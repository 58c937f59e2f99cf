/*
 * Shows the doors found for the chosen access levels as a report result. The rows go to the base
 * result view model, and the title reuses the access-level list view's resource.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public class ComponentListDoorsByAccessLevelResultViewModel : ReportResultViewModelBase<DoorByAccessLevelInfo>
    {
        public ComponentListDoorsByAccessLevelResultViewModel(IEnumerable<DoorByAccessLevelInfo> doorByAccessLevelInfos)
            : base(doorByAccessLevelInfos)
        {
        }
        public override string ReportTitle
        {
            get { return "ComponentListAccessLevelView".GetResource("Title", "Text", LanguageContext.Instance.Current, ""); }
        }
    }
}
