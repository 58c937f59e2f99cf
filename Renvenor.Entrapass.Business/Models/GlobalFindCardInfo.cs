using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A card found by the global search: its id and the account it belongs to (0: none named).
    /// </summary>
    public class GlobalFindCardInfo
    {
        public GlobalFindCardInfo(GlobalFindCardDTO dto)
        {
            Id = dto.PKData.ToInt32NotNullable();
            AccountId = dto.AccountID.ToInt32NotNullable();
        }

        public int Id { get; private set; }

        public int AccountId { get; private set; }
    }
}
