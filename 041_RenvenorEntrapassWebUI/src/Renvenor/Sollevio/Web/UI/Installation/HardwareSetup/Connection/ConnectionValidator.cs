/*
 * FluentValidation rules for a hardware connection form, chosen by connection type. For any type
 * other than Local, each network field must be non-empty and match either the dotted-quad pattern
 * or the three-pair hardware address pattern. For Local, the serial communication port and the
 * numeric port are checked instead. Primary language and gateway selection are required for every
 * type. Three whole-model custom rules add failures under named properties through the context.
 */
using FluentValidation;
using System.Text.RegularExpressions;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
    /// <summary>
    /// Validation rules for the connection view model.
    /// </summary>
    public class ConnectionValidator : AbstractValidator<ConnectionViewModel>
    {
        #region Private Consts

        private const string IpAddressRegex = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";

        /// <summary>
        /// Three hex pairs joined by colons or hyphens, and the separators may be mixed: "0A:1b-FF"
        /// passes, "0A:1B" fails.
        /// </summary>
        private const string HalfMacAddressRegex = @"^([0-9a-fA-F]{2}[:-]){2}([0-9a-fA-F]{2})$";

        /// <summary>
        /// Both bounds are inclusive, so 0 and 65535 pass and 65536 fails.
        /// </summary>
        private const int PortMinimumValue = 0;

        private const int PortMaximumValue = 65535;

        #endregion

        /// <summary>
        /// Initializes a new instance of <see cref="ConnectionValidator"/>.
        /// </summary>
        public ConnectionValidator()
        {
            this.RuleFor(model => model.PrimaryLanguage).NotEmpty().WithMessage(SR.RequiredField);
            this.RuleFor(model => model.GatewaySelectedItem).NotNull().WithMessage(SR.RequiredField);

            // NotEmpty and Matches are separate rules, so an empty string can fail both, while a
            // null value is reported only by NotEmpty because the regex check lets null through.
            this.RuleFor(model => model.MacAddress).NotEmpty().When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidMacAddressErrorMEssage);
            this.RuleFor(model => model.MacAddress).Matches(HalfMacAddressRegex).When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidMacAddressErrorMEssage);
            this.RuleFor(model => model.IpAddress).NotEmpty().When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidIpAddressErrorMessage);
            this.RuleFor(model => model.IpAddress).Matches(new Regex(IpAddressRegex)).When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidIpAddressErrorMessage);
            this.RuleFor(model => model.SubnetMask).NotEmpty().When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidIpAddressErrorMessage);
            // A bad subnet mask format gets its own message, but an empty mask reuses the generic
            // IP address message.
            this.RuleFor(model => model.SubnetMask).Matches(new Regex(IpAddressRegex)).When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidSubnetMaskErrorMessage);
            this.RuleFor(model => model.GatewayRouter).NotEmpty().When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidIpAddressErrorMessage);
            this.RuleFor(model => model.GatewayRouter).Matches(new Regex(IpAddressRegex)).When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidIpAddressErrorMessage);
            this.RuleFor(model => model.CorporateDomainNameServer).NotEmpty().When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidIpAddressErrorMessage);
            this.RuleFor(model => model.CorporateDomainNameServer).Matches(new Regex(IpAddressRegex)).When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidIpAddressErrorMessage);
            this.RuleFor(model => model.GatewayIpAddress).NotEmpty().When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidIpAddressErrorMessage);
            this.RuleFor(model => model.GatewayIpAddress).Matches(new Regex(IpAddressRegex)).When(model => model.ConnectionType != ConnectionType.Local).WithMessage(SR.InvalidIpAddressErrorMessage);

            // Each custom rule receives the whole model and names the failing property itself, so
            // its error lands on that field rather than on the model.
            this.RuleFor(x => x).Custom(DomainNameValidation);
            this.RuleFor(x => x).Custom(CommunicationPortValidation);
            this.RuleFor(x => x).Custom(BillingZipCodeValidation);
        }

        /// <summary>
        /// Custom validation rule for communication port property.
        /// </summary>
        /// <param name="viewModel">ConnectionViewModel instance.</param>
        /// <param name="context">Validation context.</param>
        private void CommunicationPortValidation(ConnectionViewModel viewModel, FluentValidation.Validators.CustomContext context)
        {
            if (viewModel.ConnectionType == ConnectionType.Local)
            {
                // The occupancy check runs only for a new connection (Id 0) or when the serial
                // port differs from PreviousSerialPort, so an existing connection that keeps its
                // own port is not flagged.
                var validCommPort = viewModel.PreviousSerialPort != viewModel.ConnectionModel.SerialPort || viewModel.ConnectionModel.Id == 0;
                if (validCommPort)
                {
                    var commPortValue = viewModel.CommunicationPort.ToInt16();
                    // A null device list skips the check. Otherwise a value missing from the list
                    // is reported as already used.
                    if (viewModel.SerialDeviceList != null && !viewModel.SerialDeviceList.Contains(commPortValue))
                    {
                        context.AddFailure("CommunicationPort", SR.CommunicationPortAlreadyUsed);
                    }
                }

                // Parsing comes before the range test: "abc" or null gives WrongFormat, while "-1"
                // and "70000" parse but fail the range check.
                var isPortInt = int.TryParse(viewModel.Port, out var portNumber);
                if (!isPortInt)
                {
                    context.AddFailure("Port", SR.WrongFormat);
                }
                else if (portNumber < PortMinimumValue || portNumber > PortMaximumValue)
                {
                    context.AddFailure("Port", SR.ConnectionPortRangeValidation);
                }
            }
        }

        /// <summary>
        /// Custom rule for domain name validation.
        /// </summary>
        /// <param name="viewModel">ConnectionViewModel instance.</param>
        /// <param name="context">Validation context.</param>
        private void DomainNameValidation(ConnectionViewModel viewModel, FluentValidation.Validators.CustomContext context)
        {
            // The domain name is required only when the flag is exactly true and the connection is
            // not Local.
            if (viewModel.DomainNameChecked == true && viewModel.ConnectionType != ConnectionType.Local && string.IsNullOrEmpty(viewModel.DomainName))
            {
                context.AddFailure("DomainName", SR.RequiredField);
            }
        }

        /// <summary>
        /// Custom rule for billing ZIP code validation.
        /// </summary>
        /// <param name="viewModel">ConnectionViewModel instance.</param>
        /// <param name="context">Validation context.</param>
        private void BillingZipCodeValidation(ConnectionViewModel viewModel, FluentValidation.Validators.CustomContext context)
        {
            // Unlike the other custom rules, this one does not depend on the connection type.
            if (viewModel.BillingZipEnabled && string.IsNullOrEmpty(viewModel.BillingZip))
            {
                context.AddFailure("BillingZip", SR.RequiredField);
            }
        }
    }
}
