/*
 * Offers the whole card database with no type criterion. Init and CanGoToNextStep each emit one
 * value at once, so the step is ready and the next step is always allowed. NextStep opens a plain
 * user selection without running any query.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Selections;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Types
{
    public class NoTypeCriteriaForUsersReportViewModel : ViewModelBase, IComponentTypeSelectionReportViewModel
    {
        public IObservable<Unit> Init => Observable.Return(Unit.Default);

        public string ComboboxTitle => "UsersReportTypeCardDatabaseView".GetResource("Title", "Text", LanguageContext.Instance.Current);

        public IObservable<bool> CanGoToNextStep => Observable.Return(true);

        public ReportStepViewModel NextStep()
        {
            return new UsersSelectionReportViewModel();
        }
    }
}
