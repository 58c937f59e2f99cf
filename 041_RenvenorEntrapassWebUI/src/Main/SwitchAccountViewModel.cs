/*
 * Thin view model for the account switcher: it holds the current account name for binding and
 * forwards account listing, switching and hierarchy queries to the application's shared system
 * service, returning that service's tasks without awaiting them.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;

namespace Renvenor.Entrapass.Web.UI.Main
{
    public class SwitchAccountViewModel : ViewModelBase
    {
        public string CurrentAccount
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public Task<IEnumerable<LightAccountModel>> GetListOfAccountsAsync()
        {
            // The service is read from the application context on each call, so every request goes
            // to whichever service is current at that moment.
            var server = ApplicationContext.Current.SystemService;
            return server.GetAccountsAsync();
        }

        public Task SwitchAccountAsync(int accountId)
        {
            var server = ApplicationContext.Current.SystemService;
            return server.SwitchAccountAsync(accountId);
        }
        
        public Task<IEnumerable<MasterAccountFieldModel>> GetAccountHierarchyAsync(CancellationToken cancellationToken)
        {
            var server = ApplicationContext.Current.SystemService;
            return server.GetAccountHierarchyAsync(cancellationToken);
        }
    }
}
