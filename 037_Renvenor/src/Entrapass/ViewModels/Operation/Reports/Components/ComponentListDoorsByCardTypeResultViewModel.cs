/*
 * Result view model for the doors-by-card-type listing. It passes the result rows to the report
 * base class and supplies a localized title.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    /// <summary>
    ///     Typed view for results
    /// </summary>
    public class ComponentListDoorsByCardTypeResultViewModel : ReportResultViewModelBase<DoorByCardTypeInfo>
    {
        public ComponentListDoorsByCardTypeResultViewModel(IEnumerable<DoorByCardTypeInfo> doorByCardTypeInfos)
            : base(doorByCardTypeInfos)
        {
        }

        public override string ReportTitle
        {
            // The title is looked up under the ComponentListCardTypeView resource key in the
            // current language, with Title and Text as further lookup arguments.
            get { return "ComponentListCardTypeView".GetResource("Title", "Text", LanguageContext.Instance.Current); }
        }
    }
}
