/*
 * Holds one controller's display data for the hardware setup views: its id, description, type,
 * activation state and owning site, each stored and read through the base class's GetValue and
 * SetValue.
 */
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup
{
    public class ControllerItemViewModel : InjectableViewModel
    {
        /// <summary>
        /// Setters are internal, so only code in this assembly fills these values, while any caller
        /// can read them.
        /// </summary>
        public int Id
        {
            get { return GetValue(() => Id); }
            internal set { SetValue(() => Id, value); }
        }

        public string Description
        {
            get { return GetValue(() => Description); }
            internal set { SetValue(() => Description, value); }
        }

        public KTType Type
        {
            get { return GetValue(() => Type); }
            internal set { SetValue(() => Type, value); }
        }

        /// <summary>
        /// Null until the controller's state is read.
        /// </summary>
        public bool? IsActivated
        {
            get { return GetValue(() => IsActivated); }
            internal set { SetValue(() => IsActivated, value); }
        }

        public SiteItemViewModel SiteItem
        {
            get { return GetValue(() => SiteItem); }
            internal set { SetValue(() => SiteItem, value); }
        }
    }
}
