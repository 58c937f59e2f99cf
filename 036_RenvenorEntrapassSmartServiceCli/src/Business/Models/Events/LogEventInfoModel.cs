namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Events
{
    /// <summary>
    /// Defines a logging event log.
    /// </summary>
    public class LogEventInfoModel : DataComponentModel
    {
        /// <summary>
        /// Gets or sets the informations.
        /// </summary>
        public string Informations
        {
            get => GetProperty<string>(nameof(Informations));
            set => SetProperty(value, nameof(Informations));
        }

        /// <summary>
        /// Gets or sets the Severity of the event.
        /// </summary>
        public EventSeverity Severity
        {
            get => GetProperty<EventSeverity>(nameof(Severity));
            set => SetProperty(value, nameof(Severity));
        }

        /// <summary>
        /// Gets or sets the event number.
        /// </summary>
        public int Event
        {
            get => GetProperty<int>(nameof(Event));
            set => SetProperty(value, nameof(Event));
        }

        /// <summary>
        /// Gets or sets the first parameter.
        /// </summary>
        public string Param1
        {
            get => GetProperty<string>(nameof(Param1));
            set => SetProperty(value, nameof(Param1));
        }

        /// <summary>
        /// Gets or sets the first parameter Id.
        /// </summary>
        public string Refer1
        {
            get => GetProperty<string>(nameof(Refer1));
            set => SetProperty(value, nameof(Refer1));
        }

        /// <summary>
        /// Gets or sets the second aparameter.
        /// </summary>
        public string Param2
        {
            get => GetProperty<string>(nameof(Param2));
            set => SetProperty(value, nameof(Param2));
        }

        /// <summary>
        /// Gets or sets the second parameter Id.
        /// </summary>
        public string Refer2
        {
            get => GetProperty<string>(nameof(Refer2));
            set => SetProperty(value, nameof(Refer2));
        }

        /// <summary>
        /// Gets or sets the third parameter.
        /// </summary>
        public string Param3
        {
            get => GetProperty<string>(nameof(Param3));
            set => SetProperty(value, nameof(Param3));
        }

        /// <summary>
        /// Gets or sets the third parameter Id.
        /// </summary>
        public string Refer3
        {
            get => GetProperty<string>(nameof(Refer3));
            set => SetProperty(value, nameof(Refer3));
        }

        /// <summary>
        /// Gets or sets the fourth parameter.
        /// </summary>
        public string Param4
        {
            get => GetProperty<string>(nameof(Param4));
            set => SetProperty(value, nameof(Param4));
        }

        /// <summary>
        /// Gets or sets the fourth parameter Id.
        /// </summary>
        public string Refer4
        {
            get => GetProperty<string>(nameof(Refer4));
            set => SetProperty(value, nameof(Refer4));
        }
    }
}
