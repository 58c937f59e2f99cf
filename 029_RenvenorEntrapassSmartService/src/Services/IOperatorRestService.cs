/*
 * Contract for the REST operator calls. It reads an operator by numeric id or by LDAP guid and
 * directory id, adds and modifies with an int reply, deletes by either key and saves a picture
 * from a stream and file extension. Every call takes the session key, though its parameter
 * position differs between methods.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Client.Services
{
    public interface IOperatorRestService
    {
        Task<OperatorInfo> GetOperatorById(CancellationToken ct, Guid sessionKey, int idOperator);

        Task<OperatorInfo> GetOperatorByLdapUniqueId(CancellationToken ct, Guid sessionKey, Guid ldapGuid, int activeDirectoryId);

        Task<int> AddOperator(CancellationToken ct, OperatorInfo operatorToAdd, Guid sessionKey);

        Task<int> ModifyOperator(CancellationToken ct, OperatorInfo operatorToModify, Guid sessionKey);

        Task<int> ModifyOperatorByLdapUniqueId(CancellationToken ct, OperatorInfo operatorToModify, Guid sessionKey);

        Task DeleteOperator(CancellationToken ct, Guid sessionKey, int idOperator);

        Task DeleteOperatorByLdapUniqueId(CancellationToken ct, int activeDirectoryId, Guid ldapUniqueId, Guid sessionKey);

        Task SaveOperatorPicture(CancellationToken ct, Guid sessionKey, int operatorId, Stream image, string extension);
    }
}
