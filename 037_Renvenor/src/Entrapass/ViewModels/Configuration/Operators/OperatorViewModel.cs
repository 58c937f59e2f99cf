/*
 * View model for a single operator. It holds the operator record, its name and list row, exposes
 * the operator-page permissions as command-state checks, and loads a thumbnail picture. The
 * constructor starts the picture load right away: it wraps LoadPicture in a merged stream,
 * subscribes to it and clears IsBusy when that stream ends or fails. LoadPicture tracks its
 * progress in GetPictureIsExecuting, and InitPicture turns a non-empty image stream into Thumbnail
 * on the UI thread. LoadOperator queries all operators again and replaces OperatorItem with the
 * one whose Id matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using ImageTools.IO.Jpeg;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Authorizations;
using Renvenor.Entrapass.Business.Queries.Facility;
using Renvenor.Entrapass.Business.Queries.Operators;
using Renvenor.Entrapass.Business.Queries.Pictures;
using Renvenor.Entrapass.Business.System;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Security;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Configuration.Controls.HierarchyTreeTable;
using Renvenor.Entrapass.Views.Controls;
using Indeed.Silverlight;

using Renvenor.Entrapass.Entities.Rest.Constants;
using Renvenor.Entrapass.Framework.Models;
using Renvenor.Entrapass.ViewModels.Configuration.Dialogs;

#region Package Renvenor.Entrapass.Security.OperatorMasterEdit
namespace Renvenor.Entrapass.ViewModels.Configuration.Operators
{
    public class OperatorViewModel : ViewModelBase
    {
        public OperatorViewModel(OperatorInfo operatorItem)
        {
            // OperatorItem must be set before the command list is built, because LoadPicture reads
            // OperatorItem.Id; a null operatorItem throws on that read.
            OperatorItem = operatorItem;

            var commands = new List<IObservable<object>> {
                                                              LoadPicture(OperatorItem.Id),
                              };

            // Each command gets its own Catch, so a RestResponseException ends only that command
            // with no elements and does not fail the merged stream; other exception types still
            // reach the error handler. The empty onNext is intended, because the thumbnail is set
            // by the Do inside LoadPicture.
            commands
                .Select(command => command
                    .Catch<object, RestResponseException>(e => Observable.Empty<IRestResponse>()))
                .Merge().Subscribe(_ =>
                {

                }, error => IsBusy = false,
                              () => IsBusy = false);
        }

        /// <summary>
        /// get/set if the GetPicture command is executing.
        /// </summary>
        public bool GetPictureIsExecuting
        {
            // True from the call to LoadPicture until its first response arrives or a
            // RestResponseException is caught.
            get { return GetValue<bool>(() => GetPictureIsExecuting); }
            set { SetValue(() => GetPictureIsExecuting, value); }
        }


        #region Operator

        /// <summary>
        /// Get/set OperatorInfo.
        /// </summary>
        public OperatorInfo Operator
        {
            get { return GetValue<OperatorInfo>(() => Operator); }
            set { SetValue(() => Operator, value); }
        }

        /// <summary>
        /// Get/set the SelectedOper.
        /// </summary>
        public OperatorInfo OperatorItem
        {
            get { return GetValue<OperatorInfo>(() => OperatorItem); }
            private set { SetValue(() => OperatorItem, value); }
        }

        /// <summary>
        /// Get/set the operator name.
        /// </summary>
        public string OperatorName
        {
            get { return GetValue<string>(() => OperatorName); }
            set { SetValue(() => OperatorName, value); }
        }


        /// <summary>
        /// get the command state.
        /// </summary>
        /// <returns></returns>
        protected bool CanAdd()
        {
            // Read again from RenvenorContext on every call, so the result follows the current
            // permission values.
            return RenvenorContext.Operator.OperatorPagePermissions.CanNew;
        }

        /// <summary>
        /// get the command state.
        /// </summary>
        /// <returns></returns>
        protected bool CanEdit()
        {
            return RenvenorContext.Operator.OperatorPagePermissions.CanSave;
        }

        /// <summary>
        /// get the command state.
        /// </summary>
        /// <returns></returns>
        protected bool GetCanSaveAs()
        {
            return RenvenorContext.Operator.OperatorPagePermissions.CanSaveAs;
        }

        /// <summary>
        /// get the command state.
        /// </summary>
        /// <returns></returns>
        protected bool CanDelete()
        {
            return RenvenorContext.Operator.OperatorPagePermissions.CanDelete;
        }

        #region Operator Item for list view

        /// <summary>
        /// Get/set the OperatorItemRow.
        /// </summary>
        public OperatorItemInfo OperatorItemRow
        {
            get { return GetValue<OperatorItemInfo>(() => OperatorItemRow); }
            set { SetValue(() => OperatorItemRow, value); }
        }

        #endregion Operator Item for list view

        /// <summary>
        /// Load selected operator information.
        /// </summary>
        public void LoadOperator()
        {
            IsBusy = true;
            // IsBusy is cleared in Do for each operator the query emits, before the Id filter, so
            // it resets even when no operator matches. The Ids are compared as strings, and the
            // Where reads OperatorItem each time an element arrives.
            new LoadOperatorsQuery(RenvenorContext).Execute()
                .AttachErrorHandling(this)
                .Do(_ => IsBusy = false)
                .Cast<LightComponentOfOperatorDTO>()
                .Select(dto => new OperatorInfo(dto))
                .Where(x => x.Id == OperatorItem.Id.ToString())
                .Do(op => OperatorItem = op)
                .SilentSubscribe();
        }

        #endregion Operator

        #region Picture

        /// <summary>
        /// Load the picture from the specified id.
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public IObservable<IRestResponse> LoadPicture(string operatorId)
        {
            // The flag is set as soon as LoadPicture is called, not when the returned observable
            // is subscribed.
            GetPictureIsExecuting = true;
            // Order of steps: the Do after Catch clears the flag on any first response. OfType
            // keeps only stream responses. Where drops zero-length streams, so an operator with no
            // picture leaves Thumbnail unchanged. Each remaining stream is handed to InitPicture.
            return
                new LoadOperatorsPictureQuery(operatorId, RenvenorContext)
                    .Execute()
                    .Catch<IRestResponse, RestResponseException>(e =>
                    {
                        // The flag must be reset here, because after an exception no element
                        // reaches the later Do that would clear it.
                        GetPictureIsExecuting = false;
                        return Observable.Empty<IRestResponse>();
                    })
                    .Do(x => GetPictureIsExecuting = false)
                    .OfType<ValueRestResponse<MemoryStream>>()
                    .Where(stream => stream.Value.Length > 0)
                    .Do(InitPicture);



        }

        private void InitPicture(ValueRestResponse<MemoryStream> response)
        {
            // BitmapImage is a UI object, so it is created and given its source through the
            // dispatcher rather than on the thread that delivered the response.
            DispatcherHelper.SafeDispatch(() =>
            {
                var bitmapImage = new BitmapImage();
                bitmapImage.SetSource(response.Value);
                Thumbnail = bitmapImage;
            });
        }
        /// <summary>
        /// This stays null until a non-empty picture has loaded; SetValue raises the change so
        /// bound images refresh.
        /// </summary>
        public BitmapImage Thumbnail
        {
            get { return GetValue<BitmapImage>(() => Thumbnail); }
            set { SetValue(() => Thumbnail, value); }
        }
        #endregion Picture
    }
}
#endregion Package Renvenor.Entrapass.Security.OperatorMasterEdit
