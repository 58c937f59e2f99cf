/*
 * Holds the Salto calendar entries as a single list property, read and written through ModelBase.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class SaltoDBCalendarsModel : ModelBase
    {
        public List<CalendarsItemListModel> CalendarsItemList { get => GetProperty<List<CalendarsItemListModel>>(); set => SetProperty(value); }
    }
}
