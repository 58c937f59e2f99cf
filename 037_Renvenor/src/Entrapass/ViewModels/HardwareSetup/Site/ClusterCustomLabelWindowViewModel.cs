/*
 * Edits the primary and secondary names of one label inside a shared cluster label array, then
 * saves the whole array. The constructor picks the label whose ClusterInfoId matches labelId and
 * keeps a deep copy of it. When the window closes with Cancel, the two names are restored from
 * that copy. SaveCommand sets IsBusy and sends the entire array through
 * UpdateClusterLabelsCommand. On success it closes with the array as the result; on failure it
 * only clears IsBusy.
 */
using System.Linq;
using Indeed;
using Indeed.Commands;
using Renvenor.Entrapass.Business.Commands.Clusters;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.Framework.Extensions;
using System.Reactive.Linq;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.Framework.Rest;
using System;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup.Site
{
    public class ClusterCustomLabelWindowViewModel : ChildWindowViewModelBase
    {
        ArrayOfClusterLabelDTO _labels;

        public ClusterCustomLabelWindowViewModel(ArrayOfClusterLabelDTO labels, string labelId)
        {
            _labels = labels;
            // LabelInfo is the item held inside the shared array, not a copy, so edits bound to it
            // are already in the array that SaveCommand sends.
            LabelInfo = labels.Items.FirstOrDefault(x => x.ClusterInfoId == labelId);
            // The snapshot is taken before any edit can happen, so Cancel has the values as they
            // were when the window opened.
            var original = LabelInfo.DeepCopy();
            // Only PrimaryName and SecondaryName are restored on Cancel. Other label fields, and
            // closes with a null argument, are left as they are.
            this.OnClose.Where(x => x != null).Do(x => {
                if (x.WindowResult == WindowResult.Cancel)
                {
                    LabelInfo.PrimaryName = original.PrimaryName;
                    LabelInfo.SecondaryName = original.SecondaryName;
                }
            }).SilentSubscribe();
        }

        public Renvenor.Entrapass.Entities.ClusterInfoLabelDTO LabelInfo 
        {
            get => GetValue(() => LabelInfo);
            set => SetValue(() => LabelInfo, value);
        }
        public System.Windows.Input.ICommand SaveCommand
        {
            get => CommandProvider.Get("SaveCommand", builder => builder.Execute(() =>
            {
                IAsyncData<IRestResponse> result = AsyncData.Empty<IRestResponse>();
                IsBusy = true;

                result = new UpdateClusterLabelsCommand(_labels,RenvenorContext).Execute()
                    .AttachErrorHandling(this, true, "SaveCommand");

                // Both handlers clear IsBusy. Only a successful response closes the window, and it
                // passes the whole label array as the result.
                result.Subscribe(HandleSaveConnectionResponse, err => HandleErrorConnectionResponse(((RestResponseException)err).RestResponse));

            }).CanExecute(CanExecuteIfIsNotBusy));}
        private void HandleErrorConnectionResponse(IRestResponse response)
        {
            IsBusy = false;
        }
        private void HandleSaveConnectionResponse(IRestResponse response)
        {
            IsBusy = false;
            ConfirmAndCloseCommand.Execute(_labels);
        }
    }
}
