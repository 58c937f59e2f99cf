/*
 * Carries the options for a panel component request: an owner id, whether undefined components are
 * included, and a device association type.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Options.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    public class PanelComponentOptions
    {
        public int OwnerId { get; set; }

        public bool IncludeUndefined { get; set; }

        public DeviceAssociationType DeviceAssociation { get; set; }
    }
}
