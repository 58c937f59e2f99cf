using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Implements the <see cref="IEnrollmentManager"/> interface using the Entrapass SDK.
    /// </summary>
    /// <seealso cref="IEnrollmentManager" />
    public class EnrollmentManager : IEnrollmentManager
    {
        /// <summary>
        /// The smart service
        /// </summary>
        private readonly ISmartService smartService;

        /// <summary>
        /// The enrollement service
        /// </summary>
        private readonly IEnrollementService enrollementService;

        /// <summary>
        /// The command handler
        /// </summary>
        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnrollmentManager"/> class.
        /// </summary>
        /// <param name="smartService">The smart service.</param>
        public EnrollmentManager(ISmartService smartService) : this(smartService, EnrollementService.Current)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnrollmentManager"/> class.
        /// </summary>
        /// <param name="smartService">The smart service.</param>
        /// <param name="enrollementService">The enrollement service.</param>
        public EnrollmentManager(ISmartService smartService, IEnrollementService enrollementService)
        {
            // The session passed in is kept as is and later handed to every service call, so the
            // service itself holds no connection of its own.
            this.smartService = smartService;
            this.enrollementService = enrollementService;
            // The handler wraps every call of this manager and is built over the same session, so
            // it must be created after the field is set; each manager gets its own handler.
            this.commandHandler = new CommandHandler(this.smartService);
        }

        /// <summary>
        /// Gets the list asynchronous.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The list.</returns>
        public Task<IEnumerable<EnrollmentModel>> GetEnrollmentListAsync(CancellationToken cancellationToken) =>
            this.commandHandler.GetDefaultGetCommandHandler(ct => this.enrollementService.GetEnrollmentListAsync(this.smartService, ct)).ExecuteAsync(cancellationToken);
    }
}
