/*
 * Shows an asynchronously loaded view model by swapping a ContentControl's template as the model's
 * status changes. Setting ViewModel triggers Subscribe, which drops any earlier subscriptions and
 * listens to two streams on the dispatcher. Values become the Content, wrapped together with the
 * current DataContext, and statuses choose one of five templates. A template is chosen for a
 * status only when the message property paired with that status passes IsNullOrEmpty; otherwise
 * ContentTemplate is left null. LastStatus records the last status handled so repeats are ignored,
 * and design mode forces the value layout.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.ComponentModel;
using Indeed.ServiceProference;
using Indeed.ViewModels;
using Indeed;
using Indeed.Controls;
using Indeed.Messages;
namespace Indeed.Controls
{
	/// <summary>
	/// Each status has a template and a message, and a non-empty message keeps that status's
	/// template from being applied.
	/// </summary>
	public class AsyncDataPresenter : ContentControl
    {
        public static readonly DependencyProperty EmptyTemplateProperty = DependencyProperty.Register("EmptyTemplate", typeof(DataTemplate), typeof(AsyncDataPresenter), null);
        public DataTemplate EmptyTemplate
        {
            get { return (DataTemplate)GetValue(EmptyTemplateProperty); }
            set { SetValue(EmptyTemplateProperty, value); }
        }

        public static readonly DependencyProperty ErrorTemplateProperty = DependencyProperty.Register("ErrorTemplate", typeof(DataTemplate), typeof(AsyncDataPresenter), null);
        public DataTemplate ErrorTemplate
        {
            get { return (DataTemplate)GetValue(ErrorTemplateProperty); }
            set { SetValue(ErrorTemplateProperty, value); }
        }

        public static readonly DependencyProperty ValueTemplateProperty = DependencyProperty.Register("ValueTemplate", typeof(DataTemplate), typeof(AsyncDataPresenter), null);
        public DataTemplate ValueTemplate
        {
            get { return (DataTemplate)GetValue(ValueTemplateProperty); }
            set { SetValue(ValueTemplateProperty, value); }
        }

        public static readonly DependencyProperty UpdateTemplateProperty = DependencyProperty.Register("UpdateTemplate", typeof(DataTemplate), typeof(AsyncDataPresenter), null);
        public DataTemplate UpdateTemplate
        {
            get { return (DataTemplate)GetValue(UpdateTemplateProperty); }
            set { SetValue(UpdateTemplateProperty, value); }
        }

        public static readonly DependencyProperty InitializedTemplateProperty = DependencyProperty.Register("InitializedTemplate", typeof(DataTemplate), typeof(AsyncDataPresenter), null);
        public DataTemplate InitializedTemplate
        {
            get { return (DataTemplate)GetValue(InitializedTemplateProperty); }
            set { SetValue(InitializedTemplateProperty, value); }
        }

        /// <summary>
        /// Any change of ViewModel, including to null, re-runs Subscribe so the control stops
        /// listening to a replaced model.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(IAsyncDataViewModel), typeof(AsyncDataPresenter), new PropertyMetadata((o, e) => (o as AsyncDataPresenter).Subscribe()));
        public IAsyncDataViewModel ViewModel
        {
            get { return (IAsyncDataViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public static readonly DependencyProperty EmptyMessageProperty = DependencyProperty.Register("EmptyMessage", typeof(string), typeof(AsyncDataPresenter), null);
        public string EmptyMessage
        {
            get { return (string)GetValue(EmptyMessageProperty); }
            set { SetValue(EmptyMessageProperty, value); }
        }

        public static readonly DependencyProperty ErrorMessageProperty = DependencyProperty.Register("ErrorMessage", typeof(string), typeof(AsyncDataPresenter), null);
        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        public static readonly DependencyProperty UpdateMessageProperty = DependencyProperty.Register("UpdateMessage", typeof(string), typeof(AsyncDataPresenter), null);
        public string UpdateMessage
        {
            get { return (string)GetValue(UpdateMessageProperty); }
            set { SetValue(UpdateMessageProperty, value); }
        }

        public static readonly DependencyProperty ValueMessageProperty = DependencyProperty.Register("ValueMessage", typeof(string), typeof(AsyncDataPresenter), null);
        public string ValueMessage
        {
            get { return (string)GetValue(ValueMessageProperty); }
            set { SetValue(ValueMessageProperty, value); }
        }

        public static readonly DependencyProperty InitializedMessageProperty = DependencyProperty.Register("InitializedMessage", typeof(string), typeof(AsyncDataPresenter), null);
        public string InitializedMessage
        {
            get { return (string)GetValue(InitializedMessageProperty); }
            set { SetValue(InitializedMessageProperty, value); }
        }

        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(AsyncDataStatus), typeof(AsyncDataPresenter), null);
        public AsyncDataStatus Status
        {
            get { return (AsyncDataStatus)GetValue(StatusProperty); }
            private set { SetValue(StatusProperty, value); }
        }

        /// <summary>
        /// Defaults to Updating, so if the first status the model sends is Updating the status
        /// handler returns early and UpdateTemplate is not applied until a different status has
        /// arrived first.
        /// </summary>
        public static readonly DependencyProperty LastStatusProperty = DependencyProperty.Register("LastStatus", typeof(AsyncDataStatus), typeof(AsyncDataPresenter), new PropertyMetadata(AsyncDataStatus.Updating));
        public AsyncDataStatus LastStatus
        {
            get { return (AsyncDataStatus)GetValue(LastStatusProperty); }
            private set { SetValue(LastStatusProperty, value); }
        }

        /// <summary>
        /// Holds both Rx subscriptions of the current ViewModel and is replaced on every Subscribe
        /// call.
        /// </summary>
        CompositeDisposable disposable;

        object lastData = null;
        public AsyncDataPresenter()
        {
            this.DefaultStyleKey = typeof(AsyncDataPresenter);

            // At construction, XAML-set properties have not been applied yet, so ValueTemplate may
            // still be null here; OnApplyTemplate repeats this step once the template is in place.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                this.ContentTemplate = ValueTemplate;
                LastStatus = AsyncDataStatus.Value;
            }
        }
        /// <summary>
        /// Disposes the subscriptions when the control is finalized; apart from this, only a new
        /// Subscribe call disposes them.
        /// </summary>
        ~AsyncDataPresenter()
        {
            if (disposable != null) disposable.Dispose();
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // An empty Binding binds Content to the DataContext itself, so the data context is
            // shown until the value stream sets Content directly.
            SetBinding(ContentControl.ContentProperty, new Binding());

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                this.ContentTemplate = ValueTemplate;
                LastStatus = AsyncDataStatus.Value;
            }
        }
        /// <summary>
        /// Called from the ViewModel property-changed callback; the old set must be disposed before
        /// a new one is created, or the previous model's streams would keep writing Content and
        /// ContentTemplate.
        /// </summary>
        void Subscribe()
        {
            disposable.MayDo(d => d.Dispose());
            disposable = new CompositeDisposable();
            // With no view model the control keeps a fresh empty set and leaves Content and
            // ContentTemplate as they were.
            if (ViewModel == null) return;

            // ObserveOnDispatcher moves notifications onto the UI thread, which is needed because
            // Content and ContentTemplate are dependency properties owned by that thread.
            ViewModel
                .ValueAsObject

                .ObserveOnDispatcher()
                .Where(a => !(lastData == a))
                .Subscribe(v =>
                {
                    // The value is wrapped with the current DataContext so templates can reach
                    // both the loaded item and the surrounding context.
                    Content = new AsyncDataPresenterData() { Data = v, Parent = DataContext };
                })
                .DisposeWith(disposable);

            ViewModel
                .Status
                .ObserveOnDispatcher()
                .Subscribe(s =>
                {
                    // Skips repeats so an unchanged status does not rebuild the content; for
                    // example, Value followed by Value leaves the template untouched.
                    if (LastStatus == s)
                    {
                        return;
                    }

                    // Cleared first so that a status whose message is set, or any status not
                    // matched below, ends with no template rather than the previous one.
                    this.ContentTemplate = null;
                    // Example: status Error with ErrorMessage "Failed" leaves ContentTemplate
                    // null, while an empty ErrorMessage selects ErrorTemplate.
                    if (s == AsyncDataStatus.Empty && EmptyMessage.IsNullOrEmpty())
                        this.ContentTemplate = EmptyTemplate;
                    else if (s == AsyncDataStatus.Error && ErrorMessage.IsNullOrEmpty())
                        this.ContentTemplate = ErrorTemplate;
                    else if (s == AsyncDataStatus.Updating && UpdateMessage.IsNullOrEmpty())
                        this.ContentTemplate = UpdateTemplate;
                    else if (s == AsyncDataStatus.Value && ValueMessage.IsNullOrEmpty())
                        this.ContentTemplate = ValueTemplate;
                    else if (s == AsyncDataStatus.Initialized && InitializedMessage.IsNullOrEmpty())
                        this.ContentTemplate = InitializedTemplate;


                    // Recorded even when no template was chosen, so the same status arriving again
                    // is skipped.
                    LastStatus = s;
                })
                .DisposeWith(disposable);
        }
    }
}
