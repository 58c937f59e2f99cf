using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Interfaces;

namespace Renvenor.Entrapass.Business.Contexts
{
    /// <summary>
    /// The client's shared state for the signed-in session: the operator and the menu the screens
    /// belong to. One instance serves the whole program; Module registers it by the name
    /// "RenvenorContext", under which the view models and behaviors resolve it.
    /// </summary>
    public class RenvenorContext : Bindable, IContext
    {
        private static readonly RenvenorContext instance = new RenvenorContext();

        private Operator @operator = Operator.Empty;
        private SelectedMenuEnum selectedMenu = SelectedMenuEnum.None;

        public static RenvenorContext Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Operator.Empty until an operator signs in.
        /// </summary>
        public Operator Operator
        {
            get { return @operator; }
            set { SetValue(ref @operator, value, () => Operator); }
        }

        public SelectedMenuEnum SelectedMenu
        {
            get { return selectedMenu; }
            set { SetValue(ref selectedMenu, value, () => SelectedMenu); }
        }
    }
}
