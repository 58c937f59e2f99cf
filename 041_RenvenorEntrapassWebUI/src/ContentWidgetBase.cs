/*
 * Provides a base for widgets that own child controls, data bindings, command bindings, extra
 * disposables and a cancellation token, and that tear all of these down together. Children made
 * through CreateControl are registered, given a view and parent, linked to this widget's token and
 * told they were created. The exposed token comes from a linked source built from an internal
 * source plus any external tokens, so Cancel or any external token cancels this widget and,
 * through linking, its children. Setting IsBusy shows a loader control that is kept in the
 * Controls list while busy. Disposal cancels, detaches layout handlers, then disposes disposables,
 * bindings, commands and controls in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls.Loader;
using Renvenor.Entrapass.Web.UI.Mvvm;

// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.Web.UI
{
    public abstract class ContentWidgetBase : WidgetBase, IContentWidget
    {
        /// <summary>
        /// Filled by the Binding overloads; entries are disposed by RemoveBindings or on disposal.
        /// </summary>
        private readonly List<BindingModel> bindingModels = new List<BindingModel>();
        /// <summary>
        /// Filled by the Command overloads; each model's Widget is set to this widget.
        /// </summary>
        private readonly List<CommandModel> commandModels = new List<CommandModel>();
        /// <summary>
        /// Child controls; while busy it also holds the loader control, so Pause, Resume,
        /// CheckError and disposal reach the loader too.
        /// </summary>
        private readonly List<IControl> controls = new List<IControl>();
        /// <summary>
        /// Adding an external token rebuilds the linked source around the current internal source,
        /// so the token takes effect at once.
        /// </summary>
        private readonly List<CancellationToken> externalCancellationTokens = new List<CancellationToken>(0);
        /// <summary>
        /// Disposed and then cleared in DisposeManagedResources.
        /// </summary>
        protected ICollection<IDisposable> Disposables { get; } = new List<IDisposable>();
        
        /// <summary>
        /// Cancelled by Cancel; replaced only when Cancel is asked to recreate the token.
        /// </summary>
        private CancellationTokenSource internalCancellationTokenSource;
        /// <summary>
        /// Linked source whose token is exposed. It is rebuilt when the internal source is
        /// recreated or an external token is added, so a token read earlier stays tied to the old
        /// source.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        
        private bool isBusy;
        /// <summary>
        /// Also checked in UpdateLayout, so events that arrive while false call nothing.
        /// </summary>
        private bool attachToLayoutUpdate;
        #region Interface

        protected ContentWidgetBase()
        {
            // Captured once, from the application context current at construction.
            Dispatcher = ApplicationContext.Current.Dispatcher;
            // Runs in the constructor so that CancellationToken is usable at once; the external
            // list is empty then, so the link wraps only the internal token.
            CreateCancellationTokenSource();
        }

        public LoaderControl LoaderControl { get; private set; }
        public ContentWidgetState State { get; protected set; }
        public Renvenor.Entrapass.Web.UI.PlatformDependent.DispatcherBase Dispatcher { get; }

        public IEnumerable<BindingModel> Bindings => bindingModels;

        /// <summary>
        /// Read this after any external tokens are added, because the underlying source can change.
        /// </summary>
        public CancellationToken CancellationToken => cancellationTokenSource.Token;

        public ICollection<IControl> Controls => controls;

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                // Shows or dismisses the loader only on a real change, so repeated sets do
                // nothing.
                if(value == isBusy)
                {
                    return;
                }
                isBusy = value;
                ToggleLoaderView();
            }
        }

        /// <summary>
        /// When set, the loader is shown against this widget instead of GetWidget(), and
        /// ShowLoader's second argument becomes true.
        /// </summary>
        public NWidget IsBusyBeforeChild { get; set; }

        public bool AttachToLayoutUpdate
        {
            get { return attachToLayoutUpdate; }
            set
            {
                attachToLayoutUpdate = value;

                // Both handlers are removed first, so setting true twice never subscribes twice,
                // and false leaves them detached.
                DetachFromLayoutUpdating();
                DetachFromLayoutUpdated();
                if(!value)
                {
                    return;
                }
                ApplicationContext.Current.NovWidgetHostManager.LayoutUpdating += NovWidgetHostManager_LayoutUpdating;
                ApplicationContext.Current.NovWidgetHostManager.LayoutUpdated += NovWidgetHostManager_LayoutUpdated;
            }
        }
        #endregion
        /// <summary>
        /// Lets the widget be passed where an NWidget is expected by using GetWidget.
        /// </summary>
        public static implicit operator NWidget(ContentWidgetBase view) => view.GetWidget();

        public virtual void Created()
        {
            State = ContentWidgetState.Created;
        }

        public virtual void Pause()
        {
            State = ContentWidgetState.Pause;
            // Pause reaches every control in the list, including the loader while busy.
            Controls.ForEach(control => control.Pause());
        }

        public virtual void Resume(ENWindowResult windowResult, object data)
        {
            State = ContentWidgetState.Resume;
            Controls.ForEach(control => control.Resume(windowResult, data));
        }

        /// <summary>
        /// Cancelling the internal source cancels the linked token that children hold. With
        /// recreateToken true, fresh sources are built so later work gets an uncancelled token;
        /// tokens handed out before stay cancelled.
        /// </summary>
        public virtual void Cancel(bool recreateToken = false)
        {
            internalCancellationTokenSource.Cancel();

            if(recreateToken)
            {
                CreateCancellationTokenSource();
            }
        }

        public void AddExternalCancellationToken(CancellationToken cancellationToken)
        {
            externalCancellationTokens.Add(cancellationToken);
            // Links every external token plus the current internal one; for example, two external
            // tokens give a link of three.
            cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(externalCancellationTokens.Concat(new []{internalCancellationTokenSource.Token}).ToArray());
        }

        protected override void FillTestableContainer(TestableContainer testableContainer)
        {
            base.FillTestableContainer(testableContainer);
            
            // Only children whose widgets are visible add their testable containers.
            Controls.Where(control => control.GetWidget().IsVisible())
                    .ForEach(control => testableContainer.Children.Add(control.GetTestableContainer()));
        }

        /// <summary>
        /// The model is registered before the property is configured, so it is disposed with the
        /// widget or by RemoveBindings.
        /// </summary>
        protected ObjectBindingBuilder<T> Binding<T, TProperty>(T source, Expression<Func<T, TProperty>> property) where T : INotifyPropertyChanged
        {
            var objectBindingBuilder = new ObjectBindingBuilder<T>(source);
            bindingModels.Add(objectBindingBuilder.Model);
            return objectBindingBuilder.Property(property);
        }
        
        protected ObjectBindingBuilder<T> Binding<T>(T source, PropertyInfoChain property) where T : INotifyPropertyChanged
        {
            var objectBindingBuilder = new ObjectBindingBuilder<T>(source);
            bindingModels.Add(objectBindingBuilder.Model);
            return objectBindingBuilder.Property(property);
        }

        /// <summary>
        /// Disposes and removes each binding whose Source == source. The index advances only when
        /// nothing was removed, because RemoveAt shifts the next item into slot i.
        /// </summary>
        protected void RemoveBindings(object source)
        {
            for(var i = 0; i < bindingModels.Count;)
            {
                var bindingModel = bindingModels[i];
                if(bindingModel.Source == source)
                {
                    bindingModel.Dispose();
                    bindingModels.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        protected ObjectCommandBuilder<T> Command<T>(T source, Func<T, Action> method)
        {
            var objectCommandBuilder = new ObjectCommandBuilder<T>(source);
            objectCommandBuilder.Model.Widget = this;
            commandModels.Add(objectCommandBuilder.Model);
            // The method selector runs on source right away to get the Action to bind.
            return objectCommandBuilder.Method(method.Invoke(source));
        }

        protected ObjectCommandBuilder<object> Command(Action method)
        {
            var objectCommandBuilder = new ObjectCommandBuilder<object>();
            objectCommandBuilder.Model.Widget = this;
            commandModels.Add(objectCommandBuilder.Model);
            return objectCommandBuilder.Method(method);
        }
        
        /// <summary>
        /// Same registration as the Action overload, for a method that returns a Task.
        /// </summary>
        protected ObjectCommandBuilder<object> Command(Func<System.Threading.Tasks.Task> method)
        {
            var objectCommandBuilder = new ObjectCommandBuilder<object>(null);
            objectCommandBuilder.Model.Widget = this;
            commandModels.Add(objectCommandBuilder.Model);
            return objectCommandBuilder.Method(method);
        }
        
        /// <summary>
        /// Same removal pattern as RemoveBindings, applied to command models.
        /// </summary>
        protected void RemoveCommands(object source)
        {
            for(var i = 0; i < commandModels.Count;)
            {
                var commandModel = commandModels[i];
                if(commandModel.Source == source)
                {
                    commandModel.Dispose();
                    commandModels.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// HandleCreateControl registers the control and calls its Created before it is returned.
        /// </summary>
        protected T CreateControl<T>() where T : IControl, new()
        {
            var control = new T();
            HandleCreateControl(control);
            return control;
        }

        protected T CreateControl<T>(Func<T> factory) where T : IControl
        {
            var control = factory();
            HandleCreateControl(control);
            return control;
        }

        /// <summary>
        /// Only adds to the list; unlike CreateControl, it sets no view, parent or token and does
        /// not call Created.
        /// </summary>
        protected void AddControl(IControl control)
        {
            controls.Add(control);
        }

        /// <summary>
        /// Does nothing if the control is not in the list; otherwise its widget is detached from
        /// its parent and the control is disposed.
        /// </summary>
        protected void RemoveControl(IControl control)
        {
            if(!controls.Remove(control))
            {
                return;
            }

            control.GetWidget().RemoveFromParent();
            control.Dispose();
        }

        protected void RemoveControls(IEnumerable<IControl> control)
        {
            control.ForEach(RemoveControl);
        }

        /// <summary>
        /// Disposes and removes each control of type T, but unlike RemoveControl it does not detach
        /// their widgets from their parents.
        /// </summary>
        protected void RemoveAllControls<T>() where T : IControl
        {
            for(var i = 0; i < controls.Count;)
            {
                var control = controls[i];
                if(control is T)
                {
                    control.Dispose();
                    controls.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Disposes every control, then empties the list; their widgets are not detached.
        /// </summary>
        protected void ClearControls()
        {
            controls.ForEach(control => control.Dispose());
            controls.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // State reads Dispose before base disposal runs.
            State = ContentWidgetState.Dispose;
            base.Dispose(disposing);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            
            // Cancels first, so children holding the linked token are cancelled before
            // ClearControls disposes them.
            Cancel();
            DetachFromLayoutUpdating();
            DetachFromLayoutUpdated();
            
            Disposables.ForEach(disposable => disposable.Dispose());
            Disposables.Clear();

            bindingModels.ForEach(bindingModel => bindingModel.Dispose());
            bindingModels.Clear();
            commandModels.ForEach(commandModel => commandModel.Dispose());
            commandModels.Clear();
            ClearControls();
        }

        /// <summary>
        /// If this widget is an IView, it becomes the child's view; if it is an IControl, the child
        /// inherits its View and takes it as Parent. IView is tested first, so a type that is both
        /// is treated as a view.
        /// </summary>
        private void HandleCreateControl(IControl control)
        {
            controls.Add(control);
            switch(this)
            {
                case IView view:
                    control.View = view;
                    break;
                case IControl parentControl:
                    control.View = parentControl.View;
                    control.Parent = parentControl;
                    break;
            }
            
            // The child's token is cancelled whenever this widget's current token is.
            control.AddExternalCancellationToken(CancellationToken);

            control.Created();
        }

        private void DetachFromLayoutUpdating()
        {
            ApplicationContext.Current.NovWidgetHostManager.LayoutUpdating -= NovWidgetHostManager_LayoutUpdating;
        }

        private void DetachFromLayoutUpdated()
        {
            ApplicationContext.Current.NovWidgetHostManager.LayoutUpdated -= NovWidgetHostManager_LayoutUpdated;
        }

        /// <summary>
        /// After the first LayoutUpdated, the LayoutUpdating handler is removed, so from then on
        /// only LayoutUpdated calls OnLayoutUpdated.
        /// </summary>
        private void NovWidgetHostManager_LayoutUpdated(object sender, EventArgs e)
        {
            DetachFromLayoutUpdating();
            UpdateLayout();
        }

        private void NovWidgetHostManager_LayoutUpdating(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        private void UpdateLayout()
        {
            if(!attachToLayoutUpdate)
            {
                return;
            }

            OnLayoutUpdated();
        }

        /// <summary>
        /// Subclass hook, called on layout events while AttachToLayoutUpdate is true.
        /// </summary>
        protected virtual void OnLayoutUpdated()
        {
        }

        private void CreateCancellationTokenSource()
        {
            internalCancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(externalCancellationTokens.Concat(new []{internalCancellationTokenSource.Token}).ToArray());
        }

        /// <summary>
        /// Returns true if the base check or any ControlBase child reports an error, stopping at
        /// the first one; other controls are skipped.
        /// </summary>
        public override bool CheckError()
        {
            if(base.CheckError())
            {
                return true;
            }

            foreach(var control in controls)
            {
                if(control is ControlBase controlBase && controlBase.CheckError())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// When busy, reuses the existing loader with Show or creates one with ShowLoader, then
        /// adds it to Controls. When not busy, it is dismissed, removed, disposed and cleared, so
        /// the next busy state builds a new one.
        /// </summary>
        private void ToggleLoaderView()
        {
            if(isBusy)
            {
                if(LoaderControl is not null)
                {
                    LoaderControl.Show();
                }
                else
                {
                    LoaderControl = LoaderControl.ShowLoader(IsBusyBeforeChild ?? GetWidget(), IsBusyBeforeChild is not null);
                }

                Controls.Add(LoaderControl);
            }
            else
            {
                LoaderControl?.Dismiss();
                Controls.Remove(LoaderControl);
                LoaderControl?.Dispose();
                LoaderControl = null;
            }
        }
    }
}
