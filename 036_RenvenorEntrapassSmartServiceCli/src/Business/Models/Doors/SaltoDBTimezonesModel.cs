/*
 * Holds the Salto time-zone entries as one list property stored through ModelBase.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class SaltoDBTimezonesModel : ModelBase
    {
        public List<TimezonesListModel> TimezonesList { get => GetProperty<List<TimezonesListModel>>(); set => SetProperty(value); }
    }
}
