/*
 * Contract for reading, adding, modifying and deleting operators, either by numeric id or by
 * directory id and LDAP unique id, and for storing an operator's picture from a stream with its
 * file extension.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Services
{
    public interface IOperatorService
    {
        Task<OperatorInfo> GetOperatorById(CancellationToken ct, int id);

        Task<int> AddOperator(CancellationToken ct, OperatorInfo operatorToAdd);

        Task<int> ModifyOperator(CancellationToken ct, OperatorInfo operatorToModify);

        Task<int> ModifyOperatorByLdapUniqueId(CancellationToken ct, OperatorInfo operatorToModify);

        Task DeleteOperator(CancellationToken ct, int idOperator);

        Task DeleteOperator(CancellationToken ct, int activeDirectoryId, Guid ldapUniqueId);

        Task SaveOperatorPicture(CancellationToken ct, int operatorId, Stream image, string extension);
    }
}
