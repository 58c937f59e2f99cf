/*
 * Sends operator-related commands to the server. Each method builds one command query from its
 * arguments and runs it through the inherited CommandHandler with the caller's cancellation token.
 * For reads, it turns the returned DTO into a model with the inherited Map. Lists use the generic
 * GetListCommandQuery with ListOptions naming the component type, and other calls use dedicated
 * queries. Ids are sent as invariant-culture text, and every await uses ConfigureAwait(false).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Operators (their records, pictures and spaces), the accounts they may switch to, and their
    /// passwords.
    /// </summary>
    public class OperatorService : ServiceBase, IOperatorService
    {
        /// <summary>
        /// Only hands the session to the base class, which is where the SmartService and
        /// CommandHandler used below come from.
        /// </summary>
        public OperatorService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// The extra-field flags reach ListOptions for ComponentType.Operator as the string array
        /// that ToStringArray() builds from them.
        /// </summary>
        public async Task<IEnumerable<OperatorInfoFieldModel>> GetListAsync(OperatorInfoExtraFieldType extraFields = OperatorInfoExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<OperatorInfoFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Operator) { ExtraFields = extraFields.ToStringArray() }), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<LightAccountModel>> GetAccountsAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<LightAccountModel>>(await CommandHandler.ExecuteGetAsync(new GetAccountsCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Uses the same generic list query, but for ComponentType.Account and without extra
        /// fields. The rows are mapped to MasterAccountFieldModel rather than the LightAccountModel
        /// that GetAccountsAsync yields.
        /// </summary>
        public async Task<IEnumerable<MasterAccountFieldModel>> GetAccountHierarchyAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<MasterAccountFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetListCommandQuery(new ListOptions(ComponentType.Account)), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Without an operator id, the picture of the logged-in operator.
        /// </summary>
        public async Task<CommandResultModel> GetPictureAsync(int? operatorId = null, int? pictureVersion = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The id falls back from the argument to the logged-in operator's OperatorID, then to
            // 0. For example, with operatorId null and a session operator of 12, the query asks
            // for 12. A missing pictureVersion stays null rather than becoming text.
            var query = new GetOperatorPictureCommandQuery(operatorId ?? SmartService.Operator.OperatorID ?? 0, pictureVersion?.ToStringInvariant());
            return Map<CommandResultModel>(await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false));
        }

        public async Task<IEnumerable<SecurityLevelsFieldModel>> GetSecurityLevelsAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<SecurityLevelsFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetSecurityLevelsCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<WorkspacesFieldModel>> GetWorkspacesAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<WorkspacesFieldModel>>(await CommandHandler.ExecuteGetAsync(new GetWorkspacesCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Returns raw bytes with no mapping, and the handler's task is returned without being
        /// awaited.
        /// </summary>
        public Task<byte[]> GetSpace(int operatorId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteGetAsync(new GetOperatorSpaceCommandQuery(operatorId), cancellationToken);

        public async Task<OperatorInfoModel> GetAsync(int operatorId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<OperatorInfoModel>(await CommandHandler.ExecuteGetAsync(new GetOperatorInfoCommandQuery(operatorId, null, null), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Sends 0 as the numeric id and instead fills the directory id, as invariant text, and the
        /// Guid in its default hyphenated form. The id-only overload above leaves those two slots
        /// null.
        /// </summary>
        public async Task<OperatorInfoModel> GetAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<OperatorInfoModel>(await CommandHandler.ExecuteGetAsync(new GetOperatorInfoCommandQuery(0, activeDirectoryId.ToStringInvariant(), ldapId.ToString()), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The id the server gives the new operator is set on the model.
        /// </summary>
        public async Task<bool> AddAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The id returned by ExecuteAddAsync overwrites the caller's model Id, so the same
            // object can be passed to UpdateAsync next. True is returned whenever the call
            // completes, so a failure reaches the caller only as an exception.
            operatorInfo.Id = await CommandHandler.ExecuteAddAsync(new AddOperatorInfoCommandQuery("0", Map<OperatorInfoDto>(operatorInfo)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public async Task<bool> UpdateAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Needs operatorInfo.Id to be set, as AddAsync or GetAsync leaves it. The handler's
            // result is never looked at, and true is returned once the call completes.
            await CommandHandler.ExecuteUpdateAsync(new UpdateOperatorInfoCommandQuery(operatorInfo.Id.ToStringInvariant(), Map<OperatorInfoDto>(operatorInfo)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public async Task<bool> UpdatePictureAsync(int operatorId, Stream picture, string pictureExtension, CancellationToken cancellationToken = default(CancellationToken))
        {
            // picture.Length is read before the query is built, so a stream that cannot report its
            // length throws here. Returns true only for a non-null result that carries no fault.
            var result = await CommandHandler.ExecuteUpdateAsync(new SetOperatorPictureCommandQuery(operatorId.ToStringInvariant(), picture.Length.ToStringInvariant(), pictureExtension, picture), cancellationToken).ConfigureAwait(false);
            return result != null && !result.HasFault;
        }

        /// <summary>
        /// No operator id is sent, only the old and new passwords, and any update result is dropped
        /// behind the plain Task.
        /// </summary>
        public Task ChangePasswordAsync(string oldPassword, string newPassword, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteUpdateAsync(new ChangePasswordCommandQuery(oldPassword, newPassword), cancellationToken);

        public Task<bool> DeleteAsync(int operatorId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteOperatorInfoCommandQuery(operatorId), cancellationToken);

        public Task<bool> DeleteAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteOperatorInfoByLdapIdCommandQuery(ldapId, activeDirectoryId), cancellationToken);

        /// <summary>
        /// Asked before any login, of the given system: sends the password of the operator with
        /// that e-mail address to it.
        /// </summary>
        public Task EmailPasswordAsync(ISystem system, string email, LanguageType languageBypassCode = LanguageType.None, CancellationToken cancellationToken = default(CancellationToken))
            => new EmailPasswordCommandQuery(email, ((int)languageBypassCode).ToStringInvariant()).ExecuteAsync(system, null, cancellationToken);
    }
}
