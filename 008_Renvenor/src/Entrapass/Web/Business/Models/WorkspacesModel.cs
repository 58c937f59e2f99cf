using System.Collections.Generic;
using System.Linq;

namespace Renvenor.Entrapass.Web.Business.Models
{
    /// <summary>
    /// The operator's saved spaces, one per account; the active account's space is the one in use.
    /// </summary>
    public class WorkspacesModel : ModelBase
    {
        public IList<OperatorSpaceModel> OperatorSpaces { get; set; } = new List<OperatorSpaceModel>();

        /// <summary>
        /// Account 0 is the system level. Switching makes that account's space active, starting an
        /// empty one the first time.
        /// </summary>
        public int ActiveAccount
        {
            get => GetProperty<int>();
            set
            {
                SetProperty(value);
                foreach (var space in OperatorSpaces)
                {
                    space.Active = space.AccountId == value;
                }

                if (!OperatorSpaces.Any(x => x.Active))
                {
                    OperatorSpaces.Add(new OperatorSpaceModel { AccountId = value, Active = true });
                }
            }
        }

        public OperatorSpaceModel ActiveOperatorSpace => OperatorSpaces.FirstOrDefault(x => x.Active);

        /// <summary>
        /// Drops every saved layout; the active account starts again from an empty space.
        /// </summary>
        public void ResetOperatorSpaces()
        {
            OperatorSpaces.Clear();
            ActiveAccount = ActiveAccount;
        }
    }
}
