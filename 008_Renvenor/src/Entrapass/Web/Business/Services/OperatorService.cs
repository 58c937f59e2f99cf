/*
 * Forwards operator requests to the service context and keeps the logged operator's saved
 * workspaces in memory. GetOperatorSpaceAsync loads them from UTF-8 JSON into Workspaces.
 * OperatorSpace and SetFloatingWindowOperatorSpace then read and change the active entry inside
 * that object, so GetOperatorSpaceAsync must run first for them to act on stored data. The
 * remaining methods pass straight through to context.Operator.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.Web.Business.Models;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access operators and the logged operator's saved spaces
    /// </summary>
    public class OperatorService
    {
        private readonly ISmartServiceContext context;

        public OperatorService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// The spaces read by the last GetOperatorSpaceAsync.
        /// </summary>
        public WorkspacesModel Workspaces { get; private set; } = new WorkspacesModel();

        /// <summary>
        /// The active account's space; setting it replaces that space, null removes it.
        /// </summary>
        public OperatorSpaceModel OperatorSpace
        {
            get => Workspaces.ActiveOperatorSpace;
            set
            {
                // The current active space is removed before the new one is added, so setting a
                // space replaces the old entry instead of adding a second one. With no active
                // space there is nothing to remove.
                var active = Workspaces.ActiveOperatorSpace;
                if (active != null)
                {
                    Workspaces.OperatorSpaces.Remove(active);
                }

                if (value != null)
                {
                    // The new space is stamped with the active account and marked active before it
                    // joins the list.
                    value.AccountId = Workspaces.ActiveAccount;
                    value.Active = true;
                    Workspaces.OperatorSpaces.Add(value);
                }
            }
        }

        /// <summary>
        /// Reads the operator's spaces that the server keeps (JSON text) and returns the active
        /// one; an operator with none gets null.
        /// </summary>
        public async Task<OperatorSpaceModel> GetOperatorSpaceAsync(int operatorId, CancellationToken cancellationToken)
        {
            byte[] space = await context.Operator.GetSpace(operatorId, cancellationToken);
            // Null or empty bytes, or JSON that deserializes to null such as the text null, fall
            // back to an empty WorkspacesModel, so Workspaces is never left null.
            Workspaces = (space != null && space.Length > 0 ? JsonConvert.DeserializeObject<WorkspacesModel>(Encoding.UTF8.GetString(space)) : null) ?? new WorkspacesModel();
            return Workspaces.ActiveOperatorSpace;
        }

        public void SetFloatingWindowOperatorSpace(IEnumerable<WindowCustomization> floatingWindows)
        {
            // Changes the active space in place, so the new windows become part of Workspaces
            // without reassigning OperatorSpace. OperatorSpace is read here with no null check, so
            // an active space must already exist.
            OperatorSpace.FloatingWindows = floatingWindows;
        }

        public async Task<IEnumerable<OperatorInfoFieldModel>> GetListAsync(OperatorInfoExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            return await context.Operator.GetListAsync(extraFields, cancellationToken);
        }

        public async Task<IEnumerable<SecurityLevelsFieldModel>> GetSecurityLevelsAsync(CancellationToken cancellationToken)
        {
            return await context.Operator.GetSecurityLevelsAsync(cancellationToken);
        }

        public async Task<IEnumerable<WorkspacesFieldModel>> GetWorkspacesAsync(CancellationToken cancellationToken)
        {
            return await context.Operator.GetWorkspacesAsync(cancellationToken);
        }

        public async Task<OperatorInfoModel> GetAsync(int operatorId, CancellationToken cancellationToken)
        {
            return await context.Operator.GetAsync(operatorId, cancellationToken);
        }

        public async Task<bool> AddAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken)
        {
            return await context.Operator.AddAsync(operatorInfo, cancellationToken);
        }

        public async Task<bool> UpdateAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken)
        {
            return await context.Operator.UpdateAsync(operatorInfo, cancellationToken);
        }

        public async Task<bool> DeleteAsync(int operatorId, CancellationToken cancellationToken)
        {
            return await context.Operator.DeleteAsync(operatorId, cancellationToken);
        }

        public async Task<CommandResultModel> GetPictureAsync(int? operatorId, CancellationToken cancellationToken)
        {
            // A null operatorId is forwarded as it is; the token is passed by parameter name.
            return await context.Operator.GetPictureAsync(operatorId, cancellationToken: cancellationToken);
        }
    }
}
