/*
 * Groups the encoder list and the door list for Salto PPD setup into one ModelBase-backed object,
 * and nothing here creates either list.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class SaltoDBPPDDoorModel : ModelBase
    {
        public List<EncoderItemListModel> EncoderItemList { get => GetProperty<List<EncoderItemListModel>>(); set => SetProperty(value); }

        public List<DoorItemListModel> DoorItemList { get => GetProperty<List<DoorItemListModel>>(); set => SetProperty(value); }
    }
}
