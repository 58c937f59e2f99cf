/*
 * Holds a list of door ids as List<string>, so ids travel as text rather than the ints used by
 * DoorFieldModel.Id.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorIDListModel : ModelBase
    {
        public List<string> DoorID { get => GetProperty<List<string>>(); set => SetProperty(value); }
    }
}
