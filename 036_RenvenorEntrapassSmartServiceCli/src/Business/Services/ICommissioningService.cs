/*
 * Declares the commissioning operations for components. These cover reading results as lists,
 * single items or typed result models, with or without pictures; adding results and pictures;
 * updating; changing a component's state; and e-mailing reports. Most members take an optional
 * referenceId, null by default, alongside the component id.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Commissioning results of components, their pictures, states and reports.
    /// </summary>
    public interface ICommissioningService
    {
        Task<IEnumerable<CommissioningModel>> GetListAsync(int componentId, int? referenceId = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<CommissioningModel>> GetAsync(int componentId, int? referenceId = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The new() constraint lets an implementation create the requested result type itself, so
        /// T must have a public parameterless constructor.
        /// </summary>
        Task<T> GetAsync<T>(int componentId, int? referenceId = null, CancellationToken cancellationToken = default(CancellationToken)) where T : IComponentCommissioningResultModel, new();

        Task<CommissioningModel> GetFirstAsync(int componentId, int? referenceId = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// This variant returns the typed result with its pictures. LoadPicturesAsync instead fills
        /// pictures into a result the caller already holds.
        /// </summary>
        Task<T> GetWithPicturesAsync<T>(int componentId, int? referenceId = null, CancellationToken cancellationToken = default(CancellationToken)) where T : IComponentCommissioningResultModel, new();

        Task<IEnumerable<CommissioningModel>> GetDeviceAssociationAsync(int deviceAssociationId, int? referenceId = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<IEnumerable<CommissioningReportHierarchyTreeModel>> GetReportHierarchyTreeAsync(CommissioningReportHierarchyTreeOptions options, CancellationToken cancellationToken = default(CancellationToken));

        Task<CommissioningPictureModel> GetPictureAsync(int componentId, int pictureNumber, int? referenceId = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> AddAsync(CommissioningModel commissioning, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// A result can be added either as a CommissioningModel or as any
        /// IComponentCommissioningResultModel, the interface the generic reads are constrained to.
        /// </summary>
        Task<bool> AddAsync(IComponentCommissioningResultModel result, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Pictures are added under a required referenceId and a picture number, the same
        /// component, number and reference that GetPictureAsync takes. The byte array overload
        /// below takes the same arguments.
        /// </summary>
        Task<bool> AddPictureAsync(int componentId, int referenceId, int pictureNumber, Stream picture, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> AddPictureAsync(int componentId, int referenceId, int pictureNumber, byte[] picture, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> UpdateAsync(CommissioningModifyModel commissioning, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The report overloads differ only in signatures: none here, byte arrays in the next one,
        /// streams in the last. reportTemplateId stays null unless a template is chosen.
        /// </summary>
        Task<bool> SendReportAsync(string destinationEmail, IEnumerable<int> componentIds, int? reportTemplateId = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> SendReportAsync(string destinationEmail, IEnumerable<int> componentIds, string customerName, byte[] customerSignature, string technicianName, byte[] technicianSignature, int? reportTemplateId = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> SendReportAsync(string destinationEmail, IEnumerable<int> componentIds, string customerName, Stream customerSignature, string technicianName, Stream technicianSignature, int? reportTemplateId = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The two state setters take only the component id, with no reference id.
        /// </summary>
        Task<bool> SetNotDoneStateAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken));

        Task<bool> SetRequestedStateAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken));

        Task LoadPicturesAsync(IComponentCommissioningResultModel commissioning, CancellationToken cancellationToken = default(CancellationToken));
    }
}
