using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Events
{
    /// <summary>
    /// Defines an event model.
    /// </summary>
    public class EventInfoModel : DataComponentModel
    {
        /// <summary>
        /// Gets or sets the Uuid.
        /// </summary>
        public string Uuid
        {
            get => GetProperty<string>(nameof(Uuid));
            set => SetProperty(value, nameof(Uuid));
        }

        /// <summary>
        /// Gets or sets the event number.
        /// </summary>
        public int? EventNumber
        {
            get => GetProperty<int?>(nameof(EventNumber));
            set => SetProperty(value, nameof(EventNumber));
        }

        /// <summary>
        /// Gets or sets the event date time.
        /// </summary>
        public DateTime? EventDateTime
        {
            get => GetProperty<DateTime?>(nameof(EventDateTime));
            set => SetProperty(value, nameof(EventDateTime));
        }

        /// <summary>
        /// Gets or sets the event text.
        /// </summary>
        public string EventText
        {
            get => GetProperty<string>(nameof(EventText));
            set => SetProperty(value, nameof(EventText));
        }

        /// <summary>
        /// Gets or sets the event parameter 1 text.
        /// </summary>
        public string Parameter1Text
        {
            get => GetProperty<string>(nameof(Parameter1Text));
            set => SetProperty(value, nameof(Parameter1Text));
        }

        /// <summary>
        /// Gets or sets the event parameter 1 type.
        /// </summary>
        public ComponentType Parameter1Component
        {
            get => GetProperty<ComponentType>(nameof(Parameter1Component));
            set => SetProperty(value, nameof(Parameter1Component));
        }

        /// <summary>
        /// Gets or sets the event parameter 1 Id.
        /// </summary>
        public int? Parameter1Id
        {
            get => GetProperty<int?>(nameof(Parameter1Id));
            set => SetProperty(value, nameof(Parameter1Id));
        }

        /// <summary>
        /// Gets or sets the event parameter 2 text.
        /// </summary>
        public string Parameter2Text
        {
            get => GetProperty<string>(nameof(Parameter2Text));
            set => SetProperty(value, nameof(Parameter2Text));
        }

        /// <summary>
        /// Gets or sets the event parameter 2 type.
        /// </summary>
        public ComponentType Parameter2Component
        {
            get => GetProperty<ComponentType>(nameof(Parameter2Component));
            set => SetProperty(value, nameof(Parameter2Component));
        }

        /// <summary>
        /// Gets or sets the event parameter 2 Id.
        /// </summary>
        public int? Parameter2Id
        {
            get => GetProperty<int?>(nameof(Parameter2Id));
            set => SetProperty(value, nameof(Parameter2Id));
        }

        /// <summary>
        /// Gets or sets the event parameter 3 text.
        /// </summary>
        public string Parameter3Text
        {
            get => GetProperty<string>(nameof(Parameter3Text));
            set => SetProperty(value, nameof(Parameter3Text));
        }

        /// <summary>
        /// Gets or sets the event parameter 3 type.
        /// </summary>
        public ComponentType Parameter3Component
        {
            get => GetProperty<ComponentType>(nameof(Parameter3Component));
            set => SetProperty(value, nameof(Parameter3Component));
        }

        /// <summary>
        /// Gets or sets the event parameter 3 component description.
        /// </summary>
        public string Parameter3ComponentDescription
        {
            get => GetProperty<string>(nameof(Parameter3ComponentDescription));
            set => SetProperty(value, nameof(Parameter3ComponentDescription));
        }

        /// <summary>
        /// Gets or sets the event parameter 3 Id.
        /// </summary>
        public int? Parameter3Id
        {
            get => GetProperty<int?>(nameof(Parameter3Id));
            set => SetProperty(value, nameof(Parameter3Id));
        }

        /// <summary>
        /// Gets or sets the event parameter 4 text.
        /// </summary>
        public string Parameter4Text
        {
            get => GetProperty<string>(nameof(Parameter4Text));
            set => SetProperty(value, nameof(Parameter4Text));
        }

        /// <summary>
        /// Gets or sets the event parameter 4 type.
        /// </summary>
        public ComponentType Parameter4Component
        {
            get => GetProperty<ComponentType>(nameof(Parameter4Component));
            set => SetProperty(value, nameof(Parameter4Component));
        }

        /// <summary>
        /// Gets or sets the event parameter 4 component description.
        /// </summary>
        public string Parameter4ComponentDescription
        {
            get => GetProperty<string>(nameof(Parameter4ComponentDescription));
            set => SetProperty(value, nameof(Parameter4ComponentDescription));
        }

        /// <summary>
        /// Gets or sets the event parameter 4 Id.
        /// </summary>
        public int? Parameter4Id
        {
            get => GetProperty<int?>(nameof(Parameter4Id));
            set => SetProperty(value, nameof(Parameter4Id));
        }

        /// <summary>
        /// Gets or sets the event color.
        /// </summary>
        public string Color
        {
            get => GetProperty<string>(nameof(Color));
            set => SetProperty(value, nameof(Color));
        }

        /// <summary>
        /// Gets or sets the event message view Id.
        /// </summary>
        public int? MessageViewId
        {
            get => GetProperty<int?>(nameof(MessageViewId));
            set => SetProperty(value, nameof(MessageViewId));
        }

        /// <summary>
        /// Gets or sets the color type.
        /// </summary>
        public int? ColorType
        {
            get => GetProperty<int?>(nameof(ColorType));
            set => SetProperty(value, nameof(ColorType));
        }

        /// <summary>
        /// Gets or sets the event reference.
        /// </summary>
        public string Ref
        {
            get => GetProperty<string>(nameof(Ref));
            set => SetProperty(value, nameof(Ref));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the alarm has to be acknowledged.
        /// </summary>
        public string Instructions
        {
            get => GetProperty<string>(nameof(Instructions));
            set => SetProperty(value, nameof(Instructions));
        }

        public ToBeAcknowledgeDisplayType ToBeAcknowledge
        {
            get => GetProperty<ToBeAcknowledgeDisplayType>(nameof(ToBeAcknowledge));
            set => SetProperty(value, nameof(ToBeAcknowledge));
        }


        /// <summary>
        /// Gets or sets a value indicating whether the event is a notification.
        /// </summary>
        public bool IsNotification
        {
            get => GetProperty<bool>(nameof(IsNotification));
            set => SetProperty(value, nameof(IsNotification));
        }

        /// <summary>
        /// Gets or sets the count of the user needed to enter his passcode to disarm an event.
        /// </summary>
        public int? Ntm
        {
            get => GetProperty<int?>(nameof(Ntm));
            set => SetProperty(value, nameof(Ntm));
        }

        /// <summary>
        /// Gets or sets the Id of the gateway site.
        /// </summary>
        public int? GatewaySiteId
        {
            get => GetProperty<int?>(nameof(GatewaySiteId));
            set => SetProperty(value, nameof(GatewaySiteId));
        }

        /// <summary>
        /// Gets or sets the Id of the site.
        /// </summary>
        public int? SiteId
        {
            get => GetProperty<int?>(nameof(SiteId));
            set => SetProperty(value, nameof(SiteId));
        }

        /// <summary>
        /// Gets or sets the Id of the connection.
        /// </summary>
        public int? ConnectionId
        {
            get => GetProperty<int?>(nameof(ConnectionId));
            set => SetProperty(value, nameof(ConnectionId));
        }

        /// <summary>
        /// Gets or sets the Id of the graphic.
        /// </summary>
        public int? GraphicId
        {
            get => GetProperty<int?>(nameof(GraphicId));
            set => SetProperty(value, nameof(GraphicId));
        }

        /// <summary>
        /// Gets or sets the Id of the uvideo device.
        /// </summary>
        public int? VideoId
        {
            get => GetProperty<int?>(nameof(VideoId));
            set => SetProperty(value, nameof(VideoId));
        }

        /// <summary>
        /// Gets or sets the Id of the event source.
        /// </summary>
        public int? Source
        {
            get => GetProperty<int?>(nameof(Source));
            set => SetProperty(value, nameof(Source));
        }

        /// <summary>
        /// Gets or sets the watch list Id.
        /// </summary>
        public int? WatchList
        {
            get => GetProperty<int?>(nameof(WatchList));
            set => SetProperty(value, nameof(WatchList));
        }

        /// <summary>
        /// Gets or sets the uvideo device Id.
        /// </summary>
        public string UVideo
        {
            get => GetProperty<string>(nameof(UVideo));
            set => SetProperty(value, nameof(UVideo));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the event has been viewed.
        /// </summary>
        public bool HasBeenViewed
        {
            get => GetProperty<bool>(nameof(HasBeenViewed));
            set => SetProperty(value, nameof(HasBeenViewed));
        }
    }
}
