/*
 * Hosts a COM video control inside Windows Forms by creating it from its CLSID and exposing its
 * properties, methods and events as ordinary .NET members. Once the base class has created the
 * control, AttachInterfaces casts it to IVideoControl5 and stores it in ocx. Every property and
 * method then checks ocx and forwards the call unchanged, throwing InvalidActiveXStateException
 * while ocx is null. CreateSink connects an AxVideoControlEventMulticaster to the control's
 * VideoControlEvents connection point, and DetachSink disconnects it through the stored cookie.
 * Subscriptions live in private delegate fields, updated by lock-free add/remove loops and invoked
 * by the internal RaiseOn methods.
 */
namespace AxCalraNia.Sdk
{

    /// <summary>
    /// DesignTimeVisible keeps the control visible to the designer. DefaultEvent makes
    /// LeftMouseClick the event the designer wires up when the control is double-clicked. The CLSID
    /// here is the same string the constructor passes to AxHost, so the two must be changed
    /// together.
    /// </summary>
    [ 
    System.ComponentModel.DesignTimeVisibleAttribute(true), 
    System.ComponentModel.DefaultEventAttribute("LeftMouseClick"), 
    System.Windows.Forms.AxHost.ClsidAttribute("{37bea57f-131b-49c1-b6fb-6d9e78f41b19}")
    ]
    public class AxVideoControl :
        System.Windows.Forms.AxHost
    {
        
        /// <summary>
        /// Typed COM interface to the hosted control, set only by AttachInterfaces. It stays null
        /// before creation, and also when the cast there fails, because that exception is
        /// swallowed. Every property and method tests it first and throws
        /// InvalidActiveXStateException while it is null, so no call reaches a missing object.
        /// </summary>
        private CalraNia.Sdk.IVideoControl5 ocx;
        /// <summary>
        /// Event sink built in CreateSink and given this instance. It is held here for as long as
        /// the connection made through the cookie below exists.
        /// </summary>
        private AxVideoControlEventMulticaster eventMulticaster;
        /// <summary>
        /// Registration returned when the sink is connected to the control's VideoControlEvents
        /// source. DetachSink calls Disconnect on it. It remains null if CreateSink failed before
        /// the assignment.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate for the LeftMouseClick event and the pattern for every field down to
        /// SetFocusEvent. Each field is null when nobody is subscribed and otherwise holds a
        /// multicast delegate. It is written only by the compare-exchange loops in the event
        /// accessors and read only by the matching RaiseOn method.
        /// </summary>
        private VideoControlEvents_LeftMouseClickEventHandler LeftMouseClickEvent;
        private VideoControlEvents_RightMouseClickEventHandler RightMouseClickEvent;
        private VideoControlEvents_DoubleMouseClickEventHandler DoubleMouseClickEvent;
        private VideoControlEvents_OnCreatedEventHandler OnCreatedEvent;
        private VideoControlEvents_AudioNotificationEventEventHandler AudioNotificationEventEvent;
        private VideoControlEvents_MediaStateChangeEventHandler MediaStateChangeEvent;
        private VideoControlEvents_MediaPipelineErrorEventHandler MediaPipelineErrorEvent;
        private VideoControlEvents_MediaConnectErrorEventHandler MediaConnectErrorEvent;
        private VideoControlEvents_MediaConnectSuccessEventHandler MediaConnectSuccessEvent;
        private VideoControlEvents_MediaConnectionLostEventHandler MediaConnectionLostEvent;
        private VideoControlEvents_MediaPaneFeatureInfoEventHandler MediaPaneFeatureInfoEvent;
        private VideoControlEvents_MouseWheelMoveEventHandler MouseWheelMoveEvent;
        /// <summary>
        /// Unlike the other backing fields, this one uses the plain System.EventHandler type, so
        /// SetFocus subscribers receive System.EventArgs rather than a control-specific event
        /// object.
        /// </summary>
        private System.EventHandler SetFocusEvent;
        
        /// <summary>
        /// AxHost uses this CLSID string to create the COM control. The constructor does no other
        /// setup: ocx and the event sink are filled in later by the base-class callbacks
        /// AttachInterfaces and CreateSink. CreateSink reads ocx, so it depends on AttachInterfaces
        /// having assigned it first.
        /// </summary>
        public AxVideoControl() : 
                base("37bea57f-131b-49c1-b6fb-6d9e78f41b19")
        {
        }
        
        /// <summary>
        /// DispId 18 identifies this property in the control's dispatch interface. Hidden stops the
        /// designer from writing its value into generated code, so any value must be read at run
        /// time after the control exists. The property has only a getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool VideoDeviceStatus
        {
            get
            {
                // Before the control is created, or after the cast in AttachInterfaces failed, the
                // getter throws here instead of returning a default false.
                if ((this.ocx == null))
                {
                    // PropertyGet tells the exception that a read was attempted, and the first
                    // argument names the member in its message.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoDeviceStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Each read goes to the COM control; no value is cached on the .NET side.
                return this.ocx.VideoDeviceStatus;
            }
        }
        
        /// <summary>
        /// DispId 19, read-only and hidden from designer serialization, following the same
        /// guard-then-forward steps as VideoDeviceStatus.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool AudioDeviceStatus
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioDeviceStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Read live from the control on every access, like the other getters.
                return this.ocx.AudioDeviceStatus;
            }
        }
        
