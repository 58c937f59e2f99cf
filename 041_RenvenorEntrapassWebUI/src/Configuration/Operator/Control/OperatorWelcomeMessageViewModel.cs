using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator.Control
{
    public class OperatorWelcomeMessageViewModel : ViewModelBase
    {
        public OperatorWelcomeMessageViewModel(OperatorDetailViewModel viewModel)
        {
            this.OperatorDetailViewModel = viewModel;
        }

        public OperatorDetailViewModel OperatorDetailViewModel { get; set; }

        public bool WelcomeEmailEntraPassWeb
        {
            get => GetProperty<bool>();
            set
            {
                // A cleared box removes its flag and a checked box adds it, so the other flag is
                // kept as it was.
                UpdateEmailOpt(OperatorWelcomeEmailOpt.EntraPassWeb, !value);
                // Email stays mandatory while either welcome email is chosen, so unchecking one
                // leaves it required if the other is still checked.
                this.OperatorDetailViewModel.IsEmailMandatory = value || WelcomeEmailEntraPassGo;
                SetProperty(value);
            }
        }

        public bool WelcomeEmailEntraPassGo
        {
            get => GetProperty<bool>();
            set
            {
                UpdateEmailOpt(OperatorWelcomeEmailOpt.EntraPassGo, !value);
                this.OperatorDetailViewModel.IsEmailMandatory = value || WelcomeEmailEntraPassWeb;
                SetProperty(value);
            }
        }


        /// <summary>
        /// Defaults to true, so the checkboxes are editable until told otherwise.
        /// </summary>
        public bool Enabled { get => GetProperty(true); set => SetProperty(value); }

        private void UpdateEmailOpt(OperatorWelcomeEmailOpt value, bool remove)
        {
            // A null stored value counts as None, so the first change starts from an empty set of
            // flags.
            var operatorOpt = this.OperatorDetailViewModel.OperatorInfo.WebWelcomeEmail ?? OperatorWelcomeEmailOpt.None;
            if (remove)
            {
                operatorOpt &= ~value;
            }
            else
            {
                operatorOpt |= value;
            }

            this.OperatorDetailViewModel.OperatorInfo.WebWelcomeEmail = operatorOpt;
        }
    }
}
