/*
 * Declares the asynchronous contract for operators: listing them with extra fields, reading,
 * adding, updating and deleting them, and replacing an operator's picture. Read and delete each
 * also accept an LDAP Guid with an activeDirectoryId in place of the int operator id. Every member
 * takes a CancellationToken last.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;

    public interface IOperatorManager
    {
        Task<IEnumerable<OperatorInfoFieldModel>> GetListAsync(OperatorInfoExtraFieldType extraFields, CancellationToken cancellationToken);

        Task<OperatorInfoModel> GetAsync(int operatorId, CancellationToken cancellationToken);

        /// <summary>
        /// Looks an operator up by the pair of an LDAP Guid and an activeDirectoryId instead of the
        /// int operatorId.
        /// </summary>
        Task<OperatorInfoModel> GetAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken);

        Task<bool> AddAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken);

        Task<bool> UpdateAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken);

        /// <summary>
        /// The picture arrives as a Stream with its file extension passed as a separate string,
        /// since the stream alone carries no name.
        /// </summary>
        Task<bool> UpdatePictureAsync(int operatorId, Stream picture, string extension, CancellationToken cancellationToken);

        Task<bool> DeleteAsync(int operatorId, CancellationToken cancellationToken);

        Task<bool> DeleteAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken);
    }
}
