using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator
{
    /// <summary>
    /// The operator editor (add or edit): the operator's names, login, password, e-mail, security
    /// level and workspace, and the welcome e-mails sent to a new operator.
    /// </summary>
    public class OperatorDetailViewModel : ViewModelBase
    {
        public OperatorInfoModel OperatorInfo
        {
            get => GetProperty<OperatorInfoModel>();
            private set => SetProperty(value);
        }

        /// <summary>
        /// The e-mail is mandatory while a welcome e-mail is to be sent.
        /// </summary>
        public bool IsEmailMandatory { get => GetProperty<bool>(); set => SetProperty(value); }

        public IList<SecurityLevelsFieldModel> SecurityLevels { get; private set; } = new List<SecurityLevelsFieldModel>();

        public IList<WorkspacesFieldModel> Workspaces { get; private set; } = new List<WorkspacesFieldModel>();

        public AccessExtendedRights RightsNeededToSave
        {
            set
            {
                SetProperty(value);
                SaveEnabled = Operator.OperatorRight.HasFlag(value);
            }
        }

        public bool SaveEnabled { get => GetProperty<bool>(); private set => SetProperty(value); }

        /// <summary>
        /// Loads the operator (a new one when no id) and the security levels and workspaces to choose from.
        /// </summary>
        public async Task Initialize(int? operatorId, CancellationToken cancellationToken)
        {
            SecurityLevels = (await ApplicationContext.OperatorService.GetSecurityLevelsAsync(cancellationToken)).ToList();
            Workspaces = (await ApplicationContext.OperatorService.GetWorkspacesAsync(cancellationToken)).ToList();
            OperatorInfo = operatorId.HasValue
                ? await ApplicationContext.OperatorService.GetAsync(operatorId.Value, cancellationToken)
                : new OperatorInfoModel { WebWelcomeEmail = OperatorWelcomeEmailOpt.None };
        }

        /// <summary>
        /// Adds the operator when it has no id yet, else updates it.
        /// </summary>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            return OperatorInfo.Id == 0
                ? await ApplicationContext.OperatorService.AddAsync(OperatorInfo, cancellationToken)
                : await ApplicationContext.OperatorService.UpdateAsync(OperatorInfo, cancellationToken);
        }
    }
}
