/*
 * Loads the video views when constructed and deletes the selected one after confirmation. Every
 * server answer first goes through BaseStandardErrorNotifier. The list load then maps the rows to
 * GenericInfo sorted by description, and the delete hands its answer to
 * HandleDeleteViewResponseCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.GenericLists;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;
using Renvenor.Entrapass.ViewModels.Commands.Video;

namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    /// <summary>
    /// The video views of the server (the generic list of views), and the deletion of the selected one after
    /// the warning; the list is loaded as the screen is made and again after a deletion.
    /// </summary>
    public class VideosViewsViewModel : ViewModelBase
    {
        public VideosViewsViewModel()
        {
            // The load starts in the constructor, so RenvenorContext must be usable by then.
            GetListOfLightVideoViews();
        }

        public IEnumerable<GenericInfo> VideoViews
        {
            get { return GetValue(() => VideoViews); }
            set { SetValue(() => VideoViews, value); }
        }

        public GenericInfo SelectedVideoView
        {
            get { return GetValue(() => SelectedVideoView); }
            set { SetValue(() => SelectedVideoView, value); }
        }

        public ICommand DeleteViewCommand
        {
            get
            {
                // Enabled only when a view is selected and no load is running; StartWith(false)
                // keeps it disabled until either property changes.
                return CommandProvider.GetAsync<WindowResultArgs>("DeleteViewCommand",
                    builder => builder.Execute(() => new DeleteViewConfirmationCommand().Apply(this))
                        .CanExecute(this.ObserveProperties(() => SelectedVideoView, () => IsBusy).Select(_ => SelectedVideoView != null && !IsBusy).StartWith(false))
                        .Callback(result =>
                        {
                            // Only OK deletes, and the view deleted is the one selected when the
                            // callback runs.
                            if (result.WindowResult == WindowResult.OK)
                            {
                                DeleteSelectedView();
                            }
                        }));
            }
        }

        public void GetListOfLightVideoViews()
        {
            // While true, this also disables DeleteViewCommand until the list arrives.
            IsBusy = true;
            new LoadGenericListQuery(RenvenorContext, ComponentType.VIEW).Execute()
                .Subscribe(response =>
                {
                    // The notifier built for this call sees the response before the rows are read.
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "GetListOfLightVideoViews")(response);
                    // An answer that is not a row array, or has no Items, yields an empty list
                    // rather than null.
                    var rows = response as ArrayOfSmartLinkDataRowDTO;
                    VideoViews = rows == null || rows.Items == null
                        ? new List<GenericInfo>()
                        : rows.Items.Select(row => new GenericInfo(row)).OrderBy(view => view.Description ?? string.Empty).ToList();
                    IsBusy = false;
                });
        }

        private void DeleteSelectedView()
        {
            // Sends the operator's SdKey and the selected view's ID; the answer is checked and
            // then handled in the same order as the list load.
            ServiceProvider.Instance.Resolve<IVideoService>().DeleteVideoView(RenvenorContext.Operator.SdKey, SelectedVideoView.ID)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "DeleteVideoView")(response);
                    new HandleDeleteViewResponseCommand(response).Apply(this);
                });
        }
    }
}
