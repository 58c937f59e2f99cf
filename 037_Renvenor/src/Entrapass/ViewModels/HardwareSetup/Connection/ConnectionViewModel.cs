/*
 * Holds one connection's Id, its edited record, its controllers and a summary of how many of them
 * are activated. LoadControllerItems reads the controllers owned by the connection and replaces
 * Controllers, which also announces a change of ProportionOfControllersActivated. With
 * refreshStates it then queries their states, sets IsActivated on the same item objects, and
 * announces the proportion again after each match. The proportion is computed from the current
 * items on every read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Components;
using Renvenor.Entrapass.Business.Queries.GenericLists;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Entities.Enums;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.ViewModels.Commands;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Connection
{
    /// <summary>
    /// One connection of a gateway or cluster, with its controllers and whether it is activated.
    /// </summary>
    public class ConnectionViewModel : InjectableViewModel
    {
        public ConnectionViewModel(int id)
        {
            Id = id;
        }

        public int Id
        {
            get { return GetValue(() => Id); }
            private set { SetValue(() => Id, value); }
        }

        /// <summary>
        /// The connection as its window edits it; read from the server when the window opens.
        /// </summary>
        public SiteInfo Connection
        {
            get { return GetValue(() => Connection); }
            set { SetValue(() => Connection, value); }
        }

        public string Description
        {
            get { return GetValue(() => Description); }
            set { SetValue(() => Description, value); }
        }

        public ConnectionType ConnectionType
        {
            get { return GetValue(() => ConnectionType); }
            set { SetValue(() => ConnectionType, value); }
        }

        public bool IsActivated
        {
            get { return GetValue(() => IsActivated); }
            set { SetValue(() => IsActivated, value); }
        }

        public IEnumerable<ControllerItemViewModel> Controllers
        {
            // The empty-array default lets the proportion be read before any load without a null
            // check.
            get { return GetValue(() => Controllers, () => new ControllerItemViewModel[0]); }
            private set
            {
                SetValue(() => Controllers, value);
                // The proportion is derived from Controllers, so its change is raised here by
                // hand.
                NotifyPropertyChanged("ProportionOfControllersActivated");
            }
        }

        /// <summary>
        /// All when every controller is activated, Partial when some are, None when none are or
        /// when the connection has no controllers.
        /// </summary>
        public RelativeProportion ProportionOfControllersActivated
        {
            get
            {
                // Only an IsActivated equal to true counts. With three controllers of which one is
                // activated, Any holds and All does not, giving Partial.
                if (Controllers.Any(c => c.IsActivated == true))
                {
                    return Controllers.All(c => c.IsActivated == true) ? RelativeProportion.All : RelativeProportion.Partial;
                }

                return RelativeProportion.None;
            }
        }

        /// <summary>
        /// Reads the connection's controllers (the generic list of controllers owned by it); with
        /// refreshStates, their states then tell which are activated.
        /// </summary>
        public void LoadControllerItems(bool refreshStates)
        {
            // The connection Id becomes an invariant-culture string used as the owner key. KTType
            // is the extra column read into each item's Type.
            new LoadGenericListByOwnerQuery(RenvenorContext, ComponentType.CONTROLLER, Convert.ToString(Id, CultureInfo.InvariantCulture), "KTType", false, false)
                .Execute()
                .AttachErrorHandling(this, true, "LoadControllerItems")
                .OfType<ArrayOfSmartLinkDataRowDTO>()
                .Select(rows => (rows.Items ?? new Entities.SmartLinkDataRow[0])
                    .Select(row => new GenericInfo(row))
                    .Select(c => new ControllerItemViewModel
                    {
                        Id = int.Parse(c.ID),
                        Description = c.Description,
                        Type = c["KTType"].ToEnum(KTType.S600)
                    })
                    .OrderBy(c => c.Description)
                    .ToList())
                .Subscribe(controllers =>
                {
                    // The list assigned here is the same object RefreshControllerStates updates,
                    // so state changes reach the items the view shows.
                    Controllers = controllers;
                    if (refreshStates)
                    {
                        RefreshControllerStates(controllers);
                    }
                });
        }

        private void RefreshControllerStates(List<ControllerItemViewModel> controllers)
        {
            // Each value Execute emits is itself a sequence of responses, and these are flattened.
            // Responses that are not row arrays, and arrays without Items, are skipped; every
            // remaining row becomes one ComponentStateInfo.
            new LoadComponentStatesByIdsQuery(controllers.Select(c => c.Id).ToList(), RenvenorContext, true)
                .Execute()
                .SelectMany(states => states)
                .OfType<ArrayOfSmartLinkDataRowDTO>()
                .Where(states => states.Items != null)
                .SelectMany(states => states.Items.Select(s => new ComponentStateInfo(s)))
                .Subscribe(state =>
                {
                    // State IDs are strings, so each controller Id is converted with the invariant
                    // culture before comparing. States whose ID matches no controller are ignored.
                    var controller = controllers.FirstOrDefault(c => Convert.ToString(c.Id, CultureInfo.InvariantCulture) == state.ID);
                    if (controller != null)
                    {
                        // Only the result text "OK" marks a controller activated; any other result
                        // clears the flag. Notifying after each match lets the proportion update
                        // while states are still arriving.
                        controller.IsActivated = state.Result == "OK";
                        NotifyPropertyChanged("ProportionOfControllersActivated");
                    }
                });
        }
    }
}
