/*
 * Holds an account name in an event argument; AccountName is read-only once the object is
 * constructed.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Main
{
    public class AccountChangedEventArgs : EventArgs
    {
        public AccountChangedEventArgs(string accountName)
        {
            AccountName = accountName;
        }

        public string AccountName { get; }
    }
}
