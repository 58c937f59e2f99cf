/*
 * Event arguments that carry a single settable account-name string.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class ConnectedEventArgs : EventArgs
    {
        public string AccountName { get; set; }
    }
}
