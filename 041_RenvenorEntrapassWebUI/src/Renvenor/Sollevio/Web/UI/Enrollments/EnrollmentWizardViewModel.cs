/*
 * Holds the enrollment controller that the wizard edits, and submits it through the application's
 * enrollment service.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;

namespace Renvenor.Entrapass.Web.UI.Enrollments
{
    public class EnrollmentWizardViewModel : ViewModelBase
    {
        #region Constructors

        public EnrollmentWizardViewModel() { }
        #endregion

        #region Properties

        public EnrollmentControllerModel EnrollmentController
        {
            get { return GetProperty<EnrollmentControllerModel>(); }
            set { SetProperty(value); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sends EnrollmentController as it is at the moment of the call and returns the service's
        /// boolean result. The token is passed on so the caller can cancel the request.
        /// </summary>
        public async Task<bool> AddEnrollment(CancellationToken cancellationToken)
        {
            return await ApplicationContext.EnrollmentService.AddAsync(EnrollmentController, cancellationToken);
        }
        #endregion
    }
}
