using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Client.Services;
using Renvenor.Entrapass.Entities;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Business.Services
{
    /// <summary>
    /// Serviço do operador.
    /// </summary>
    public class OperatorService : BusinessServiceBase, IOperatorService
    {
        #region Readonly Fields
        /// <summary>
        /// Assigned only in the constructor. Every operation in this service goes through this
        /// client after the session key is obtained.
        /// </summary>
        private readonly IOperatorRestService _operatorClient;

        #endregion

        /// <summary>
        /// Construtor do serviço do operador.
        /// </summary>
        /// <param name="identityContext">Contexto de identidade do operador.</param>
        /// <param name="operatorClient">Client de acesso ao contexto de comunicação com o web service de operador.</param>        
        public OperatorService(
            IOperatorRestService operatorClient,
            IIdentityContext<Entities.Operator> identityContext)
            : base(identityContext)
        {
            // The client is stored as given, with no null check, so a missing client only shows up
            // at the first operation.
            _operatorClient = operatorClient;
        }

        #region IOperatorService Members

        /// <summary>
        /// Obtém as informações de um operador.
        /// </summary>
        /// <param name="ct">Cancelation token.</param>
        /// <param name="id">Identificação do operador.</param>
        /// <returns>Informações do operador.</returns>
        public async Task<OperatorInfo> GetOperatorById(CancellationToken ct, int id)
        {
            // Obtém a chave de sessão.
            var key = await GetIdentitySessionKey(ct);

            // The same token is passed to both awaits, so a cancellation before the key is
            // obtained stops the call before any request reaches the web service.
            return await _operatorClient.GetOperatorById(ct, key, id);
        }

        /// <summary>
        /// Chama o web service para adiconar um <see cref="OperatorInfo"/>.
        /// </summary>
        /// <param name="ct">Cancelation token.</param>
        /// <param name="operatorToAdd"><see cref="OperatorInfo"/> a ser adicionado.</param>
        /// <returns>Identificação do operador, caso a adição tenha obtido sucesso.</returns>
        public async Task<int> AddOperator(CancellationToken ct, OperatorInfo operatorToAdd)
        {
            // Obtém a chave de sessão.
            var key = await GetIdentitySessionKey(ct);

            // Adiciona o operador.
            return await _operatorClient.AddOperator(ct, operatorToAdd, key);
        }

        /// <summary>
        /// Chama o web service para modificar um <see cref="OperatorInfo"/>.
        /// </summary>
        /// <param name="ct">Cancelation token.</param>
        /// <param name="operatorToModify"><see cref="OperatorInfo"/> a ser Modificado.</param>
        /// <returns>Identificação do operador, caso a modificação tenha obtido sucesso.</returns>
        public async Task<int> ModifyOperator(CancellationToken ct, OperatorInfo operatorToModify)
        {
            // Obtém a chave de sessão.
            var key = await GetIdentitySessionKey(ct);

            // Modifica o operador.
            return await _operatorClient.ModifyOperator(ct, operatorToModify, key);
        }

        /// <summary>
        /// Chama o web service para modificar um <see cref="OperatorInfo"/>.
        /// </summary>
        /// <param name="ct">Cancelation token.</param>
        /// <param name="operatorToModify"><see cref="OperatorInfo"/> a ser Modificado.</param>
        /// <returns>Identificação do operador, caso a modificação tenha obtido sucesso.</returns>
        public async Task<int> ModifyOperatorByLdapUniqueId(CancellationToken ct, OperatorInfo operatorToModify)
        {
            // Obtém a chave de sessão.
            var key = await GetIdentitySessionKey(ct);

            // Modifica o operador.
            return await _operatorClient.ModifyOperatorByLdapUniqueId(ct, operatorToModify, key);
        }

        /// <summary>
        /// Chama o web service para excluir um <see cref="OperatorInfo"/>.
        /// </summary>
        /// <param name="ct">Cancelation token.</param>
        /// <param name="idOperator">ID do operador a ser excluído.</param>
        public async Task DeleteOperator(CancellationToken ct, int idOperator)
        {
            // Obtém a chave de sessão.
            var key = await GetIdentitySessionKey(ct);

            // The key goes before the id for this client call, while add and modify pass it last.
            // Keep the argument order when editing these calls.
            await _operatorClient.DeleteOperator(ct, key, idOperator);
        }

        /// <summary>
        /// Chama o web service para excluir um <see cref="OperatorInfo"/>.
        /// </summary>
        /// <param name="ct">Cancelation token.</param>
        /// <param name="activeDirectoryId">ActiveDirectory Id.</param>
        /// <param name="ldapUniqueId">ObjectGuid do operador a ser excluído.</param>
        public async Task DeleteOperator(CancellationToken ct, int activeDirectoryId, System.Guid ldapUniqueId)
        {
            // Obtém a chave de sessão.
            var key = await GetIdentitySessionKey(ct);

            // The operator is named by the directory id and its directory unique id, not by the
            // internal id, so this overload needs no prior lookup. The client takes the key last
            // here, unlike the delete by id.
            await _operatorClient.DeleteOperatorByLdapUniqueId(ct, activeDirectoryId, ldapUniqueId, key);
        }
        #endregion

        /// <summary>
        /// Chama o web service com a execução do SaveOperatorPicture.
        /// </summary>
        /// <param name="ct">Cancelation token.</param>
        /// <param name="operatorId">Id do Operador.</param>
        /// <param name="image">Tratar para upload da imagem em Stream.</param>
        /// <param name="extension">Extensão do Arquivo.</param>
        public async Task SaveOperatorPicture(CancellationToken ct, int operatorId, System.IO.Stream image, string extension)
        {
            // The session key is fetched again on every call rather than cached in this service,
            // so each request carries the key of whoever is signed in at that moment.
            var key = await GetIdentitySessionKey(ct);
            // The stream is neither read nor disposed here, so the caller keeps ownership of it
            // and must leave it open until this task completes.
            await _operatorClient.SaveOperatorPicture(ct, key, operatorId, image, extension);
        }
    }
}
