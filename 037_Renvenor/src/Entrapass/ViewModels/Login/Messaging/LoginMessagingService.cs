/*
 * Shows the current operator's login messages in one information dialog after login or an account
 * switch. Both public methods go through GenerateMessages, whose flags pick which of the
 * operator's four message texts are collected, and ShowMessages formats them and opens the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Interfaces;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Login.Messaging
{
    public class LoginMessagingService : IContext
    {
        public static LoginMessagingService Instance
        {
            // Resolved by name on each access; the as cast gives null if that registration is not
            // a LoginMessagingService.
            get { return ServiceProvider.Instance.ResolveNamed<IContext>("LoginMessagingService") as LoginMessagingService; }
        }

        public void ProcessLoginMessaging()
        {
            GenerateMessages();
        }

        public void ProcessSwitchAccountMessaging()
        {
            // After an account switch only the account login message is shown.
            GenerateMessages(false, false, true, false);
        }

        private void GenerateMessages(bool showSystemLoginMessage = true, bool showMasterAccountLoginMessage = true, bool showAccountLoginMessage = true, bool showOperatorLoginMessage = true)
        {
            if (RenvenorContext.Instance.Operator == null || RenvenorContext.Instance.Operator == Business.Models.Operator.Empty)
                return;

            var messagesList = new List<string>();
            // Messages are collected in a fixed order: system, master account, account, operator;
            // a false flag or an empty text skips that one.
            if (!string.IsNullOrEmpty(RenvenorContext.Instance.Operator.SystemLoginMessage) & showSystemLoginMessage)
                messagesList.Add(RenvenorContext.Instance.Operator.SystemLoginMessage);
            if (!string.IsNullOrEmpty(RenvenorContext.Instance.Operator.MasterAccountLoginMessage) & showMasterAccountLoginMessage)
                messagesList.Add(RenvenorContext.Instance.Operator.MasterAccountLoginMessage);
            if (!string.IsNullOrEmpty(RenvenorContext.Instance.Operator.AccountLoginMessage) & showAccountLoginMessage)
                messagesList.Add(RenvenorContext.Instance.Operator.AccountLoginMessage);
            if (!string.IsNullOrEmpty(RenvenorContext.Instance.Operator.OperatorLoginMessage) & showOperatorLoginMessage)
                messagesList.Add(RenvenorContext.Instance.Operator.OperatorLoginMessage);

            if (messagesList.Any())
                ShowMessages(messagesList);
        }

        private void ShowMessages(List<string> messagesList)
        {
            var messageTxt = string.Empty;
            // One message is shown as is; several are each prefixed with a dash and joined by a
            // blank line, so A and B become "- A", an empty line, then "- B".
            if (messagesList.Count() == 1)
                messageTxt = messagesList.First();
            else messageTxt = messagesList.Select(m => "- " + m).Aggregate((x, y) => x + "\n\n" + y);
            // Title and button text come from resources in the current language, blocking with
            // Wait until each arrives.
            var viewModel = new DialogWindowViewModel(DialogWindowMode.Information, messageTxt,
                                               "DialogWindow".GetResourceAsync("LoginMessageTitle", "Text", LanguageContext.Instance.Current).Wait(),
                                               "DialogWindow".GetResourceAsync("OKButton", "Content", LanguageContext.Instance.Current).Wait());
            viewModel.HasCloseButton = false;
            // The dialog is opened through DispatcherHelper.SafeDispatch and its result is
            // subscribed with SilentSubscribe, since nothing here reads it.
            DispatcherHelper.SafeDispatch(
                () =>
                    ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                        .ShowDialogWindow(WindowType.DialogWindow, viewModel)
                        .SilentSubscribe());
        }
    }
}
