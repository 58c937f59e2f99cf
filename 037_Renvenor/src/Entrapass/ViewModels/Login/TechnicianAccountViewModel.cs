/*
 * Lists the technician accounts of the operator who is logged in, and lets the user switch to one
 * of them or log out. The switch command is enabled only while an account is selected. It sends
 * FieldTechAccountsCommand and passes the server's response to
 * HandleTechSwitchAccountResponseCommand, on success and on error alike. Log out clears the
 * operator's monitored and pinned door, input and relay lists and resets the operator to
 * Operator.Empty. It also closes the window passed as the parameter and releases the cache, then
 * returns the logout service's call for the operator's saved SdKey.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Indeed.Commands;
using Indeed.Services;
using Renvenor.Entrapass.Business.Caching;
using Renvenor.Entrapass.Business.Commands.Operators;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Operators;

namespace Renvenor.Entrapass.ViewModels.Login
{
    public class TechnicianAccountViewModel : ChildWindowViewModelBase, INotifyPropertyChanged
    {
        public TechnicianAccountViewModel()
        {
            // Read once at construction; later changes to the operator's account list are not
            // reflected here.
            Accounts = RenvenorContext.Operator.TechnicianLoginAccount;
        }
        public TechnicianLoginAccountDTO SelectedAccount
        {
            // The null default leaves the switch command disabled until the user picks an account.
            get => GetValue(() => SelectedAccount, () => null);
            set => SetValue(() => SelectedAccount, value);
        }
        public List<TechnicianLoginAccountDTO> Accounts
        {
            get => GetValue(() => Accounts);
            set => SetValue(() => Accounts, value);
        }
        protected IObservable<bool> CanExecuteTechAccountAccount
        {
            get
            {
                // Emits false first, then true or false on each change of SelectedAccount. For
                // example, selecting an account yields true and clearing it yields false.
                return this.ObserveProperty(() => SelectedAccount).Select(_ => SelectedAccount != null).StartWith(false);
            }
        }
        protected IObservable<bool> CannotExecuteTechAccountAccount
        {
            // Starts with true and then emits the opposite of whether an account is selected.
            get { return CanExecuteTechAccountAccount.Select(_ => SelectedAccount == null).StartWith(true); }
        }   
        public ICommand TechAccountCommandSwitchAccountCommand
        {
            get
            {
                return CommandProvider.Get("TechAccountCommand",
                    builder => builder.Execute(() =>
                    {
                        // The error branch treats the failure as a RestResponseException. Its
                        // RestResponse goes to the same response handler that successful replies
                        // reach.
                        new FieldTechAccountsCommand(SelectedAccount).Apply(RenvenorContext)
                        .AttachErrorHandling(this, true, "TechAccountCommandSwitchAccountCommand")
                            .Subscribe(n =>
                            {
                                new HandleTechSwitchAccountResponseCommand(n).Apply(this);
                            }, err =>
                            {
                                new HandleTechSwitchAccountResponseCommand(((RestResponseException)err).RestResponse).Apply(this);
                            });
                    }).CanExecute(CanExecuteTechAccountAccount));
            }
        }

        public ICommand LogOutCommand
        {
            get
            {
                return CommandProvider.GetAsync<IRestResponse>("LogOutCommand", builder =>
                    builder.Execute<object>(param =>
                    {                        
                        var logoutCommand = ServiceProvider.Instance.Resolve<ILogoutService>();

                        RenvenorContext.OperatorSpaces.Doors.MonitoredItems.Clear();
                        RenvenorContext.OperatorSpaces.Doors.PinnedItems.Clear();
                        RenvenorContext.OperatorSpaces.Inputs.MonitoredItems.Clear();
                        RenvenorContext.OperatorSpaces.Inputs.PinnedItems.Clear();
                        RenvenorContext.OperatorSpaces.Relays.MonitoredItems.Clear();
                        RenvenorContext.OperatorSpaces.Relays.PinnedItems.Clear();

                        // The key is read before Operator is replaced by Operator.Empty, because
                        // after the reset the key can no longer be read from the operator.
                        var sdKey = RenvenorContext.Operator.SdKey;
                        RenvenorContext.Operator = Operator.Empty;

                        // The parameter may be any object or null; only a ChildWindow is closed.
                        var childWindow = param as ChildWindow;
                        if (childWindow != null)
                        {
                            childWindow.Close();
                        }

                        CacheManager.Release();
                        
                        // All local state is cleared before this call, so the client is logged out
                        // locally even if the server call fails.
                        return logoutCommand.Logout(sdKey);
                    }));
            }
        }

        /// <summary>
        /// Never returns null. Without a selection it returns a placeholder whose AccountID is "0",
        /// formatted with the invariant culture.
        /// </summary>
        TechnicianLoginAccountDTO GetSelectedAccountInfo()
        {
            return SelectedAccount ?? new TechnicianLoginAccountDTO { AccountID = 0.ToString(System.Globalization.CultureInfo.InvariantCulture) };
        }
    }
}
