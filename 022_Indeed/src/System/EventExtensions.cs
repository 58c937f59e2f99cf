using System;

namespace System
{
    /// <summary>
    /// Extensions for EventHandlers
    /// </summary>
    public static class EventExtensions
    {
        /// <summary>
        /// Safe method of raising an event handler with a non-generic handler. The 'SaveInvoke' performs the same
        /// check performed in old-style event firing (is the event null) as an extension method to a null EventHandler.
        /// </summary>
        /// <typeparam name="TEventArgs">The class of the EventArgs before the EventHandler can raise</typeparam>
        /// <param name="handler">The handler to raise</param>
        /// <param name="sender">The sender, passed to the EventHandler</param>
        /// <param name="args">The EventArgs, passed to the EventHandler</param>
        public static void SaveInvoke<TEventArgs>(this EventHandler<TEventArgs> handler, object sender, TEventArgs args)
            where TEventArgs : EventArgs
        {
            // The handler is passed in as a value, so a handler removed during the call cannot
            // make it null between the check and the invocation.
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        /// <summary>
        /// Safe method of raising an event handler with an empty handler. The 'SaveInvoke' performs the same
        /// check performed in old-style event firing (is the event null) as an extension method to a null EventHandler.
        /// 
        /// This method passes an empty EventArgs to the handler.
        /// </summary>
        /// <param name="handler">The handler to raise</param>
        /// <param name="sender">The sender, passed to the EventHandler</param>
        public static void SaveInvoke(this EventHandler handler, object sender)
        {
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }
    }
}
