/*
 * Lets the user choose a usage code for each of a module's two terminals and writes both choices
 * back to the module on save. The constructor parses the module's stored usage strings into
 * TerminalOneSelectedValue and TerminalTwoSelectedValue, which hold all of the state. Each bool
 * property reads true when its terminal holds its code and can only move the terminal to that
 * code. SaveCommand turns both numbers back into strings on the same ModuleItemInfo, then closes
 * with OK; nothing in this class writes to the module before that.
 */
using System;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Controller
{
    class IoSmartTerminalsWindowViewModel : ChildWindowViewModelBase
    {
        /// <summary>
        /// SaveCommand writes the chosen values into this object rather than returning them.
        /// </summary>
        private ModuleItemInfo moduleItem;
        public IoSmartTerminalsWindowViewModel(ModuleItemInfo moduleItem)
        {
            this.moduleItem = moduleItem;
            // Convert.ToInt16 parses the stored string, so "2" gives 2 and TOneNoReader reads
            // true. A null string gives 0. A non-numeric value, or one outside the Int16 range,
            // throws.
            TerminalOneSelectedValue = Convert.ToInt16(this.moduleItem.ModuleTerminal1Usage);
            TerminalTwoSelectedValue = Convert.ToInt16(this.moduleItem.ModuleTerminal2Usage);
        }

        public int TerminalOneSelectedValue
        {
            get => GetValue(() => TerminalOneSelectedValue);
            set => SetValue(() => TerminalOneSelectedValue, value);
        }
        public int TerminalTwoSelectedValue
        {
            get => GetValue(() => TerminalTwoSelectedValue);
            set => SetValue(() => TerminalTwoSelectedValue, value);
        }

        public bool TOneDefault
        {
            get => TerminalOneSelectedValue == 0;
            // Only a write of true selects this value; a write of false is ignored.
            set { if (value) TerminalOneSelectedValue = 0; }
        }

        public bool TOneReader
        {
            get => TerminalOneSelectedValue == 1;
            set { if (value) TerminalOneSelectedValue = 1; }
        }

        public bool TOneNoReader
        {
            get => TerminalOneSelectedValue == 2;
            set { if (value) TerminalOneSelectedValue = 2; }
        }

        public bool TTwoDefault
        {
            get => TerminalTwoSelectedValue == 0;
            set { if (value) TerminalTwoSelectedValue = 0; }
        }

        public bool TTwoReader
        {
            get => TerminalTwoSelectedValue == 1;
            set { if (value) TerminalTwoSelectedValue = 1; }
        }

        public bool TTwoNoReader
        {
            get => TerminalTwoSelectedValue == 2;
            set { if (value) TerminalTwoSelectedValue = 2; }
        }

        /// <summary>
        /// Only terminal two has codes 3 and 4; terminal one offers codes 0 to 2.
        /// </summary>
        public bool TTwoLock
        {
            get => TerminalTwoSelectedValue == 3;
            set { if (value) TerminalTwoSelectedValue = 3; }
        }

        public bool TTwoDelay
        {
            get => TerminalTwoSelectedValue == 4;
            set { if (value) TerminalTwoSelectedValue = 4; }
        }

        public System.Windows.Input.ICommand SaveCommand
        {
            get
            {
                return CommandProvider.Get("SaveCommand", builder => builder.Execute(() =>
                {
                    //Update values
                    moduleItem.ModuleTerminal1Usage = TerminalOneSelectedValue.ToString();
                    moduleItem.ModuleTerminal2Usage = TerminalTwoSelectedValue.ToString();

                    // Both usage strings are already updated when the caller receives
                    // WindowResult.OK.
                    Close(new WindowResultArgs(null, WindowResult.OK));

                }));
            }
        }

    }
}
