/*
 * Loads and saves an encoder setup through the door service. GetSaltoEncoderList fetches one model
 * and splits it into an encoder list and a door list, each stored through the base class's
 * GetProperty/SetProperty. UpdateSaltoEncoderList goes the other way. It packs the selected
 * encoder, PIN, the two menu values and the chosen door IDs into a configuration model and sends
 * it, but only when the current operator reports Salto as configured. Callers set the plain
 * selection properties directly before a save, and these do not go through the property store.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Door
{
    class PPDEncoderViewModel : ViewModelBase
    {
        public SaltoDBPPDDoorModel PPDListModel
        {
            get { return GetProperty<SaltoDBPPDDoorModel>(); }
            set { SetProperty(value); }
        }
        public IEnumerable<EncoderItemListModel> EncoderListModel
        {
            get { return GetProperty<IEnumerable<EncoderItemListModel>>(); }
            set { SetProperty(value); }
        }
        public IEnumerable<DoorItemListModel> DoorItemModel
        {
            get { return GetProperty<IEnumerable<DoorItemListModel>>(); }
            set { SetProperty(value); }
        }
       
        public string SelectedEncoderID { get; set; }
        public string SelectedEncoderName { get; set; }
        public List<string> SelectedDoorID;
        public string PIN { get; set; }
        public int EmergencyOpening { get; set; }
        public int AccessPort { get; set; }

        Task<SaltoDBPPDDoorModel> GetSaltoEncoderListAsync(CancellationToken cancellationToken = default)
        {
            return ApplicationContext.Current.DoorService.GetSaltoDBPPDDoorListAsync(4, 0, cancellationToken);
        }
        /// <summary>
        /// Returns true once all three properties are filled. A failing service call surfaces as an
        /// exception, not as false.
        /// </summary>
        public async Task<bool> GetSaltoEncoderList( CancellationToken cancellationToken = default)
        {
            var PPDData = await GetSaltoEncoderListAsync(default);
            PPDListModel = PPDData;
            // Both lists come from the same fetched model, so they describe one snapshot.
            EncoderListModel = PPDListModel.EncoderItemList;
            DoorItemModel = PPDListModel.DoorItemList;
            return true;
        }
        async Task<bool> UpdateSaltoEncoderList(CancellationToken cancellationToken = default)
        {

            // Returns false without calling the service when Salto is not configured for the
            // operator.
            if (!ApplicationContext.Current.SmartService.Operator.IsSaltoConfigured)
            {
                return false;
            }

            SaltoPPDConfigurationModel saltoPPDConfigurationModel = new SaltoPPDConfigurationModel();

            // Convert.ToInt32 turns a null ID into 0 and throws FormatException for text that is
            // not a number, such as "A1".
            saltoPPDConfigurationModel.EncoderID = Convert.ToInt32(SelectedEncoderID);
            
            saltoPPDConfigurationModel.EncoderName = SelectedEncoderName;
            saltoPPDConfigurationModel.EnableMenuInitializeDoors = AccessPort;
            saltoPPDConfigurationModel.EnableMenuEmergencyOpen = EmergencyOpening;
            saltoPPDConfigurationModel.PIN = PIN;
            
            saltoPPDConfigurationModel.DoorIDList = new DoorIDListModel();
            // The list is assigned by reference, not copied, so the model and SelectedDoorID share
            // one list.
            saltoPPDConfigurationModel.DoorIDList.DoorID = SelectedDoorID;
           
            // The service's boolean result is passed back unchanged.
            return await this.ApplicationContext.DoorService.SetSaltoDBPPDDoorListAsync(4, saltoPPDConfigurationModel, cancellationToken);
        }
    }
}
