using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// One event of the server's event stream (a row of the Events answer): its number, its date and
    /// time as the server wrote them (DT: "date time"), its text, the first component it names and its
    /// source (SRC: the id of the report whose run it belongs to, 0 for the site's events).
    /// </summary>
    public class EventInfo
    {
        public EventInfo(SmartLinkDataRow row)
        {
            EventNumber = row.GetItemValue("ENUM");
            EventText = row.GetItemValue("ETXT");
            Description = row.GetItemValue("P1TXT");
            var at = (row.GetItemValue("DT") ?? string.Empty).Split(new[] { ' ' }, 2);
            EventDate = at[0];
            EventTime = at.Length > 1 ? at[1] : string.Empty;
            int source;
            Source = int.TryParse(row.GetItemValue("SRC"), out source) ? source : 0;
            // The components the event names, of the parameters whose object is a known component type.
            foreach (var parameter in new[] { "P1", "P2", "P3", "P4" })
            {
                ComponentType type;
                if (Enum.TryParse(row.GetItemValue(parameter + "OBJ") ?? string.Empty, true, out type))
                {
                    components.Add(new EventComponentInfo { Type = type, Id = row.GetItemValue(parameter + "ID") });
                }
            }
        }

        private readonly List<EventComponentInfo> components = new List<EventComponentInfo>();

        public string EventNumber { get; private set; }

        public string EventDate { get; private set; }

        public string EventTime { get; private set; }

        public string EventText { get; private set; }

        public int Source { get; private set; }

        /// <summary>
        /// The text of the first component the event names.
        /// </summary>
        public string Description { get; private set; }
    
        public bool HasComponentOfType(ComponentType type)
        {
            return components.Any(component => component.Type == type);
        }

        /// <summary>
        /// The first component of the type that the event names.
        /// </summary>
        public EventComponentInfo ComponentOfType(ComponentType type)
        {
            return components.First(component => component.Type == type);
        }
    }
}
