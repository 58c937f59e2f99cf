/*
 * Wraps the Salto automatic-change entries in one list property stored through ModelBase, and
 * nothing here creates the list.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class SaltoAutomaticChangesListModel : ModelBase
    {
        public List<AutomaticChangeItemModel> AutomaticChangesList { get => GetProperty<List<AutomaticChangeItemModel>>(); set => SetProperty(value); }
    }
}
