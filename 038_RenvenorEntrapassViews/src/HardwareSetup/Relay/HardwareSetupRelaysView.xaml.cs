using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Controls;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.GenericLists;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Views.HardwareSetup.Relay
{
    /// <summary>
    /// The hardware setup's relays page: the server's relays (no view model of the first commit is
    /// for this page).
    /// </summary>
    public partial class HardwareSetupRelaysView : Page
    {
        public HardwareSetupRelaysView()
        {
            InitializeComponent();
            Loaded += (sender, e) => Load(ComponentList, ComponentType.RELAY);
        }

        /// <summary>
        /// The server's components of a type (its generic list) into the list, by name.
        /// </summary>
        internal static void Load(ItemsControl list, ComponentType componentType)
        {
            new LoadGenericListQuery(RenvenorContext.Instance, componentType).Execute()
                .OfType<ArrayOfSmartLinkDataRowDTO>()
                .Subscribe(rows => list.Dispatcher.BeginInvoke(new Action(() =>
                    list.ItemsSource = (rows.Items ?? new SmartLinkDataRow[0]).Select(row => new GenericInfo(row)).ToList())));
        }
    }
}
