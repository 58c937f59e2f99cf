/*
 * Applies the result of a technician's account switch to the operator state shared through
 * RenvenorContext. The TechnicianAccountViewModel overload updates that state and then closes the
 * window. The LoginInfoViewModel overload resets the operator to no account and reloads the
 * initial context data. In each path RefreshPermissions runs after the account fields change, so
 * permissions follow the new account.
 */
using System;
using System.Linq;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Helpers;
using Renvenor.Entrapass.ViewModels.Login;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    internal class HandleTechSwitchAccountResponseCommand : BaseResponseModelCommand<AccountSettingsDTO, TechnicianAccountViewModel>
    {
        public HandleTechSwitchAccountResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(TechnicianAccountViewModel model)
        {
            // The context is updated before the window closes, so whatever runs on close already
            // sees the new account. The close also happens when Response is null.
            ModifyContext(model);
            model.ConfirmAndCloseCommand.Execute(null);
        }

        public void Apply(LoginInfoViewModel vm)
        {
            if (Response != null)
            {
                vm.RenvenorContext.Operator.SwitchedAccount = false;
                vm.RenvenorContext.Operator.CurrentAccount = null;
                vm.RenvenorContext.Operator.AccountSettings = null;
                vm.RenvenorContext.Operator.AccountID = 0;
                vm.RenvenorContext.Operator.RefreshPermissions();

                // Runs after the reset, so the initial data is loaded with no account selected.
                RenvenorContextHelper.LoadIntialRenvenorContextData(vm, vm.RenvenorContext);
            }
        }

        private void ModifyContext(TechnicianAccountViewModel model)
        {
            if (Response != null)
            {
                // int.Parse throws if AccountId is not an integer string. A positive id switches
                // to that account, so "12" selects account 12, while "0" or a negative value
                // clears the account.
                var newAccountID = int.Parse(Response.AccountId);
                if (newAccountID > 0)
                {
                    // The match compares the string AccountId values. The account must appear in
                    // TechnicianLoginAccount; otherwise technicianAccount is null and the next
                    // line throws.
                    var technicianAccount = model.RenvenorContext.Operator.TechnicianLoginAccount.SingleOrDefault(a => a.AccountID == Response.AccountId);
                    var account = new AccountDTO { ID = technicianAccount.AccountID, Description = technicianAccount.AccountName };
                    var accountInfo = new AccountInfo(account);

                    model.RenvenorContext.Operator.CurrentAccount = accountInfo;
                    model.RenvenorContext.Operator.AccountID = newAccountID;
                    model.RenvenorContext.Operator.SwitchedAccount = false;
                    // The whole response is kept as AccountSettings, and the language and
                    // IsHattrix values are copied out of it.
                    model.RenvenorContext.Operator.AccountSettings = Response;
                    model.RenvenorContext.Operator.LanguageCode = Response.LanguageCode;
                    model.RenvenorContext.Operator.IsHattrix = Convert.ToBoolean(Response.IsHattrix);
                    model.RenvenorContext.Operator.AccountID = newAccountID;
                }
                else
                {
                    // Same reset as the login overload, without reloading context data.
                    model.RenvenorContext.Operator.SwitchedAccount = false;
                    model.RenvenorContext.Operator.CurrentAccount = null;
                    model.RenvenorContext.Operator.AccountSettings = null;
                    model.RenvenorContext.Operator.AccountID = 0;
                }
                model.RenvenorContext.Operator.RefreshPermissions();
            }
        }
    }
}
