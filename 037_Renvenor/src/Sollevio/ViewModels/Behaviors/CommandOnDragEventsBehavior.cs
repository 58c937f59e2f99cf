/*
 * Forwards the start and end of a drag on the export timeline control to two bindable commands.
 * OnAttached hooks both control events and OnDetaching unhooks them. Each handler runs its command
 * only when it is set and CanExecute allows it, so an unbound command is skipped.
 */
using System;
using System.Windows.Input;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Views.Controls;
using System.Windows.Interactivity;
using System.Windows;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class CommandOnDragEventsBehavior : Behavior<ExportTimeLineBackgroundControl>
    {
        /// <summary>
        /// Null by default, which makes the drag-start handler do nothing until a command is bound.
        /// </summary>
        public static readonly DependencyProperty DragStartedCommandProperty = DependencyProperty.Register("DragStartedCommand", typeof(ICommand), typeof(CommandOnDragEventsBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty DragCompletedCommandProperty = DependencyProperty.Register("DragCompletedCommand", typeof(ICommand), typeof(CommandOnDragEventsBehavior), new PropertyMetadata(null));

        #region Commands
        /// <summary>
        /// executes when the user starts to drag the timeline marker
        /// </summary>
        public ICommand DragStartedCommand
        {
            get { return (ICommand)GetValue(DragStartedCommandProperty); }
            set { SetValue(DragStartedCommandProperty, value); }
        }
        /// <summary>
        /// executes when the user ends to drag the timeline marker
        /// </summary>
        public ICommand DragCompletedCommand
        {
            get { return (ICommand)GetValue(DragCompletedCommandProperty); }
            set { SetValue(DragCompletedCommandProperty, value); }
        }
        #endregion

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.DragStarted += AssociatedObject_DragStarted;
            AssociatedObject.DragCompleted += AssociatedObject_DragCompleted;
        }

        /// <summary>
        /// CanExecute is asked with a null parameter, but Execute receives the Date carried by the
        /// event arguments, so the command sees the date only when it actually runs.
        /// </summary>
        void AssociatedObject_DragCompleted(object sender, DateEventArgs e)
        {
            if (DragCompletedCommand != null && DragCompletedCommand.CanExecute(null))
            {
                DragCompletedCommand.Execute(e.Date);
            }
        }

        /// <summary>
        /// The start event carries no data, so the command is executed with a null parameter.
        /// </summary>
        void AssociatedObject_DragStarted(object sender, EventArgs e)
        {
            if (DragStartedCommand != null && DragStartedCommand.CanExecute(null))
            {
                DragStartedCommand.Execute(null);
            }
        }

        /// <summary>
        /// Unhooking both events stops drags on the control from reaching the commands once the
        /// behavior is removed.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.DragStarted -= AssociatedObject_DragStarted;
            AssociatedObject.DragCompleted -= AssociatedObject_DragCompleted;
        }
    }
}
