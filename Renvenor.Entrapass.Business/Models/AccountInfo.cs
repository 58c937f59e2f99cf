using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An account of the server (a row of the accounts' generic list).
    /// </summary>
    public class AccountInfo
    {
        public AccountInfo(SmartLinkDataRow row)
        {
            ID = row.GetItemValue("PKDATA");
        }

        public AccountInfo(AccountDTO account)
        {
            ID = account.ID;
        }

        public string ID { get; private set; }
    }
}
