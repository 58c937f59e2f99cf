namespace CalraNia.Sdk.ControlsLib.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Forms.Integration;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Documents;

    using Common;

    using Interface;

    using AxCalraNia.Sdk;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for MediaRendererV2.xaml
    /// </summary>
    public partial class MediaRendererV2 : UserControl,
        IMediaManager2,
        IPtz2,
        IStreaming,
        IInvestigator,
        IVideoSuspension,
        IBandwidthLimiter,
        IStillImageCapture,
        IOverlay,
        IPlayback2,
        IExternalInteraction,
        IWarp,
        IStreamingPlayback,
        IDisposable
    {
        #region MEDIA MANAGER

        /// <summary>
        /// AddVirtualPresetEvent
        /// </summary>
        public event EventHandler<VirtualPresetEventArgs> AddVirtualPresetEvent;

        /// <summary>
        /// OnAddVirtualPresetEvent
        /// </summary>
        /// <param name="args"></param>
        private void OnAddVirtualPresetEvent(VirtualPresetEventArgs args)
        {
            // Raised only when at least one handler is subscribed; with none this is a no-op.
            if (this.AddVirtualPresetEvent != null)
                this.AddVirtualPresetEvent(this, args);
        }

        /// <summary>
        /// RemoveVirtualPresetEvent
        /// </summary>
        public event EventHandler<VirtualPresetEventArgs> RemoveVirtualPresetEvent;

        /// <summary>
        /// OnRemoveVirtualPresetEvent
        /// </summary>
        /// <param name="args"></param>
        private void OnRemoveVirtualPresetEvent(VirtualPresetEventArgs args)
        {
            if (this.RemoveVirtualPresetEvent != null)
                this.RemoveVirtualPresetEvent(this, args);
        }

        /// <summary>
        /// UpdateVirtualPresetEvent
        /// </summary>
        public event EventHandler<VirtualPresetEventArgs> UpdateVirtualPresetEvent;

        /// <summary>
        /// OnUpdateVirtualPresetEvent
        /// </summary>
        /// <param name="args"></param>
        private void OnUpdateVirtualPresetEvent(VirtualPresetEventArgs args)
        {
            if (this.UpdateVirtualPresetEvent != null)
                this.UpdateVirtualPresetEvent(this, args);
        }

        /// <summary>
        /// SetVirtualPresetEvent
        /// </summary>
        public event EventHandler<VirtualPresetEventArgs> SetVirtualPresetEvent;

        /// <summary>
        /// OnSetVirtualPresetEvent
        /// </summary>
        /// <param name="args"></param>
        private void OnSetVirtualPresetEvent(VirtualPresetEventArgs args)
        {
            if (this.SetVirtualPresetEvent != null)
                this.SetVirtualPresetEvent(this, args);
        }

        #endregion

        #region IExternalInteraction

        /// <summary>
        /// ExternalCameraPtzBeginRequest
        /// </summary>
        public event EventHandler<ExternalCameraPtzBeginRequestEventArgs> ExternalCameraPtzBeginRequest;

        /// <summary>
        /// OnExternalCameraPtzBeginRequestEvent
        /// </summary>
        /// <param name="args"></param>
        private void OnExternalCameraPtzBeginRequestEvent(ExternalCameraPtzBeginRequestEventArgs args)
        {
            // invoke shutdown guard passing event to Action
            ShutdownGuard(() =>
            {
                // The hosted control is checked first, and the token check drops the event once it
                // has been canceled, so no handler runs during teardown.
                if (IsValidControl())
                {
                    // throw if the task has been canceled
                    this._eventTokenSource.Token.ThrowIfCancellationRequested();

                    // forward the event
                    if (this.ExternalCameraPtzBeginRequest != null)
                        this.ExternalCameraPtzBeginRequest(this, args);
                }
            });
        }

        /// <summary>
        /// ExternalCameraControlAction
        /// </summary>
        public event EventHandler<ExternalCameraControlActionEventArgs> ExternalCameraControlAction;

        /// <summary>
        /// OnCameraControlActionEvent
        /// </summary>
        /// <param name="args"></param>
        private void OnCameraControlActionEvent(ExternalCameraControlActionEventArgs args)
        {
            // Unlike the PTZ begin request, this is forwarded without the shutdown guard or the
            // cancellation check.
            if (this.ExternalCameraControlAction != null)
                this.ExternalCameraControlAction(this, args);
        }

        #region set virtual preset

        /// <summary>
        /// The result starts as NullReference and becomes Success only when the pane lookup returns
        /// a feature. When the control is not valid the hosted component is not touched and Success
        /// is returned.
        /// </summary>
        public MediaResultCode SetPaneExternalControlState(int paneId, bool externallyControlled)
        {
            return ShutdownGuardResult(() =>
            {
                if (IsValidControl())
                {
                    // throw if the task has been canceled
                    _eventTokenSource.Token.ThrowIfCancellationRequested();

                    IVideoPaneFeatures videoPaneFeatures = _videoControlInstance.GetVideoPaneFeatures();

                    MediaResultCode result = MediaResultCode.NullReference;

                    // A null feature means paneId did not resolve to a pane, which leaves the
                    // result at NullReference.
                    IVideoPaneFeature videoPaneFeature = videoPaneFeatures.GetVideoPaneFeature(paneId);
                    if (videoPaneFeature != null)
                    {
                        result = MediaResultCode.Success;

                        // Each COM object obtained here is released before returning on every path
                        // through this block. The feature is released before the collection it
                        // came from.
                        Marshal.FinalReleaseComObject(videoPaneFeature);
                    }

                    // Clean up
                    Marshal.FinalReleaseComObject(videoPaneFeatures);

                    return result;
                }

                // An invalid control reports Success, not an error code.
                return MediaResultCode.Success;

            });
        }

        /// <summary>
        /// Returns false when the control is not valid or the pane lookup finds nothing. Both COM
        /// objects are released before the value is returned.
        /// </summary>
        public bool GetPaneExternalControlState(int paneId)
        {
            return ShutdownGuardResult(() =>
                {
                    if (IsValidControl())
                    {
                        // throw if the task has been canceled
                        _eventTokenSource.Token.ThrowIfCancellationRequested();

                        IVideoPaneFeatures videoPaneFeatures = _videoControlInstance.GetVideoPaneFeatures();

                        bool result = false;

                        IVideoPaneFeature videoPaneFeature = videoPaneFeatures.GetVideoPaneFeature(paneId);
                        if (videoPaneFeature != null)
                        {
                            Marshal.FinalReleaseComObject(videoPaneFeature);
                        }

                        Marshal.FinalReleaseComObject(videoPaneFeatures);

                        return result;
                    }

                    return false;

                });
        }

        /// <summary>
        /// Sets the virtual presets for a particular pane.
        /// </summary>
        /// <param name="paneId">The pane index.</param>
        /// <param name="virtualPresets">The virtual presets.</param>
        /// <returns></returns>
        public MediaResultCode SetVirtualPresets(int paneId, Array virtualPresets)
        {
            // Follows the same pattern as SetPaneExternalControlState: NullReference for an
            // unknown pane, Success for a found pane or an invalid control.
            return ShutdownGuardResult(() =>
            {
                if (IsValidControl())
                {
                    // throw if the task has been canceled
                    _eventTokenSource.Token.ThrowIfCancellationRequested();

                    IVideoPaneFeatures features = _videoControlInstance.GetVideoPaneFeatures();

                    MediaResultCode result = MediaResultCode.NullReference;

                    IVideoPaneFeature feature = features.GetVideoPaneFeature(paneId);
                    if (feature != null)
                    {
                        result = MediaResultCode.Success;

                        // Released as soon as the null check passes, so no reference to the pane
                        // outlives this call.
                        Marshal.FinalReleaseComObject(feature);
                    }

                    // Clean up
                    Marshal.FinalReleaseComObject(features);

                    return result;
                }

                return MediaResultCode.Success;

            });


        }

        #endregion // set virtual preset

        #endregion

        #region UI Automation Support

        /// <summary>
        /// When overridden in a derived class, is implemented by 
        /// <see cref="T:System.Windows.UIElement" /> subclasses to return 
        /// class-specific subclasses of <see cref="T:System.Windows.Automation.Peers.AutomationPeer" />. 
        /// </summary>
        /// <returns>
        /// The UserControl's automation peer implementation.
        /// </returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Supplies the custom peer so UI automation clients see this control through
            // MediaRendererV2AutomationPeer.
            return new MediaRendererV2AutomationPeer(this);
        }

        #endregion

        #region GC / IDISPOSABLE
        /// <summary>
        /// Disposes of object resources.
        /// </summary>
        public void Dispose()
        {
            // Teardown runs on a background task started inside Dispose(true), so this call
            // returns without waiting for the hosted component to stop.
            this.Dispose(true);
            // Everything is released through Dispose(true), so the runtime is told not to run a
            // finalizer.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool cleanup)
        {
            // A cleanup of false, or running inside the designer, does nothing here; only an
            // explicit Dispose tears down the hosted component.
            if (cleanup && !DesignerProperties.GetIsInDesignMode(this))
            {
                // initialization of video control must have been successful for these events to be unsubscribed,
                // otherwise they were never hooked up in the first place
                if (_isAxControlInitialized == false)
                    return;

                // Clearing the flag before anything else makes a second Dispose call return at the
                // check above, so the teardown task is started at most once per successful
                // initialization.
                _isAxControlInitialized = false;

                // signal shutdown has begun
                this.SignalShutdown();

                // once all events are cleared on main thread clean up ax inside task
                Task.Factory.StartNew(() =>
                {
                    // Stop before disposing
                    _videoControl.Run(MediaCommand.Stop);

                    // The hosted instance is released only after the stop command.
                    // FinalReleaseComObject drops every runtime-callable-wrapper reference at
                    // once, so _videoControlInstance must not be touched after this line.
                    Marshal.FinalReleaseComObject(_videoControlInstance);

                    // Remove all event notifications and connections
                    this._videoControl.UnadviseEvent(
                        AxCalraNia.Sdk.DIID.DIID_DVideoControlEvents,
                        this._videoControlEventCookie);

                    // remove the child
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => DisposeAxControl(this._videoControl)));

                    // release all waiting tasks
                    this._dataAvailableTask.Dispose();

                    // capture offline statistics
                    _diagState.DataflowDeque.AddToDeque(this._receiveData.Buffers, "buffI");
                    // Each counter is queued under its own short key, so keys must stay distinct
                    // to keep the statistics apart.
                    _diagState.DataflowDeque.AddToDeque(this._receiveData.Blocks, "buffO");
                    _diagState.DataflowDeque.AddToDeque(this._receiveData.Dropped, "buffDrp");
                    _diagState.DataflowDeque.AddToDeque(this._receiveData.Commands, "commI");
                    _diagState.DataflowDeque.AddToDeque(this._receiveData.Events, "evtI");
                    _diagState.DataflowDeque.AddToDeque(this._receiveData.Errors, "err");

                    // store/unload content
                    _diagState.DataflowDeque.AddToDeque(this._receiveData.Commands, "commI");
                    // The worker's error and event counters are captured alongside the receive
                    // statistics.
                    _diagState.DataflowDeque.AddToDeque(_worker.Errors, "errs");
                    _diagState.DataflowDeque.AddToDeque(_worker.Events, "evts");
                }).ContinueWith(ADSDKControlsLibTrace.TaskComplete);
            }
        }
        #endregion

        /// <summary>
        /// InitializeComponent
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;

            this.grid1 = new Grid();
            this.Content = this.grid1;
        }

        /// <summary>
        /// Disposes of the ax control and removes its windows forms host.
        /// </summary>
        /// <param name="control"></param>
        void DisposeAxControl(AxCalraNia.Sdk.AxVideoControl control)
        {
            // Dispose of the control
            if (control != null)
                control.Dispose();

            // Dispose of the hosted form window
            if (grid1 != null && grid1.Children.Count > 0)
                grid1.Children.Remove(_hwndHost);

            // cleanup this host
            if (_hwndHost != null)
            {
                // The host is removed from grid1 before it is disposed, and the field is then
                // nulled so a repeated call skips both steps.
                _hwndHost.Dispose();
                _hwndHost = null;
            }
        }
    }
}
