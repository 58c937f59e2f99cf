namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    /// <summary>
    /// The way that a particular delegate should be executed.
    /// </summary>
    public enum ExecutionMode
    {
        /// <summary>
        /// The delegate will be executed on success, which usually match the take act period of the event execution.
        /// </summary>
        OnSuccess,

        /// <summary>
        /// The delegate will be executed when the event has failed.
        /// </summary>
        OnError,

        /// <summary>
        /// The delegate will be executed in any end event circumstances, either success or in case of error.
        /// </summary>
        Always
    }
}
