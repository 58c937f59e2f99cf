/*
 * Drives the main view: it keeps a welcome-message flag in step with the logged-in operator and,
 * when loaded, checks the locally installed video packages. If an HDVR or VideoEdge package needs
 * installing and its installer file is present, it opens an informational dialog listing those
 * packages. All dialog text comes from localisation resources in the current language.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Reactive.Linq;
using Indeed.ViewModels;
using Indeed.Services;
using Telerik.Windows.Controls;

using Renvenor.Entrapass.Framework;

using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;


using Renvenor.Entrapass.ViewModels.Enums;

using Renvenor.Entrapass.Business.Queries;
using Renvenor.Entrapass.Business.Queries.Packages;

using Renvenor.Entrapass.ViewModels.Login;
using Renvenor.Entrapass.Business.Video;
using Renvenor.Entrapass.ViewModels.Dialog;


namespace Renvenor.Entrapass.ViewModels.Main
{
    public class MainViewModel : ViewModelBase
    {
        public MainViewModel()
        {
            // The flag is set once from the current operator, then again on each change observed
            // on RenvenorContext.Operator. It is false only while the operator equals
            // Operator.Empty.
            this.IsWelcomeMessageVisible = !(RenvenorContext.Operator == Renvenor.Entrapass.Business.Models.Operator.Empty);

            RenvenorContext.ObserveProperty(() => RenvenorContext.Operator).Subscribe(x =>
            {
                this.IsWelcomeMessageVisible = !(x == Renvenor.Entrapass.Business.Models.Operator.Empty);
            });
            
        }

        #region Bindable Properties

        public bool IsWelcomeMessageVisible
        {
            get { return this.GetValue(() => IsWelcomeMessageVisible); }
            set { this.SetValue(() => this.IsWelcomeMessageVisible, value); }
        }

        #endregion


        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);

            // The same two conditions, package needed and its file present, are evaluated both in
            // the test and when choosing which lines to list. A package whose file is missing
            // therefore neither counts toward the test nor appears in the list. The subscription
            // is added to HardDisposable.
            new GetLocalVideoPackageVersionQuery().Execute()
                .If(x => (x.HDVRInstallationIsNeeded && VideoWrapperBase.HdvrFileExists()) || (x.VideoEdgeInstallationIsNeeded && VideoWrapperBase.EdgeFileExists())
                    , x => ShowUpdatePackageIdRequired("UpdatePackageInformation", x.HDVRInstallationIsNeeded && VideoWrapperBase.HdvrFileExists() , x.VideoEdgeInstallationIsNeeded && VideoWrapperBase.EdgeFileExists()))
                .Subscribe()
                .DisposeWith(this.HardDisposable);
        }

        /// <summary>
        /// Composes the body from the intro text plus one line per package. With both flags true it
        /// reads the intro, then "\n- " and the HDVR label, then "\n- " and the VideoEdge label.
        /// Wait blocks until each resource lookup yields its value, and the second
        /// DialogWindowViewModel constructor is used, so no help button appears.
        /// </summary>
        public void ShowUpdatePackageIdRequired(string localisationKey, bool hdvrNeedToBeUpdated, bool videoEdgeNeedToBeUpdated)
        {
            
            ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow<DialogWindowViewModel>(
                            WindowType.DialogWindow,
                            new DialogWindowViewModel(
                                DialogWindowMode.Information,
                                ResourceExtensions.GetResourceAsync(localisationKey, "Dialog", "Content", LanguageContext.Instance.Current, "").Wait()
                                    +(hdvrNeedToBeUpdated? GetHdvrMessage():"")+ (videoEdgeNeedToBeUpdated? GetVideoEdgeMessage():""),
                                ResourceExtensions.GetResourceAsync(localisationKey, "Dialog", "Title", LanguageContext.Instance.Current, "").Wait(),
                                ResourceExtensions.GetResourceAsync("DialogWindow", "OKButton", "Content", LanguageContext.Instance.Current, "").Wait()))
                .Subscribe()
                .DisposeWith(this.HardDisposable);
        }


        private string GetHdvrMessage()
        {
            return "\n- " + ResourceExtensions.GetResourceAsync("ToolInfoView", "HDVRVideoPackageButton", "Content", LanguageContext.Instance.Current, "").Wait();
        }

        private string GetVideoEdgeMessage()
        {
            return "\n- " + ResourceExtensions.GetResourceAsync("ToolInfoView", "VideoEdgeVideoPackageButton", "Content", LanguageContext.Instance.Current, "").Wait();
        }

        
    }
}
