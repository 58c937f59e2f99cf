using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Used to manage operators calls made to the SmartService.
    /// </summary>
    public interface IOperatorService
    {
        /// <summary>
        /// Get a collection of <see cref="OperatorInfoFieldModel"/>
        /// </summary>
        Task<IEnumerable<OperatorInfoFieldModel>> GetListAsync(OperatorInfoExtraFieldType extraFields = OperatorInfoExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a collection of <see cref="LightAccountModel"/>
        /// </summary>
        Task<IEnumerable<LightAccountModel>> GetAccountsAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a collection of <see cref="MasterAccountFieldModel"/>
        /// </summary>
        Task<IEnumerable<MasterAccountFieldModel>> GetAccountHierarchyAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get the picture of a specified operator. If the operator ID and picture VersionId are specified
        /// then only the ID will be used to retrieve the picture
        /// </summary>
        Task<CommandResultModel> GetPictureAsync(int? operatorId = null, int? pictureVersion = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a collection of <see cref="SecurityLevelsFieldModel"/>
        /// </summary>
        Task<IEnumerable<SecurityLevelsFieldModel>> GetSecurityLevelsAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get a collection of <see cref="WorkspacesFieldModel"/>
        /// </summary>
        Task<IEnumerable<WorkspacesFieldModel>> GetWorkspacesAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get the available workspaces for a given operator
        /// </summary>
        Task<byte[]> GetSpace(int operatorId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get an existing <see cref="OperatorInfoModel"/>
        /// </summary>
        Task<OperatorInfoModel> GetAsync(int operatorId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get an existing active directory user's <see cref="OperatorInfoModel"/>
        /// </summary>
        Task<OperatorInfoModel> GetAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Adds a new operator
        /// </summary>
        Task<bool> AddAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Update an operator
        /// </summary>
        Task<bool> UpdateAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Update an operator's picture
        /// </summary>
        Task<bool> UpdatePictureAsync(int operatorId, Stream picture, string pictureExtension, CancellationToken cancellationToken = default(CancellationToken));


        /// <summary>
        /// Performs an Operator's password change
        /// </summary>
        Task ChangePasswordAsync(string oldPassword, string newPassword, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes an operator
        /// </summary>
        Task<bool> DeleteAsync(int operatorId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes an active directory user
        /// </summary>
        Task<bool> DeleteAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Email's operator password. This functionality is performed by the Entrapass Gateway
        /// </summary>
        Task EmailPasswordAsync(ISystem system, string email, LanguageType languageBypassCode = LanguageType.None, CancellationToken cancellationToken = default(CancellationToken));
    }
}
