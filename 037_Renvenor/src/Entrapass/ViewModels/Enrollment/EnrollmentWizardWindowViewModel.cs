/*
 * Lists the site connections at construction. On Finish it sends an add-controller request that
 * pairs the wizard's controller, by MAC address, with the chosen connection's ID. Both requests
 * set IsBusy and clear it on error or completion, and an answer to Finish closes the window
 * through ConfirmAndCloseCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Commands.Controllers;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.GenericLists;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.ViewModels.Commands;

namespace Renvenor.Entrapass.ViewModels.Enrollment
{
    /// <summary>
    /// The enrollment wizard: assigns a controller waiting for enrollment to a connection.
    /// </summary>
    public class EnrollmentWizardWindowViewModel : ChildWindowViewModelBase
    {
        public EnrollmentWizardWindowViewModel(EnrollmentInfo controller)
        {
            Controller = controller;
            IsBusy = true;
            // Site components serve as the connections. A response that is not a row array is
            // dropped and Connections stays unset. An array without Items gives an empty list, and
            // rows are sorted by Description.
            new LoadGenericListQuery(RenvenorContext, ComponentType.Site)
                .Execute()
                .AttachErrorHandling(this, true, "LoadConnections")
                .OfType<ArrayOfSmartLinkDataRowDTO>()
                .Select(rows => (rows.Items ?? new Entities.SmartLinkDataRow[0]).Select(row => new GenericInfo(row)).OrderBy(c => c.Description).ToList())
                .Subscribe(connections => Connections = connections, _ => IsBusy = false, () => IsBusy = false);
        }

        public EnrollmentInfo Controller { get; private set; }

        public IEnumerable<GenericInfo> Connections
        {
            get { return GetValue(() => Connections); }
            set { SetValue(() => Connections, value); }
        }

        public GenericInfo SelectedConnection
        {
            get { return GetValue(() => SelectedConnection); }
            set { SetValue(() => SelectedConnection, value); }
        }

        public ICommand FinishCommand
        {
            get { return CommandProvider.Get("FinishCommand", builder => builder.Execute(() => Finish())); }
        }

        /// <summary>
        /// Adds the controller to the selected connection and closes on the server's answer.
        /// </summary>
        public void Finish()
        {
            // Without a chosen connection, Finish sends nothing and leaves the window open.
            if (SelectedConnection == null)
            {
                return;
            }

            IsBusy = true;
            // Any emitted response runs ConfirmAndCloseCommand. An error only clears IsBusy, so
            // the window stays open for another attempt.
            new AddControllerCommand(Controller.MacAddress, SelectedConnection.ID, RenvenorContext)
                .Execute()
                .AttachErrorHandling(this, true, "Finish")
                .Subscribe(_ => ConfirmAndCloseCommand.Execute(null), _ => IsBusy = false, () => IsBusy = false);
        }
    }
}
