/*
 * Pairs an Action with an ExecutionMode; CommandEvent runs the action after validation on success,
 * on error, or always.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class ActionModel
    {
        public ActionModel(Action action, ExecutionMode executionMode)
        {
            Action = action;
            ExecutionMode = executionMode;
        }

        public Action Action { get; set; }

        public ExecutionMode ExecutionMode { get; set; }
    }
}
