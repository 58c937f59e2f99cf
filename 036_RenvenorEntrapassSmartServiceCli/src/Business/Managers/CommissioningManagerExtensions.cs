/*
 * Gives ICommissioningManager callers shorter overloads for reading, adding, updating, reporting
 * on and photographing commissioning records. Each async overload fills in any omitted arguments
 * with a null referenceId, a null reportTemplateId or CancellationToken.None. It then ends at the
 * manager's token-taking method, so the manager's own behaviour is unchanged. Each synchronous
 * twin wraps the matching async overload in AsyncHelper.RunSync and returns its result. Overloads
 * chain: Get(manager, 7) calls GetAsync(7), which calls GetAsync(7, CancellationToken.None), which
 * calls manager.GetAsync(7, null, token).
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
	public static class CommissioningManagerExtensions
    {
        #region GetAsync

        /// <summary>
        /// Passes CancellationToken.None, so the request cannot be cancelled from this overload;
        /// referenceId may be null, which is what the shorter overloads pass.
        /// </summary>
        public static Task<CommissioningModel> GetAsync(this ICommissioningManager manager, int componentId, int? referenceId)
        {
            return manager.GetAsync(componentId, referenceId, CancellationToken.None);
        }

        /// <summary>
        /// Runs the async overload through AsyncHelper.RunSync and returns the model it yields; use
        /// the async form where the caller can await.
        /// </summary>
        public static CommissioningModel Get(this ICommissioningManager manager, int componentId, int? referenceId)
        {
            return AsyncHelper.RunSync(() => manager.GetAsync(componentId, referenceId));
        }

        /// <summary>
        /// Leaves out referenceId by passing null explicitly, but keeps the caller's token so
        /// cancellation still reaches the manager.
        /// </summary>
        public static Task<CommissioningModel> GetAsync(this ICommissioningManager manager, int componentId, CancellationToken cancellationToken)
        {
            return manager.GetAsync(componentId, null, cancellationToken);
        }

        /// <summary>
        /// Adds CancellationToken.None and routes through the token overload above, which supplies
        /// the null referenceId.
        /// </summary>
        public static Task<CommissioningModel> GetAsync(this ICommissioningManager manager, int componentId)
        {
            return manager.GetAsync(componentId, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous form of the lookup without a reference, ending at the manager's
        /// three-argument GetAsync with null and no cancellation.
        /// </summary>
        public static CommissioningModel Get(this ICommissioningManager manager, int componentId)
        {
            return AsyncHelper.RunSync(() => manager.GetAsync(componentId));
        }

        #endregion GetAsync

        #region GetDeviceAssociationAsync

        /// <summary>
        /// Follows the same pattern as GetAsync, but yields a sequence of commissioning models for
        /// one device association; no cancellation is possible through this overload.
        /// </summary>
        public static Task<IEnumerable<CommissioningModel>> GetDeviceAssociationAsync(this ICommissioningManager manager, int deviceAssociationId, int? referenceId)
        {
            return manager.GetDeviceAssociationAsync(deviceAssociationId, referenceId, CancellationToken.None);
        }

        public static IEnumerable<CommissioningModel> GetDeviceAssociation(this ICommissioningManager manager, int deviceAssociationId, int? referenceId)
        {
            return AsyncHelper.RunSync(() => manager.GetDeviceAssociationAsync(deviceAssociationId, referenceId));
        }

        public static Task<IEnumerable<CommissioningModel>> GetDeviceAssociationAsync(this ICommissioningManager manager, int deviceAssociationId, CancellationToken cancellationToken)
        {
            return manager.GetDeviceAssociationAsync(deviceAssociationId, null, cancellationToken);
        }

        public static Task<IEnumerable<CommissioningModel>> GetDeviceAssociationAsync(this ICommissioningManager manager, int deviceAssociationId)
        {
            // Called as a plain static method rather than with extension syntax. It still resolves
            // to the token overload just above, which passes a null referenceId.
            return GetDeviceAssociationAsync(manager, deviceAssociationId, CancellationToken.None);
        }

        public static IEnumerable<CommissioningModel> GetDeviceAssociation(this ICommissioningManager manager, int deviceAssociationId)
        {
            return AsyncHelper.RunSync(() => manager.GetDeviceAssociationAsync(deviceAssociationId));
        }

        #endregion GetDeviceAssociationAsync

        #region AddAsync

        /// <summary>
        /// Passes the model through unchanged; the int result is whatever the manager's AddAsync
        /// returns.
        /// </summary>
        public static Task<int> AddAsync(this ICommissioningManager manager, CommissioningModel commissioning)
        {
            return manager.AddAsync(commissioning, CancellationToken.None);
        }

        public static int Add(this ICommissioningManager manager, CommissioningModel commissioning)
        {
            return AsyncHelper.RunSync(() => manager.AddAsync(commissioning));
        }

        #endregion AddAsync

        #region UpdateAsync

        /// <summary>
        /// Takes the modify model rather than CommissioningModel; the bool result comes straight
        /// from the manager.
        /// </summary>
        public static Task<bool> UpdateAsync(this ICommissioningManager manager, CommissioningModifyModel commissioning)
        {
            return manager.UpdateAsync(commissioning, CancellationToken.None);
        }

        public static bool Update(this ICommissioningManager manager, CommissioningModifyModel commissioning)
        {
            return AsyncHelper.RunSync(() => manager.UpdateAsync(commissioning));
        }

        #endregion UpdateAsync

        #region SendReportAsync

        /// <summary>
        /// reportTemplateId may be null; componentIds is passed on as given, with no check here for
        /// null or empty.
        /// </summary>
        public static Task<bool> SendReportAsync(this ICommissioningManager manager, string destinationEmail, int? reportTemplateId, IEnumerable<int> componentIds)
        {
            return manager.SendReportAsync(destinationEmail, reportTemplateId, componentIds, CancellationToken.None);
        }

        public static bool SendReport(this ICommissioningManager manager, string destinationEmail, int? reportTemplateId, IEnumerable<int> componentIds)
        {
            return AsyncHelper.RunSync(() => manager.SendReportAsync(destinationEmail, reportTemplateId, componentIds));
        }

        /// <summary>
        /// Drops the template by passing null for reportTemplateId. Overload resolution picks this
        /// form because its third argument is a CancellationToken, not a sequence.
        /// </summary>
        public static Task<bool> SendReportAsync(this ICommissioningManager manager, string destinationEmail, IEnumerable<int> componentIds, CancellationToken cancellationToken)
        {
            return manager.SendReportAsync(destinationEmail, null, componentIds, cancellationToken);
        }

        /// <summary>
        /// Adds CancellationToken.None and goes through the overload above, so the template is null
        /// here too.
        /// </summary>
        public static Task<bool> SendReportAsync(this ICommissioningManager manager, string destinationEmail, IEnumerable<int> componentIds)
        {
            return manager.SendReportAsync(destinationEmail, componentIds, CancellationToken.None);
        }

        public static bool SendReport(this ICommissioningManager manager, string destinationEmail, IEnumerable<int> componentIds)
        {
            return AsyncHelper.RunSync(() => manager.SendReportAsync(destinationEmail, componentIds));
        }

        #endregion SendReportAsync

        #region GetPictureAsync

        /// <summary>
        /// pictureNumber is passed through with no range check; the picture model comes from the
        /// manager's four-argument GetPictureAsync.
        /// </summary>
        public static Task<CommissioningPictureModel> GetPictureAsync(this ICommissioningManager manager, int componentId, int? referenceId, int pictureNumber)
        {
            return manager.GetPictureAsync(componentId, referenceId, pictureNumber, CancellationToken.None);
        }

        public static CommissioningPictureModel GetPicture(this ICommissioningManager manager, int componentId, int? referenceId, int pictureNumber)
        {
            return AsyncHelper.RunSync(() => manager.GetPictureAsync(componentId, referenceId, pictureNumber));
        }

        /// <summary>
        /// Variant with a null referenceId; the caller's token is kept so the request can still be
        /// cancelled.
        /// </summary>
        public static Task<CommissioningPictureModel> GetPictureAsync(this ICommissioningManager manager, int componentId, int pictureNumber, CancellationToken cancellationToken)
        {
            return manager.GetPictureAsync(componentId, null, pictureNumber, cancellationToken);
        }

        public static Task<CommissioningPictureModel> GetPictureAsync(this ICommissioningManager manager, int componentId, int pictureNumber)
        {
            return manager.GetPictureAsync(componentId, pictureNumber, CancellationToken.None);
        }

        /// <summary>
        /// Synchronous form ending at manager.GetPictureAsync(componentId, null, pictureNumber,
        /// CancellationToken.None).
        /// </summary>
        public static CommissioningPictureModel GetPicture(this ICommissioningManager manager, int componentId, int pictureNumber)
        {
            return AsyncHelper.RunSync(() => manager.GetPictureAsync(componentId, pictureNumber));
        }

        #endregion GetPictureAsync

        #region AddPictureAsync

        /// <summary>
        /// Unlike the read overloads, referenceId here is a plain int, so no variant leaves it out;
        /// the byte array goes to the manager as is.
        /// </summary>
        public static Task<bool> AddPictureAsync(this ICommissioningManager manager, int componentId, int referenceId, int pictureNumber, byte[] picture)
        {
            return manager.AddPictureAsync(componentId, referenceId, pictureNumber, picture, CancellationToken.None);
        }

        public static bool AddPicture(this ICommissioningManager manager, int componentId, int referenceId, int pictureNumber, byte[] picture)
        {
            return AsyncHelper.RunSync(() => manager.AddPictureAsync(componentId, referenceId, pictureNumber, picture));
        }

        #endregion AddPictureAsync

        #region SetRequestedStateAsync

        /// <summary>
        /// Only the component id is needed; the bool result is the manager's.
        /// </summary>
        public static Task<bool> SetRequestedStateAsync(this ICommissioningManager manager, int componentId)
        {
            return manager.SetRequestedStateAsync(componentId, CancellationToken.None);
        }

        public static bool SetRequestedState(this ICommissioningManager manager, int componentId)
        {
            return AsyncHelper.RunSync(() => manager.SetRequestedStateAsync(componentId));
        }

        #endregion SetRequestedStateAsync
    }
}
