/*
 * Runs a command when a control event fires: it validates the CommandModel, calls the source
 * method if validation passed, optionally revalidates, then runs the ActionModel entries that
 * match the outcome. Skip and an optional busy indicator are set for the run and undone in the
 * finally block, even after cancellation or an exception. Subclasses subscribe to one widget event
 * and call ExecuteEvent.
 */
using System;
using Nevron.Nov.Dom;
using static Renvenor.Entrapass.Web.UI.Mvvm.Validations;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class CommandEvent : Disposable, IEvent
    {
        public CommandEvent(CommandModel model)
        {
            Model = model;
        }

        protected CommandModel Model { get; }

        public bool Skip { get; set; }

        /// <summary>
        /// A null ControlEvent counts as skipping, so the command runs only when ControlEvent
        /// exists with Skip false.
        /// </summary>
        protected virtual bool CanExecuteEvent => !(Model.ControlEvent?.Skip ?? true);

        protected virtual async void ExecuteEvent(NEventArgs arg)
        {
            if (!CanExecuteEvent)
            {
                return;
            }

            // CanExecuteEvent reads Model.ControlEvent.Skip, so if that event is this instance,
            // triggers that arrive during the awaits are ignored.
            Skip = true;

            var cancellationToken = System.Threading.CancellationToken.None;
            // Without a content widget the token stays None, and validation cannot be cancelled.
            if (Model.Widget is IContentWidget contentWidget)
            {
                cancellationToken = contentWidget.CancellationToken;
            }

            if (Model.ActiveLoader)
            {
                UpdateBusyState(isBusy: true);
            }

            try
            {
                var validationResult = await ValidateAsync(Model, cancellationToken);

                // Failed validation skips the source method but still runs ExecuteActions, so
                // OnError actions fire; a cancellation skips all actions.
                if (validationResult)
                {
                    ExecuteCoreEvent(arg);
                    if (Model.Revalidate)
                    {
                        await ValidateAsync(Model, cancellationToken);
                    }
                }

                ExecuteActions(validationResult);
            }
            catch (OperationCanceledException)
            {
                //Do nothing, the user probably navigated away before the validation finished.
            }
            finally
            {
                Skip = false;

                if (Model.ActiveLoader)
                {
                    UpdateBusyState(isBusy: false);
                }
            }
        }

        protected virtual void ExecuteCoreEvent(NEventArgs arg)
        {
            // SourceMethodAsync runs inside an async lambda, so its task is not awaited here, and
            // Revalidate and the actions may run before it completes.
            Model.SourceMethod?.Invoke();

            if (Model.SourceMethodAsync != null)
            {
                ApplicationContext.Current.Dispatcher.Invoke(new Action(async () =>
                {
                    await (Model.SourceMethodAsync?.Invoke());
                }));
            }
        }

        protected virtual void ExecuteActions(bool validationResult)
        {
            foreach (var item in Model.Actions)
            {
                // Entries that are not ActionModel are ignored, and a mode outside the three cases
                // runs nothing.
                if (!(item is ActionModel actionModel))
                {
                    continue;
                }

                switch (actionModel.ExecutionMode)
                {
                    case ExecutionMode.OnSuccess:
                        if (!validationResult)
                        {
                            continue;
                        }

                        actionModel.Action?.Invoke();
                        break;
                    case ExecutionMode.OnError:
                        if (validationResult)
                        {
                            continue;
                        }
                        actionModel.Action?.Invoke();
                        break;
                    case ExecutionMode.Always:
                        actionModel.Action?.Invoke();
                        break;
                }
            }
        }

        /// <summary>
        /// Widgets that are neither IView nor IControl show no busy state.
        /// </summary>
        private void UpdateBusyState(bool isBusy)
        {
            if (Model.Widget is IView view)
            {
                view.IsBusy = isBusy;
            }
            else if (Model.Widget is IControl control)
            {
                control.View.IsBusy = isBusy;
            }
        }
    }
}
