/*
 * Holds the state of an encoder door list: the door items, the table header and body controls
 * built for them, and the IDs of the doors picked. The three properties are stored through the
 * base class's GetProperty/SetProperty, but the selection list is a plain field.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Door.Controls
{
    public class EncoderListViewModel : ViewModelBase
    {
        public List<string> SelectedDoorID;
        public IEnumerable<DoorItemListModel> DoorItemModel
        {
            get { return GetProperty<IEnumerable<DoorItemListModel>>(); }
            set { SetProperty(value); }
        }
        public CTableBody TableBody
        {
            get { return GetProperty<CTableBody>(); }
            set { SetProperty(value); }
        }
        public CTableHeader TableHeader
        {
            get { return GetProperty<CTableHeader>(); }
            set { SetProperty(value); }
        }
        public EncoderListViewModel()
        {
            // Starts empty, so callers can add IDs without a null check.
            SelectedDoorID = new List<string>();
        }
    }
}
