namespace Renvenor.Entrapass.Ldap.Communication.Server
{
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Renvenor.Entrapass.Ldap.Interop;

    /// <summary>
    /// Tracks client callback channels in a static list shared by all instances.
    /// SubscribeToNotification adds the caller's channel once and hooks its Closed event so that
    /// closing removes it. Notify runs an action against each stored channel and logs a failure
    /// without stopping the loop.
    /// </summary>
    public abstract class ServiceBase
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private static readonly List<ICallback> CallbackChannels = new List<ICallback>();

        public virtual SubscriptionResult SubscribeToNotification()
        {
            var callbackChannel = OperationContext.Current.GetCallbackChannel<ICallback>();
            // A repeat subscription from the same channel returns AlreadySubscribed and attaches
            // no second Closed handler.
            if (!CallbackChannels.Contains(callbackChannel))
            {
                OperationContext.Current.Channel.Closed += Channel_Closed;

                CallbackChannels.Add(callbackChannel);
                return SubscriptionResult.Success;
            }
            return SubscriptionResult.AlreadySubscribed;
        }

        public void Notify<TCallback>(Action<TCallback> notifyAction) where TCallback : class
        {
            CallbackChannels.ForEach(callbackChannel =>
            {
                try
                {
                    // A channel that is not a TCallback is passed to the action as null.
                    notifyAction((callbackChannel as TCallback));
                }
                catch (Exception e)
                {
                    Log.Error(e, Resources.Lsr.CommunicationCallbackError);
                }
            });
        }

        private void Channel_Closed(object sender, EventArgs e)
        {
            var senderChannel = sender as IContextChannel;
            if (senderChannel != null)
            {
                senderChannel.Closed -= Channel_Closed;
            }
            // Removing a channel that is absent leaves the list unchanged.
            CallbackChannels.Remove(sender as ICallback);
        }
    }
}
