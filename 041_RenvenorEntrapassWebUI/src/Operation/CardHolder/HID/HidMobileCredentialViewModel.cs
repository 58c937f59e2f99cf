/*
 * Pairs one HID mobile credential with the delete widget shown in its table row.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards.Hid;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.HID
{
    class HidMobileCredentialViewModel
    {
        public HidMobileCredentialModel Model { get; set; }
        public NWidget Delete { get; set; }
    }
}
