/*
 * Stores a MAC address and, on Execute, sends it to IEnrollmentService.DeleteEnrollment with the
 * current operator's SdKey. The resulting data is wrapped by ErrorsAsExceptions, as in the other
 * commands.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Enrollment
{
    /// <summary>
    /// Deletes the enrollment of the controller with that MAC address.
    /// </summary>
    public class DeleteEnrollmentCommand : IAsyncCommand<RenvenorContext>
    {
        /// <summary>
        /// Passed on as given: the address is not normalized or validated here, so its format must
        /// match what the service expects.
        /// </summary>
        private readonly string macAddress;

        public DeleteEnrollmentCommand(string macAddress, RenvenorContext context)
        {
            this.macAddress = macAddress;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IEnrollmentService>()
                .DeleteEnrollment(Context.Operator.SdKey, macAddress)
                .ErrorsAsExceptions();
        }
    }
}
