/*
 * Handles the server reply to an access level delete request. Apply always ends by calling
 * RegenerateAccessInfoList on the access level view model, whatever the reply holds, so the list
 * is rebuilt after every delete reply.
 */
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    internal class HandleDeleteAccessLevelResponseCommand : BaseResponseModelCommand<IRestResponse, AccessLevelViewModel>
    {
        #region Constructors

        internal HandleDeleteAccessLevelResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        #endregion

        #region Overrides of BaseModelCommand<string,AccessLevelViewModel>

        public override void Apply(AccessLevelViewModel model)
        {
            if (this.IsStandardError)
            {
                
            }
            model.RegenerateAccessInfoList();
        }

        #endregion
    }
}
