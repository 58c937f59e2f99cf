/*
 * Commissioning contract: reads commissioning records for a component or device association, adds
 * and updates them, sends a report by email, stores numbered pictures and moves a component into
 * not-done or requested state.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Models.Commissionings;

    public interface ICommissioningManager
    {
        /// <summary>
        /// The reference id is nullable in the reads, so callers may omit it.
        /// </summary>
        Task<CommissioningModel> GetAsync(int componentId, Int32? referenceId, CancellationToken cancellationToken);
        Task<IEnumerable<CommissioningModel>> GetListAsync(int componentId, Int32? referenceId, CancellationToken cancellationToken);
        Task<IEnumerable<CommissioningModel>> GetDeviceAssociationAsync(int deviceAssociationId, Int32? referenceId, CancellationToken cancellationToken);

        /// <summary>
        /// Adding a model yields an int, while adding a component result yields only a success
        /// flag.
        /// </summary>
        Task<int> AddAsync(CommissioningModel commissioning, CancellationToken cancellationToken);
        Task<bool> AddAsync(IComponentCommissioningResultModel result, CancellationToken cancellationToken);
        Task<bool> UpdateAsync(CommissioningModifyModel commissioning, CancellationToken cancellationToken);

        Task<bool> SendReportAsync(string destinationEmail, Int32? reportTemplateId, IEnumerable<int> componentIds, CancellationToken cancellationToken);

        #region Picture
        Task<CommissioningPictureModel> GetPictureAsync(int componentId, Int32? referenceId, int pictureNumber, CancellationToken cancellationToken);
        /// <summary>
        /// Unlike the picture read, upload requires a reference id and takes raw bytes rather than
        /// a model.
        /// </summary>
        Task<bool> AddPictureAsync(int componentId, int referenceId, int pictureNumber, byte[] picture, CancellationToken cancellationToken);
        #endregion

        Task<bool> SetNotDoneStateAsync(int componentId, CancellationToken cancellationToken);
        Task<bool> SetRequestedStateAsync(int componentId, CancellationToken cancellationToken);
    }
}
