/*
 * Lists, reads, adds, updates and deletes operators, and replaces an operator's picture, by
 * wrapping calls to an operator service or a generic list service in handlers from a
 * CommandHandler tied to one smart service. Most methods return the handler's task directly;
 * listing instead awaits it and maps each item to an OperatorInfoFieldModel. Operators are
 * addressed either by integer id or by an LDAP Guid together with an Active Directory id. The
 * extension class adds token-free async overloads that pass CancellationToken.None, and
 * synchronous overloads that block on them through AsyncHelper.RunSync.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public class OperatorManager : IOperatorManager
    {
        private readonly ISmartService smartService;
        private readonly IOperatorService operatorService;
        private readonly IGenericService genericService;
        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Uses OperatorService.Current and GenericService.Current; the three-argument constructor
        /// lets a caller substitute either service.
        /// </summary>
        public OperatorManager(ISmartService smartService)
            : this(smartService, OperatorService.Current, GenericService.Current)
        {
        }

        public OperatorManager(ISmartService smartService, IOperatorService operatorService, IGenericService genericService)
        {
            this.smartService = smartService;
            this.operatorService = operatorService;
            this.genericService = genericService;
            // Built from the same smart service that the delegates pass on, so handlers and
            // service calls share one instance.
            commandHandler = new CommandHandler(smartService);
        }

        public async Task<IEnumerable<OperatorInfoFieldModel>> GetListAsync(OperatorInfoExtraFieldType extraFields, CancellationToken cancellationToken)
        {
            // Listing goes through the generic service with ComponentType.Operator rather than the
            // operator service. The extra-field flags are turned into strings with ToStringArray
            // for the request options.
            ListOptions listOptions = new ListOptions(ComponentType.Operator)
            {
                ExtraFields = extraFields.ToStringArray()
            };
            var handler = commandHandler.GetDefaultGetCommandHandler(ct => genericService.GetListAsync(smartService, listOptions, ct));

            // ConfigureAwait(false) lets the mapping below run without returning to the caller's
            // synchronization context, which matters when the synchronous extension blocks on this
            // task.
            var operatorCollection = await handler.ExecuteAsync(cancellationToken).ConfigureAwait(false);

            // Each raw item is mapped once through OperatorInfoModelsMap.ToModel and copied into
            // an array, so callers get a materialized result rather than a lazy query. An empty
            // collection gives an empty array, and a null one makes Select throw
            // ArgumentNullException.
            return operatorCollection.Select(OperatorInfoModelsMap.ToModel).ToArray();
        }

        public Task<OperatorInfoModel> GetAsync(int operatorId, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultGetCommandHandler(ct => operatorService.GetAsync(smartService, operatorId, ct));
            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Looks an operator up by its LDAP Guid and Active Directory id instead of the integer
        /// operator id, through the same default get handler.
        /// </summary>
        public Task<OperatorInfoModel> GetAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken)
        {
            var handler =
                commandHandler.GetDefaultGetCommandHandler(
                    ct => operatorService.GetAsync(smartService, ldapId, activeDirectoryId, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> AddAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultAddCommandHandler(ct => operatorService.AddAsync(smartService, operatorInfo, ct));
            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> UpdateAsync(OperatorInfoModel operatorInfo, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultUpdateCommandHandler(ct => operatorService.UpdateAsync(smartService, operatorInfo, ct));
            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// The picture stream and extension are handed to the service as given; this method itself
        /// neither reads nor disposes the stream.
        /// </summary>
        public Task<bool> UpdatePictureAsync(int operatorId, Stream picture, string extension, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultUpdateCommandHandler(ct => operatorService.UpdatePictureAsync(smartService, operatorId, picture, extension, ct));
            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> DeleteAsync(int operatorId, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultDeleteCommandHandler(ct => operatorService.DeleteAsync(smartService, operatorId, ct));
            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> DeleteAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken)
        {
            var handler =
                      commandHandler.GetDefaultDeleteCommandHandler(
                          ct => operatorService.DeleteAsync(smartService, ldapId, activeDirectoryId, ct));

            // Unlike the integer-id DeleteAsync, this overload wraps the delete handler in an
            // InvalidPrimaryKeyCommandHandler constructed with true. It returns that wrapper's
            // task instead of the delete handler's own.
            InvalidPrimaryKeyCommandHandler<bool> invalidKeyHandler = new InvalidPrimaryKeyCommandHandler<bool>(true, handler);
            return invalidKeyHandler.ExecuteAsync(cancellationToken);
        }
    }

    #region Extensions

    /// <summary>
    /// Convenience overloads for IOperatorManager. Each async one fills in CancellationToken.None,
    /// and each synchronous one blocks on the matching async overload through AsyncHelper.RunSync.
    /// </summary>
    public static class OperatorManagerExtensions
    {
        #region GetList

        public static Task<IEnumerable<OperatorInfoFieldModel>> GetListAsync(this IOperatorManager manager, OperatorInfoExtraFieldType extraFields)
        {
            return manager.GetListAsync(extraFields, CancellationToken.None);
        }

        public static IEnumerable<OperatorInfoFieldModel> GetList(this IOperatorManager manager, OperatorInfoExtraFieldType extraFields)
        {
            // The lambda captures extraFields so RunSync gets a parameterless delegate that calls
            // the token-free overload above.
            return AsyncHelper.RunSync(() => manager.GetListAsync(extraFields));
        }

        #endregion

        #region Get

        public static Task<OperatorInfoModel> GetAsync(this IOperatorManager manager, int operatorId)
        {
            return manager.GetAsync(operatorId, CancellationToken.None);
        }

        public static OperatorInfoModel Get(this IOperatorManager manager, int operatorId)
        {
            return AsyncHelper.RunSync(() => manager.GetAsync(operatorId));
        }

        public static Task<OperatorInfoModel> GetAsync(this IOperatorManager manager, Guid ldapId, int activeDirectoryId)
        {
            return manager.GetAsync(ldapId, activeDirectoryId, CancellationToken.None);
        }

        public static OperatorInfoModel Get(this IOperatorManager manager, Guid ldapId, int activeDirectoryId)
        {
            return AsyncHelper.RunSync(() => manager.GetAsync(ldapId, activeDirectoryId));
        }

        #endregion

        #region Add

        public static Task<bool> AddAsync(this IOperatorManager manager, OperatorInfoModel operatorInfo)
        {
            return manager.AddAsync(operatorInfo, CancellationToken.None);
        }

        public static bool Add(this IOperatorManager manager, OperatorInfoModel operatorInfo)
        {
            return AsyncHelper.RunSync(() => manager.AddAsync(operatorInfo));
        }

        #endregion

        #region Update

        public static Task<bool> UpdateAsync(this IOperatorManager manager, OperatorInfoModel operatorInfo)
        {
            return manager.UpdateAsync(operatorInfo, CancellationToken.None);
        }

        public static bool Update(this IOperatorManager manager, OperatorInfoModel operatorInfo)
        {
            return AsyncHelper.RunSync(() => manager.UpdateAsync(operatorInfo));
        }

        #endregion

        #region Delete

        public static Task<bool> DeleteAsync(this IOperatorManager manager, int operatorId)
        {
            return manager.DeleteAsync(operatorId, CancellationToken.None);
        }

        public static bool Delete(this IOperatorManager manager, int operatorId)
        {
            return AsyncHelper.RunSync(() => manager.DeleteAsync(operatorId));
        }

        /// <summary>
        /// Routes to the manager's Guid-based delete, so when the manager is an OperatorManager the
        /// InvalidPrimaryKeyCommandHandler wrapping applies here and to the synchronous Delete
        /// below.
        /// </summary>
        public static Task<bool> DeleteAsync(this IOperatorManager manager, Guid ldapId, int activeDirectoryId)
        {
            return manager.DeleteAsync(ldapId, activeDirectoryId, CancellationToken.None);
        }

        public static bool Delete(this IOperatorManager manager, Guid ldapId, int activeDirectoryId)
        {
            return AsyncHelper.RunSync(() => manager.DeleteAsync(ldapId, activeDirectoryId));
        }

        #endregion
    }
    #endregion
}
