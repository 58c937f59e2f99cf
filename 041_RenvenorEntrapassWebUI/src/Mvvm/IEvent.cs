namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    using System;

    /// <summary>
    /// Setting Skip to true cancels the event before it runs.
    /// </summary>
    public interface IEvent : IDisposable
    {
        /// <summary>
        /// Cancel the execution of the event.
        /// </summary>
        bool Skip { get; set; }
    }
}
