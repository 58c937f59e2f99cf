/*
 * Holds the state of the KTES edit screen: the controller passed in, the KtesModel loaded from the
 * controller service, and the flags that choose which tabs the view builds. SetAsync has to run
 * before the members that depend on the model are used, because KtesModel is null until then.
 * SaveAsync sends the edited model back and turns any exception into an error window and a false
 * result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views
{
    public class KtesControllerViewModel : ViewModelBase
    {
        public KtesControllerViewModel(ControllerFieldModel controllerModel, int ownerId)
        {
            ControllerFieldModel = controllerModel;
            OwnerId = ownerId;
        }

        #region Properties

        public KtesModel KtesModel { get; set; }
        public ControllerFieldModel ControllerFieldModel { get; set; }

        public DoorFieldVisibilityViewModel DoorFieldVisibilityViewModel { get; set; }

        public int OwnerId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The switch reads as enabled unless DisableController is true: null or false give true,
        /// and true gives false. The setter stores the inverse back into the model, so the next
        /// SaveAsync sends it.
        /// </summary>
        public bool IsControllerEnabled
        {
            get
            {
                GetProperty<bool>();
                return !KtesModel.DisableController.HasValue || KtesModel.DisableController.Value == false;
            }
            set
            {
                SetProperty(value);
                KtesModel.DisableController = !value;
            }
        }

        public bool HasConfigurationControl { get; private set; }

        public bool HasVisitorCallSettingsControl { get; private set; }

        public bool HasAssociationControl { get; private set; }

        public bool HasCommentControl { get; private set; }

        /// <summary>
        /// KT2 controllers edit times as minutes and seconds (mask 00:00, format mm\:ss), and every
        /// other type uses hours, minutes and seconds.
        /// </summary>
        public string TimeEntryMask => ControllerFieldModel.KtType.Value != KTTypes.KT2 ? "00:00:00" : "00:00";
        public string TimeFormat => ControllerFieldModel.KtType.Value != KTTypes.KT2 ? @"hh\:mm\:ss" : @"mm\:ss";

        #endregion

        /// <summary>
        /// Returns the service's result; an exception is shown to the user here and becomes false,
        /// so callers only need to check the returned value.
        /// </summary>
        public async Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            try
            {
                return await ApplicationContext.ControllerService.UpdateKtesAsync(KtesModel, cancellationToken);
            }
            catch (Exception ex)
            {
                Renvenor.Entrapass.Web.UI.ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
                return false;
            }
        }

        public async Task<bool> SetAsync(int controllerId, CancellationToken cancellationToken)
        {
            KtesModel = await ApplicationContext.ControllerService.GetKtesAsync(controllerId, cancellationToken);
            SetTabularContent(cancellationToken);
            return true;
        }

        /// <summary>
        /// All four tab flags are set to true whatever the controller type.
        /// </summary>
        public void SetTabularContent(CancellationToken cancellationToken)
        {
            HasConfigurationControl = true;
            HasVisitorCallSettingsControl = true;
            HasAssociationControl = true;
            HasCommentControl = true;
        }
    }
}
