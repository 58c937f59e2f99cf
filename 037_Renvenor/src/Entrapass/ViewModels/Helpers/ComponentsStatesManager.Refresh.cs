using System.Linq;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.ViewModels.Helpers
{
    public partial class ComponentsStatesManager
    {
        /// <summary>
        /// Each component the refreshable selector gives (as it is at that moment) takes the state of
        /// the row of its id; a component without a row keeps the state it has.
        /// </summary>
        public void RefreshComponentStates(ArrayOfSmartLinkDataRowDTO componentsStates)
        {
            var states = componentsStates.Items.Select(row => new ComponentStateInfo(row)).ToList();
            foreach (var component in refreshableComponentsSelector().Safe())
            {
                var state = states.FirstOrDefault(s => s.ID == component.ID);
                if (state != null)
                {
                    component.Refresh(state);
                }
            }
        }
    }
}