        /// <summary>
        /// DispId 20. Unlike the two status properties this one is read-write, but Hidden still
        /// keeps a designer-set value out of generated code, so it has to be assigned in code once
        /// the control is created.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool VideoSuspension
        {
            get
            {
                // The getter and the setter each guard separately, so a read and a write both fail
                // the same way before creation.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoSuspension", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoSuspension;
            }
            set
            {
                if ((this.ocx == null))
                {
                    // PropertySet marks the failure as a write, which distinguishes it in the
                    // exception from the getter's failure above.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoSuspension", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The bool is forwarded without validation; whatever the control does with it is
                // decided on the COM side.
                this.ocx.VideoSuspension = value;
            }
        }
        
        /// <summary>
        /// DispId 21, read-write and hidden from designer serialization. It uses the same guard in
        /// both accessors as VideoSuspension.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool InvestigatorMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvestigatorMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.InvestigatorMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InvestigatorMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value passes straight through to the COM object, with no local copy kept.
                this.ocx.InvestigatorMode = value;
            }
        }
        
        /// <summary>
        /// DispId 22. The property type is the VideoMode enum, so values cross the COM boundary as
        /// that enum rather than as a raw integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual CalraNia.Sdk.VideoMode VideoControlMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoControlMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoControlMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoControlMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Any enum value, including an undefined numeric one cast to VideoMode, is passed
                // through as is; range checking, if any, is left to the control.
                this.ocx.VideoControlMode = value;
            }
        }

        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_LeftMouseClickEventHandler LeftMouseClick
        {
            // Lock-free add. The loop snapshots the field, builds a combined delegate, and
            // publishes it only if no other thread changed the field in the meantime. Every event
            // accessor in this class uses the same loop.
            add
            {
                VideoControlEvents_LeftMouseClickEventHandler handler;
                // Snapshot of the current subscribers; null when there are none.
                handler = this.LeftMouseClickEvent;
                VideoControlEvents_LeftMouseClickEventHandler handler2;
                do
                {
                    handler2 = handler;
                    // Combine returns value itself when handler2 is null. Adding the same handler
                    // twice stores two entries, and that handler then runs twice per raise.
                    VideoControlEvents_LeftMouseClickEventHandler handler3 = ((VideoControlEvents_LeftMouseClickEventHandler)(System.Delegate.Combine(handler2, value)));
                    // CompareExchange stores handler3 only if the field still equals handler2 and
                    // returns whatever was there. For example, the field holds A and this thread
                    // builds A+B, but another thread stores A+C first: the call returns A+C, which
                    // differs from A, so the loop repeats and builds A+C+B.
                    handler = System.Threading.Interlocked.CompareExchange(ref LeftMouseClickEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Lock-free remove, mirroring add. Delegate.Remove drops the last occurrence of value.
            // If value is not subscribed it returns the same delegate, so the exchange succeeds
            // without changing anything, and removing the only handler leaves the field null.
            remove
            {
                VideoControlEvents_LeftMouseClickEventHandler handler;
                handler = this.LeftMouseClickEvent;
                VideoControlEvents_LeftMouseClickEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_LeftMouseClickEventHandler handler3 = ((VideoControlEvents_LeftMouseClickEventHandler)(System.Delegate.Remove(handler2, value)));
                    // The loop ends once the field is seen unchanged between the snapshot and the
                    // exchange; a concurrent add or remove only causes another pass.
                    handler = System.Threading.Interlocked.CompareExchange(ref LeftMouseClickEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_RightMouseClickEventHandler RightMouseClick
        {
            // Same compare-exchange add as LeftMouseClick, on RightMouseClickEvent, which
            // RaiseOnRightMouseClick reads.
            add
            {
                VideoControlEvents_RightMouseClickEventHandler handler;
                handler = this.RightMouseClickEvent;
                VideoControlEvents_RightMouseClickEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_RightMouseClickEventHandler handler3 = ((VideoControlEvents_RightMouseClickEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref RightMouseClickEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Same compare-exchange remove, on RightMouseClickEvent; an unsubscribed handler
            // leaves the field as it was.
            remove
            {
                VideoControlEvents_RightMouseClickEventHandler handler;
                handler = this.RightMouseClickEvent;
                VideoControlEvents_RightMouseClickEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_RightMouseClickEventHandler handler3 = ((VideoControlEvents_RightMouseClickEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref RightMouseClickEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_DoubleMouseClickEventHandler DoubleMouseClick
        {
            // Add loop for DoubleMouseClickEvent, which RaiseOnDoubleMouseClick invokes.
            add
            {
                VideoControlEvents_DoubleMouseClickEventHandler handler;
                handler = this.DoubleMouseClickEvent;
                VideoControlEvents_DoubleMouseClickEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_DoubleMouseClickEventHandler handler3 = ((VideoControlEvents_DoubleMouseClickEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref DoubleMouseClickEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for DoubleMouseClickEvent; removing the last handler sets the field back
            // to null.
            remove
            {
                VideoControlEvents_DoubleMouseClickEventHandler handler;
                handler = this.DoubleMouseClickEvent;
                VideoControlEvents_DoubleMouseClickEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_DoubleMouseClickEventHandler handler3 = ((VideoControlEvents_DoubleMouseClickEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref DoubleMouseClickEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_OnCreatedEventHandler OnCreated
        {
            // Add loop for OnCreatedEvent. The field is read by RaiseOnOnCreated, whose doubled
            // name comes from prefixing the event name OnCreated.
            add
            {
                VideoControlEvents_OnCreatedEventHandler handler;
                handler = this.OnCreatedEvent;
                VideoControlEvents_OnCreatedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_OnCreatedEventHandler handler3 = ((VideoControlEvents_OnCreatedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref OnCreatedEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for OnCreatedEvent, repeating until its exchange succeeds.
            remove
            {
                VideoControlEvents_OnCreatedEventHandler handler;
                handler = this.OnCreatedEvent;
                VideoControlEvents_OnCreatedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_OnCreatedEventHandler handler3 = ((VideoControlEvents_OnCreatedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref OnCreatedEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_AudioNotificationEventEventHandler AudioNotificationEvent
        {
            // Add loop for AudioNotificationEventEvent. The field name repeats Event because the
            // public event is itself named AudioNotificationEvent.
            add
            {
                VideoControlEvents_AudioNotificationEventEventHandler handler;
                handler = this.AudioNotificationEventEvent;
                VideoControlEvents_AudioNotificationEventEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_AudioNotificationEventEventHandler handler3 = ((VideoControlEvents_AudioNotificationEventEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref AudioNotificationEventEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for AudioNotificationEventEvent.
            remove
            {
                VideoControlEvents_AudioNotificationEventEventHandler handler;
                handler = this.AudioNotificationEventEvent;
                VideoControlEvents_AudioNotificationEventEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_AudioNotificationEventEventHandler handler3 = ((VideoControlEvents_AudioNotificationEventEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref AudioNotificationEventEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_MediaStateChangeEventHandler MediaStateChange
        {
            // Add loop for MediaStateChangeEvent, invoked by RaiseOnMediaStateChange.
            add
            {
                VideoControlEvents_MediaStateChangeEventHandler handler;
                handler = this.MediaStateChangeEvent;
                VideoControlEvents_MediaStateChangeEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaStateChangeEventHandler handler3 = ((VideoControlEvents_MediaStateChangeEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaStateChangeEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for MediaStateChangeEvent.
            remove
            {
                VideoControlEvents_MediaStateChangeEventHandler handler;
                handler = this.MediaStateChangeEvent;
                VideoControlEvents_MediaStateChangeEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaStateChangeEventHandler handler3 = ((VideoControlEvents_MediaStateChangeEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaStateChangeEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_MediaPipelineErrorEventHandler MediaPipelineError
        {
            // Add loop for MediaPipelineErrorEvent, invoked by RaiseOnMediaPipelineError.
            add
            {
                VideoControlEvents_MediaPipelineErrorEventHandler handler;
                handler = this.MediaPipelineErrorEvent;
                VideoControlEvents_MediaPipelineErrorEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaPipelineErrorEventHandler handler3 = ((VideoControlEvents_MediaPipelineErrorEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaPipelineErrorEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for MediaPipelineErrorEvent.
            remove
            {
                VideoControlEvents_MediaPipelineErrorEventHandler handler;
                handler = this.MediaPipelineErrorEvent;
                VideoControlEvents_MediaPipelineErrorEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaPipelineErrorEventHandler handler3 = ((VideoControlEvents_MediaPipelineErrorEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaPipelineErrorEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_MediaConnectErrorEventHandler MediaConnectError
        {
            // Add loop for MediaConnectErrorEvent, invoked by RaiseOnMediaConnectError.
            add
            {
                VideoControlEvents_MediaConnectErrorEventHandler handler;
                handler = this.MediaConnectErrorEvent;
                VideoControlEvents_MediaConnectErrorEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaConnectErrorEventHandler handler3 = ((VideoControlEvents_MediaConnectErrorEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaConnectErrorEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for MediaConnectErrorEvent.
            remove
            {
                VideoControlEvents_MediaConnectErrorEventHandler handler;
                handler = this.MediaConnectErrorEvent;
                VideoControlEvents_MediaConnectErrorEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaConnectErrorEventHandler handler3 = ((VideoControlEvents_MediaConnectErrorEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaConnectErrorEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_MediaConnectSuccessEventHandler MediaConnectSuccess
        {
            // Add loop for MediaConnectSuccessEvent, invoked by RaiseOnMediaConnectSuccess.
            add
            {
                VideoControlEvents_MediaConnectSuccessEventHandler handler;
                handler = this.MediaConnectSuccessEvent;
                VideoControlEvents_MediaConnectSuccessEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaConnectSuccessEventHandler handler3 = ((VideoControlEvents_MediaConnectSuccessEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaConnectSuccessEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for MediaConnectSuccessEvent.
            remove
            {
                VideoControlEvents_MediaConnectSuccessEventHandler handler;
                handler = this.MediaConnectSuccessEvent;
                VideoControlEvents_MediaConnectSuccessEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaConnectSuccessEventHandler handler3 = ((VideoControlEvents_MediaConnectSuccessEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaConnectSuccessEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_MediaConnectionLostEventHandler MediaConnectionLost
        {
            // Add loop for MediaConnectionLostEvent, invoked by RaiseOnMediaConnectionLost.
            add
            {
                VideoControlEvents_MediaConnectionLostEventHandler handler;
                handler = this.MediaConnectionLostEvent;
                VideoControlEvents_MediaConnectionLostEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaConnectionLostEventHandler handler3 = ((VideoControlEvents_MediaConnectionLostEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaConnectionLostEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for MediaConnectionLostEvent.
            remove
            {
                VideoControlEvents_MediaConnectionLostEventHandler handler;
                handler = this.MediaConnectionLostEvent;
                VideoControlEvents_MediaConnectionLostEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaConnectionLostEventHandler handler3 = ((VideoControlEvents_MediaConnectionLostEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaConnectionLostEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_MediaPaneFeatureInfoEventHandler MediaPaneFeatureInfo
        {
            // Add loop for MediaPaneFeatureInfoEvent, invoked by RaiseOnMediaPaneFeatureInfo.
            add
            {
                VideoControlEvents_MediaPaneFeatureInfoEventHandler handler;
                handler = this.MediaPaneFeatureInfoEvent;
                VideoControlEvents_MediaPaneFeatureInfoEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaPaneFeatureInfoEventHandler handler3 = ((VideoControlEvents_MediaPaneFeatureInfoEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaPaneFeatureInfoEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for MediaPaneFeatureInfoEvent.
            remove
            {
                VideoControlEvents_MediaPaneFeatureInfoEventHandler handler;
                handler = this.MediaPaneFeatureInfoEvent;
                VideoControlEvents_MediaPaneFeatureInfoEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MediaPaneFeatureInfoEventHandler handler3 = ((VideoControlEvents_MediaPaneFeatureInfoEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MediaPaneFeatureInfoEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event VideoControlEvents_MouseWheelMoveEventHandler MouseWheelMove
        {
            // Add loop for MouseWheelMoveEvent, invoked by RaiseOnMouseWheelMove.
            add
            {
                VideoControlEvents_MouseWheelMoveEventHandler handler;
                handler = this.MouseWheelMoveEvent;
                VideoControlEvents_MouseWheelMoveEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MouseWheelMoveEventHandler handler3 = ((VideoControlEvents_MouseWheelMoveEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MouseWheelMoveEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for MouseWheelMoveEvent.
            remove
            {
                VideoControlEvents_MouseWheelMoveEventHandler handler;
                handler = this.MouseWheelMoveEvent;
                VideoControlEvents_MouseWheelMoveEventHandler handler2;
                do
                {
                    handler2 = handler;
                    VideoControlEvents_MouseWheelMoveEventHandler handler3 = ((VideoControlEvents_MouseWheelMoveEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref MouseWheelMoveEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        ///This is a public custom event of the ActiveX control
        ///</summary>
        public event System.EventHandler SetFocus
        {
            // Same add loop, but on a plain System.EventHandler field, so the cast after Combine
            // is to EventHandler.
            add
            {
                System.EventHandler handler;
                handler = this.SetFocusEvent;
                System.EventHandler handler2;
                do
                {
                    handler2 = handler;
                    System.EventHandler handler3 = ((System.EventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref SetFocusEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            // Remove loop for SetFocusEvent, matching the others.
            remove
            {
                System.EventHandler handler;
                handler = this.SetFocusEvent;
                System.EventHandler handler2;
                do
                {
                    handler2 = handler;
                    System.EventHandler handler3 = ((System.EventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref SetFocusEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetPaneLayout method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetPaneLayout(string paneLayout)
        {
            // Like every method below, this throws InvalidActiveXStateException with MethodInvoke
            // while ocx is null. Otherwise it forwards the layout string unchanged. The ResultCode
            // is handed back without inspection, so the caller must check it for failure.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPaneLayout", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetPaneLayout(paneLayout);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's MediaStreamRender method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode MediaStreamRender(System.Int32 paneId, string mediaURI)
        {
            // The pane id and media URI pass straight to the control; no check is made here that
            // the pane exists or that the string is a well-formed URI.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaStreamRender", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.MediaStreamRender(paneId, mediaURI);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's MediaStreamRenderEx method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode MediaStreamRenderEx(System.Int32 paneId, string mediaURI, System.Int32 adminPort)
        {
            // Same forwarding as MediaStreamRender, with the extra adminPort integer passed
            // through untouched.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaStreamRenderEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.MediaStreamRenderEx(paneId, mediaURI, adminPort);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's MediaStreamStop method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode MediaStreamStop(System.Int32 paneId)
        {
            // Stops the stream for one pane id; the result code reports what the control did,
            // including for an unknown pane.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaStreamStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.MediaStreamStop(paneId);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's MediaStreamStopAll method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode MediaStreamStopAll()
        {
            // Takes no pane id; the call and its result apply to the control as a whole.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaStreamStopAll", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.MediaStreamStopAll();
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's Resize method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode Resize()
        {
            // This method shares its name with the Resize event inherited from Control. C# member
            // lookup lets a method hide a base non-method member of the same name, so subscribing
            // to that event needs a reference typed as the base class.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Resize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.Resize();
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's GetPaneIdFromPoint method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode GetPaneIdFromPoint(System.Int32 xPos, System.Int32 yPos, out System.Int32 paneId)
        {
            // The out paneId is whatever the control writes; only the returned ResultCode tells
            // whether the point fell on a pane.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPaneIdFromPoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Nothing here catches exceptions, so a failure raised by the COM call itself
            // propagates to the caller, unlike the swallowed errors in the sink and attach
            // overrides.
            CalraNia.Sdk.ResultCode returnValue = this.ocx.GetPaneIdFromPoint(xPos, yPos, out paneId);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetPanePermissions method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetPanePermissions(System.Int32 paneId, CalraNia.Sdk.PanePermissions panePermissions)
        {
            // The PanePermissions enum value is forwarded as given for the chosen pane.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPanePermissions", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetPanePermissions(paneId, panePermissions);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SuspendVideo method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SuspendVideo()
        {
            // Takes no arguments and returns the control's code unchanged. This wrapper keeps no
            // suspended flag of its own.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SuspendVideo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SuspendVideo();
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's ResumeVideo method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode ResumeVideo()
        {
            // Counterpart of SuspendVideo, with the same guard and pass-through result.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResumeVideo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.ResumeVideo();
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetBandwidthLimit method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetBandwidthLimit(System.Int32 limit)
        {
            // The limit is forwarded as a raw Int32 with no range check or unit conversion on this
            // side.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetBandwidthLimit", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetBandwidthLimit(limit);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's GetPaneDetails method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode GetPaneDetails(System.Int32 paneId, out CalraNia.Sdk.IVideoPaneDetails videoPaneDetails)
        {
            // One of two GetPaneDetails overloads; the other also takes includeEmpty. Both pass
            // the same name to the exception, so its message cannot tell them apart. The out
            // IVideoPaneDetails object comes from the control.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPaneDetails", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.GetPaneDetails(paneId, out videoPaneDetails);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's AudioStreamStart method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode AudioStreamStart(System.Int32 paneId)
        {
            // Of the five audio stream calls, only this one takes a pane id. Stop, pause, play and
            // volume take no pane argument.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioStreamStart", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.AudioStreamStart(paneId);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's AudioStreamStop method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode AudioStreamStop()
        {
            // Takes no pane argument, so the pane it acts on is chosen by the control.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioStreamStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.AudioStreamStop();
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's AudioStreamPause method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode AudioStreamPause()
        {
            // No pane argument; the result code is returned untouched.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioStreamPause", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.AudioStreamPause();
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's AudioStreamPlay method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode AudioStreamPlay()
        {
            // No pane argument; pairs with AudioStreamPause on the COM side.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioStreamPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.AudioStreamPlay();
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's AudioStreamVolume method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode AudioStreamVolume(System.Int32 volume)
        {
            // The volume integer is passed without clamping; which values are valid is decided by
            // the control.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AudioStreamVolume", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.AudioStreamVolume(volume);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's GetCurrentImageFromPaneId method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode GetCurrentImageFromPaneId(System.Int32 paneId, out System.Int32 imageHeight, out System.Int32 imageWidth, out System.Array imageBuffer)
        {
            // The out order here is height, then width, then buffer. GetRenderedFrame gives width
            // before height, so copying a call between the two swaps the dimensions. The buffer is
            // an untyped System.Array whose element type and layout come from the control.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCurrentImageFromPaneId", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.GetCurrentImageFromPaneId(paneId, out imageHeight, out imageWidth, out imageBuffer);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetToolTipStrings method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetToolTipStrings(System.Int32 lingerTime, System.Array toolTips)
        {
            // Both the linger time and the tooltip array are passed unchanged; this wrapper does
            // not check the array's element type or length.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetToolTipStrings", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetToolTipStrings(lingerTime, toolTips);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's GetPaneAspectRatio method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode GetPaneAspectRatio(System.Int32 paneId, out System.Int32 offsetX, out System.Int32 offsetY, out float paneAspect, out float videoAspect)
        {
            // Four out values come back in a single call: two integer offsets and two float aspect
            // ratios, all written by the control.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPaneAspectRatio", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.GetPaneAspectRatio(paneId, out offsetX, out offsetY, out paneAspect, out videoAspect);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetWindowPosition method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetWindowPosition(System.Int32 left, System.Int32 top, System.Int32 width, System.Int32 height)
        {
            // The left, top, width and height values go to the control as given and are
            // independent of the AxHost's own Bounds.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetWindowPosition", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetWindowPosition(left, top, width, height);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's GetInterface method
        ///</summary>
        public virtual object GetInterface(string interfaceName)
        {
            // The only method here that returns object instead of ResultCode. The caller casts the
            // result to the expected interface, and a failed lookup shows up however the control
            // reports it, not as a result code.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetInterface", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object returnValue = this.ocx.GetInterface(interfaceName);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's InitializeSharedSurface method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode InitializeSharedSurface(System.Int32 pSharedHandle, System.Int32 width, System.Int32 height, System.Int32 adapterId, System.Int32 format)
        {
            // The handle, size, adapter id and format code are all forwarded as Int32 values
            // exactly as received.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InitializeSharedSurface", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.InitializeSharedSurface(pSharedHandle, width, height, adapterId, format);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's RenderFrame method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode RenderFrame()
        {
            // No arguments; it presumably renders into whatever InitializeSharedSurface set up,
            // but this wrapper enforces no order between the two calls.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RenderFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.RenderFrame();
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's IsDewarpFisheyeLens method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode IsDewarpFisheyeLens(System.Int32 paneId, out System.Int32 result)
        {
            // The answer arrives through the out Int32, while the returned ResultCode reports only
            // whether the call itself succeeded; the two are separate.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsDewarpFisheyeLens", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.IsDewarpFisheyeLens(paneId, out result);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetPreferredDeWarpSelection method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetPreferredDeWarpSelection(System.Int32 paneId, CalraNia.Sdk.WarpType deWarpOption)
        {
            // The WarpType enum value for the pane is forwarded unchanged.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPreferredDeWarpSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetPreferredDeWarpSelection(paneId, deWarpOption);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetPreferredMountType method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetPreferredMountType(System.Int32 paneId, CalraNia.Sdk.IDLMountType mountTypeSelected)
        {
            // The IDLMountType value is forwarded unchanged for the given pane.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPreferredMountType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetPreferredMountType(paneId, mountTypeSelected);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetPaneCustomAudio method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetPaneCustomAudio(System.Int32 paneId, string mediaURI)
        {
            // Attaches a media URI to a pane for audio; the string is passed through as received.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPaneCustomAudio", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetPaneCustomAudio(paneId, mediaURI);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's IsEptzAvailableAndSelected method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode IsEptzAvailableAndSelected(System.Int32 paneId, out System.Int32 isEptzAvailableAndSelected, out CalraNia.Sdk.WarpType warpTypeAvailable)
        {
            // Two outs are filled by the control: an Int32 flag and the WarpType that is
            // available. The returned ResultCode stands apart from both.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsEptzAvailableAndSelected", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.IsEptzAvailableAndSelected(paneId, out isEptzAvailableAndSelected, out warpTypeAvailable);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's MediaStreamRenderVideo method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode MediaStreamRenderVideo(System.Int32 paneId, string videoUri)
        {
            // Video-only counterpart of MediaStreamRender, taking a separate video URI for the
            // pane.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaStreamRenderVideo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.MediaStreamRenderVideo(paneId, videoUri);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's MediaStreamRenderAudio method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode MediaStreamRenderAudio(System.Int32 paneId, string audioUri)
        {
            // Audio-only counterpart, taking its own URI for the same pane id scheme.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaStreamRenderAudio", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.MediaStreamRenderAudio(paneId, audioUri);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's MediaStreamStopVideo method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode MediaStreamStopVideo(System.Int32 paneId)
        {
            // Stops just the video side for one pane, pairing with MediaStreamRenderVideo.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaStreamStopVideo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.MediaStreamStopVideo(paneId);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's MediaStreamStopAudio method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode MediaStreamStopAudio(System.Int32 paneId)
        {
            // Stops just the audio side for one pane, pairing with MediaStreamRenderAudio.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaStreamStopAudio", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.MediaStreamStopAudio(paneId);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetBitMask method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetBitMask(System.Int32 paneId, System.Int32 pBitMask, System.Int32 width, System.Int32 height)
        {
            // The mask handle, width and height are forwarded as Int32 values, with no checks on
            // this side.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetBitMask", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetBitMask(paneId, pBitMask, width, height);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's GetRenderedFrame method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode GetRenderedFrame(System.Int32 paneId, CalraNia.Sdk.OverlayOptionsType overlayOptionsType, out System.Int32 imageWidth, out System.Int32 imageHeight, out System.Array imageBuffer)
        {
            // Width comes before height here, the reverse of GetCurrentImageFromPaneId. The
            // overlay option is forwarded, and the buffer is an untyped System.Array filled by the
            // control.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetRenderedFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.GetRenderedFrame(paneId, overlayOptionsType, out imageWidth, out imageHeight, out imageBuffer);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetVideoControlMinimumSize method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetVideoControlMinimumSize(System.Int32 minimumWidth, System.Int32 minimumHeight)
        {
            // Both minimum dimensions are forwarded; they are separate from the Windows Forms
            // MinimumSize of this host.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVideoControlMinimumSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetVideoControlMinimumSize(minimumWidth, minimumHeight);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's GetLiveFrameDuration method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode GetLiveFrameDuration(out System.Int32 frameExpiryDuration)
        {
            // Reads the duration into the out parameter; the units are whatever the control uses,
            // matching SetLiveFrameDuration.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetLiveFrameDuration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.GetLiveFrameDuration(out frameExpiryDuration);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's SetLiveFrameDuration method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode SetLiveFrameDuration(System.Int32 frameExpiryDuration)
        {
            // Writes the value read back by GetLiveFrameDuration; no range check is done here.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetLiveFrameDuration", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.SetLiveFrameDuration(frameExpiryDuration);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's NotifyPendingConnections method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode NotifyPendingConnections(System.Int32 connectionCount)
        {
            // The count is forwarded as given; this wrapper keeps no connection tally.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NotifyPendingConnections", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.NotifyPendingConnections(connectionCount);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's StartLiveStreamCapture method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode StartLiveStreamCapture(CalraNia.Sdk.ILiveImageCaptureStreamConfig config)
        {
            // The config object reference is handed to the control as is; building and filling it
            // is the caller's job.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartLiveStreamCapture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.StartLiveStreamCapture(config);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's StopLiveStreamCapture method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode StopLiveStreamCapture()
        {
            // Takes no arguments; pairs with StartLiveStreamCapture, but no state check here
            // enforces that order.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopLiveStreamCapture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.StopLiveStreamCapture();
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's GetPaneDetails method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode GetPaneDetails(System.Int32 paneId, bool includeEmpty, out CalraNia.Sdk.IVideoPaneDetails videoPaneDetails)
        {
            // Overload adding includeEmpty, which the control receives alongside the pane id. The
            // exception name is shared with the shorter overload.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPaneDetails", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.GetPaneDetails(paneId, includeEmpty, out videoPaneDetails);
            return returnValue;
        }
        
        /// <summary>
        ///Calls the ActiveX control's GetCurrentDateTime method
        ///</summary>
        public virtual CalraNia.Sdk.ResultCode GetCurrentDateTime(System.Int32 paneId, out string dateTimeUTC, out string dateTimeLocal, out string timeZone)
        {
            // Three out strings, holding UTC time, local time and time zone, all produced by the
            // control as text. Parsing them is left to the caller.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCurrentDateTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            CalraNia.Sdk.ResultCode returnValue = this.ocx.GetCurrentDateTime(paneId, out dateTimeUTC, out dateTimeLocal, out timeZone);
            return returnValue;
        }
        
        /// <summary>
        /// AxHost override that connects event delivery. The multicaster is created first because
        /// the cookie constructor needs it as the sink. Any exception is swallowed, so a null ocx
        /// or a missing connection point leaves the control working but silent: no events fire, and
        /// cookie may stay null.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The sink gets this instance so the COM event calls it receives can reach this
                // control's subscribers.
                this.eventMulticaster = new AxVideoControlEventMulticaster(this);
                // Connects the sink to the VideoControlEvents source interface on ocx. The typeof
                // argument picks which connection point is used.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(CalraNia.Sdk.VideoControlEvents));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// AxHost override that ends event delivery. Exceptions are swallowed, including the one
        /// raised when CreateSink never assigned cookie, so detaching never throws.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// AxHost override that obtains the typed interface. GetOcx returns the underlying control
        /// object, and the cast requires it to support IVideoControl5. If the cast fails, ocx stays
        /// null and the error surfaces later as InvalidActiveXStateException from whichever member
        /// is used first, not here.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((CalraNia.Sdk.IVideoControl5)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Invokes the LeftMouseClick subscribers. The null check makes a raise with no subscribers
        /// do nothing. Sender and event data are passed on exactly as received, so sender is
        /// whatever the caller supplies. Being internal, it can be called only from this assembly.
        /// </summary>
        internal void RaiseOnLeftMouseClick(object sender, VideoControlEvents_LeftMouseClickEvent e)
        {
            if ((this.LeftMouseClickEvent != null))
            {
                this.LeftMouseClickEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same null-checked invoke for RightMouseClick subscribers, forwarding sender and data
        /// unchanged.
        /// </summary>
        internal void RaiseOnRightMouseClick(object sender, VideoControlEvents_RightMouseClickEvent e)
        {
            if ((this.RightMouseClickEvent != null))
            {
                this.RightMouseClickEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of DoubleMouseClick subscribers.
        /// </summary>
        internal void RaiseOnDoubleMouseClick(object sender, VideoControlEvents_DoubleMouseClickEvent e)
        {
            if ((this.DoubleMouseClickEvent != null))
            {
                this.DoubleMouseClickEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of OnCreated subscribers; the name joins the RaiseOn prefix to the
        /// event name OnCreated.
        /// </summary>
        internal void RaiseOnOnCreated(object sender, VideoControlEvents_OnCreatedEvent e)
        {
            if ((this.OnCreatedEvent != null))
            {
                this.OnCreatedEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of AudioNotificationEvent subscribers.
        /// </summary>
        internal void RaiseOnAudioNotificationEvent(object sender, VideoControlEvents_AudioNotificationEventEvent e)
        {
            if ((this.AudioNotificationEventEvent != null))
            {
                this.AudioNotificationEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of MediaStateChange subscribers.
        /// </summary>
        internal void RaiseOnMediaStateChange(object sender, VideoControlEvents_MediaStateChangeEvent e)
        {
            if ((this.MediaStateChangeEvent != null))
            {
                this.MediaStateChangeEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of MediaPipelineError subscribers.
        /// </summary>
        internal void RaiseOnMediaPipelineError(object sender, VideoControlEvents_MediaPipelineErrorEvent e)
        {
            if ((this.MediaPipelineErrorEvent != null))
            {
                this.MediaPipelineErrorEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of MediaConnectError subscribers.
        /// </summary>
        internal void RaiseOnMediaConnectError(object sender, VideoControlEvents_MediaConnectErrorEvent e)
        {
            if ((this.MediaConnectErrorEvent != null))
            {
                this.MediaConnectErrorEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of MediaConnectSuccess subscribers.
        /// </summary>
        internal void RaiseOnMediaConnectSuccess(object sender, VideoControlEvents_MediaConnectSuccessEvent e)
        {
            if ((this.MediaConnectSuccessEvent != null))
            {
                this.MediaConnectSuccessEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of MediaConnectionLost subscribers.
        /// </summary>
        internal void RaiseOnMediaConnectionLost(object sender, VideoControlEvents_MediaConnectionLostEvent e)
        {
            if ((this.MediaConnectionLostEvent != null))
            {
                this.MediaConnectionLostEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of MediaPaneFeatureInfo subscribers.
        /// </summary>
        internal void RaiseOnMediaPaneFeatureInfo(object sender, VideoControlEvents_MediaPaneFeatureInfoEvent e)
        {
            if ((this.MediaPaneFeatureInfoEvent != null))
            {
                this.MediaPaneFeatureInfoEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Null-checked invoke of MouseWheelMove subscribers.
        /// </summary>
        internal void RaiseOnMouseWheelMove(object sender, VideoControlEvents_MouseWheelMoveEvent e)
        {
            if ((this.MouseWheelMoveEvent != null))
            {
                this.MouseWheelMoveEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Only raise method taking plain System.EventArgs, matching the EventHandler type of
        /// SetFocusEvent.
        /// </summary>
        internal void RaiseOnSetFocus(object sender, System.EventArgs e)
        {
            if ((this.SetFocusEvent != null))
            {
                this.SetFocusEvent(sender, e);
            }
        }
    }
}
