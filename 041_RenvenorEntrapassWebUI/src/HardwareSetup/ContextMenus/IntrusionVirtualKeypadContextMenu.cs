/*
 * Lists the panel's operations as virtual keypad entries and, on a click, opens an external
 * virtual keypad for the given id. Opening first releases the keypad, then shows it with the
 * operator's session key and the system host, and reads back an integer status. An expired or
 * invalid password starts a retry loop, any other non-Ok status is turned into a localized error
 * from the system service, and any exception shows a not-installed error.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public class IntrusionVirtualKeypadContextMenu : ContextMenuBase
    {
        /// <summary>
        /// These are failed retries allowed after the first failure. Because the check uses &gt;,
        /// the error appears on the seventh failed retry, after 3.5 seconds of delays in total.
        /// </summary>
        public const int MaxAttempts = 6;

        public ContextMenuItemModel VirtualKeypad { get; private set; }

        protected override void BuildContextMenu()
        {
            ContextMenu = new List<ContextMenuItemModelBase>();
        }

        /// <summary>
        /// Rebuilds the list on every call, so null gives an empty menu. Every entry is enabled at
        /// the end.
        /// </summary>
        public void Update(IEnumerable<OperationInfoModel> operationInfoModels)
        {
            ContextMenu = new List<ContextMenuItemModelBase>();

            if (operationInfoModels != null)
            {
                foreach (var item in operationInfoModels)
                {
                    var menu = new ContextMenuItemModel(item.ActionDescription)
                    {
                        Icon = new CImageBoxVariable(CResources.Image_Devices_virtual_keypad_normal_small_png) { InverseImage = CResources.Image_Devices_virtual_keypad_inverse_small_png },
                        Tag = item,
                        Enabled = false
                    };
                    ContextMenu.Add(menu);
                }
            }

            EnableAll();
        }

        /// <summary>
        /// Starts the keypad flow without waiting for it and returns false whether or not a keypad
        /// is present, so the result here never reflects the outcome.
        /// </summary>
        public bool ExecuteCommand(int id, CancellationToken cancellationToken)
        {
            if (ApplicationContext.Current.VirtualKeypad != null)
            {
                InvokeVirtualKeypad(id, cancellationToken);
            }

            return false;
        }

        /// <summary>
        /// Being async void, this cannot be awaited by callers. The try block also covers the
        /// awaited retry and error lookups, so a failure in either of them also ends in the
        /// not-installed message.
        /// </summary>
        private async void InvokeVirtualKeypad(int id, CancellationToken cancellationToken)
        {
            try
            {
                // Release is called before every ShowKeypad, both here and in the retry loop.
                ApplicationContext.Current.VirtualKeypad.Release();

                var status = ShowKeypad(id);

                if (status == (int)KeypadStatusCodes.PasswordExpired || status == (int)KeypadStatusCodes.InvalidPassword)
                {
                    await RetryKeypadAsync(id, cancellationToken);

                    return;
                }

                if (status != (int)KeypadStatusCodes.Ok)
                {
                    await ShowFriendlyErrorAsync(status, cancellationToken);
                }
            }
            catch (Exception)
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.FunctionalityIsNotInstalled);
            }
        }

        /// <summary>
        /// Waits 500 ms before each attempt and stops on Ok. Once attempts exceeds MaxAttempts, the
        /// last status is reported through the friendly error lookup.
        /// </summary>
        private async Task RetryKeypadAsync(int id, CancellationToken cancellationToken)
        {
            var attempts = 0;

            while (true)
            {
                await Task.Delay(500);

                ApplicationContext.Current.VirtualKeypad.Release();
                var status = ShowKeypad(id);

                if (status == (int)KeypadStatusCodes.Ok)
                {
                    return;
                }

                attempts++;
                if (attempts > MaxAttempts)
                {
                    await ShowFriendlyErrorAsync(status, cancellationToken);
                    return;
                }
            }
        }

        private async Task ShowFriendlyErrorAsync(int status, CancellationToken cancellationToken)
        {
            var error = await ApplicationContext.Current.SystemService.GetFriendlyErrorAsync(status.ToString(), cancellationToken);
            // Any operator language other than FirstLanguage gets the second-language description.
            if (ApplicationContext.Current.SmartService.Operator.OperatorLanguage == OperatorLanguageType.FirstLanguage)
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, error.FirstLanguageErrorDescription);
            }
            else
            {
                ApplicationContext.Current.WindowManager.ShowError(SR.Error, error.SecondLanguageErrorDescription);
            }
        }

        /// <summary>
        /// This is a synchronous call whose integer result callers compare with KeypadStatusCodes
        /// values.
        /// </summary>
        private int ShowKeypad(int id)
        {
            return ApplicationContext.Current.VirtualKeypad.ShowKeypad(
                ApplicationContext.Current.SmartService.Operator.SessionKey.ToString(),
                ApplicationContext.Current.SmartService.LoginOptions.System.Uri.Host, id, 100);
        }
    }
}
