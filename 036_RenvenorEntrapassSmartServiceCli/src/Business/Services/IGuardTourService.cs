/*
 * Declares the asynchronous guard-tour queries for data roots and owner lists, each of which can
 * be cancelled through an optional token that defaults to none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.GuardTour;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IGuardTourService
    {
        /// <summary>
        /// Data Root差查詢
        /// </summary>
        Task<IEnumerable<DataRootModel>> GetDataRootsAsync(CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<GuardTourModel>> GetListOwnerAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This overload takes an owner id and returns the same GuardTourModel shape as the
        /// overload without arguments.
        /// </summary>
        Task<IEnumerable<GuardTourModel>> GetListOwnerAsync(int ownerId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
