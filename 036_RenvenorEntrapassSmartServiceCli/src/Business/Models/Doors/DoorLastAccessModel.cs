/*
 * Describes the latest access at a door: a Text message, the DateTime it happened and the card
 * number as a string; System is imported for DateTime.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class DoorLastAccessModel : ModelBase
    {
        public string Text
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public DateTime DateTime
        {
            get => GetProperty<DateTime>();
            set => SetProperty(value);
        }

        public string CardNumber
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
