/*
 * Fills the door list when the page loads, turning each door into a HardwareSetupDoorViewModel.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Queries.Doors;
using Renvenor.Entrapass.Framework.Helpers;
using Renvenor.Entrapass.ViewModels.HardwareSetup.Door;

namespace Renvenor.Entrapass.Views.HardwareSetup.Door
{
    /// <summary>
    /// The hardware setup's doors page: the server's doors (LoadDoorsQuery), each as a
    /// HardwareSetupDoorViewModel.
    /// </summary>
    public partial class HardwareSetupDoorsView : Page
    {
        public HardwareSetupDoorsView()
        {
            InitializeComponent();
            // Each Loaded event runs the query again. The list is set through
            // Dispatcher.BeginInvoke, so the assignment runs on the UI thread whatever thread
            // delivers the result. Each door ID is parsed as an int, and errors are only logged.
            Loaded += (sender, e) => new LoadDoorsQuery(RenvenorContext.Instance).Execute().Subscribe(
                doors => Dispatcher.BeginInvoke(new Action(() => DoorList.ItemsSource = doors
                    .Select(door => new HardwareSetupDoorViewModel { Id = int.Parse(door.ID), Description = door.Description, IsElevator = door.IsElevator }).ToList())),
                error => LogHelper.WriteLog("Doors: " + error.Message));
        }
    }
}
