/*
 * Lets a user edit the primary and secondary names of one connection label held in a shared label
 * array, then saves the whole array with UpdateConnectionLabelsCommand. The entry is picked by
 * matching SiteInfoId. A deep copy taken in the constructor puts both names back if the window
 * closes with Cancel. Saving sets IsBusy, which disables the command until a response handler
 * clears it. On success the window is confirmed and closed with the primary name.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;

using Indeed;
using Indeed.Commands;
using Renvenor.Entrapass.Business.Commands.Sites;

using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

using Renvenor.Entrapass.Framework;

using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Connection
{
    public class ConnectionCustomLabelWindowViewModel : ChildWindowViewModelBase
    {
        private ArrayOfConnectionLabelDTO _labels;
       
        public ConnectionCustomLabelWindowViewModel(ArrayOfConnectionLabelDTO labels,string labelId)
        {
            _labels = labels;
            LabelInfo = labels.Items.FirstOrDefault(x => x.SiteInfoId == labelId);
            // The copy keeps only the starting values, because edits go straight to the item
            // inside the shared array.
            ConnectionInfoLabelDTO original = LabelInfo.DeepCopy();
            
            OnClose.Where(x => x != null)
               .Do(x =>
               {
                   if (x.WindowResult == Framework.Enums.WindowResult.Cancel)
                   {
                       LabelInfo.PrimaryName = original.PrimaryName;
                       LabelInfo.SecondaryName = original.SecondaryName;
                   }
               }).SilentSubscribe();
        }

        public ConnectionInfoLabelDTO LabelInfo
        {
            get { return GetValue(() => LabelInfo); }
            set { SetValue(() => LabelInfo, value); }
        }
        public ICommand SaveCommand
        {
            get
            {
                return CommandProvider.Get("SaveCommand", builder => builder
                .Execute(() =>
                {
                    IAsyncData<IRestResponse> saveResult = AsyncData.Empty<IRestResponse>();
                    
                    IsBusy = true;
                    // The whole array is sent, so the edited item is saved together with every
                    // other label in it.
                    saveResult = new UpdateConnectionLabelsCommand(_labels, RenvenorContext)
                        .Execute()
                        .AttachErrorHandling(this, true, "SaveCommand");
                    
                    // Errors are read as RestResponseException to get their response, and either
                    // outcome clears IsBusy.
                    saveResult.Subscribe(HandleSaveConnectionResponse, err => HandleErrorConnectionResponse(((Business.Exceptions.RestResponseException)err).RestResponse));
                })
                .CanExecute(CanExecuteIfIsNotBusy)
                );
            }
        }
        private void HandleErrorConnectionResponse(IRestResponse response)
        {
            IsBusy = false;
        }
        private void HandleSaveConnectionResponse(IRestResponse response)
        {
            IsBusy = false;
            ConfirmAndCloseCommand.Execute(LabelInfo.PrimaryName);
        }
    }
}
