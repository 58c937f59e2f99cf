using Nevron.Nov.Graphics;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Resources;
using Path = System.IO.Path;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    /// <summary>
    /// One row of the door access table; the access text is derived from the numeric id given at
    /// construction.
    /// </summary>
    public class DoorAccessModel
    {
        private int accessId;

        public DoorAccessModel(string doorDescription, string scheduleDescription, string dataDescription,
            int accessId)
        {
            DoorDescription = doorDescription;
            ScheduleDescription = scheduleDescription;
            DataDescription = dataDescription;
            this.accessId = accessId;
        }

        public string DoorDescription { get; set; }

        public string ScheduleDescription { get; set; }

        public string DataDescription { get; set; }

        /// <summary>
        /// Maps the id to text: 0 gives the access label, 1 deny, 2 expired, any other value an
        /// empty string.
        /// </summary>
        public string Access
        {
            get
            {
                if (accessId == 0) return SR.Access;
                if (accessId == 1) return SR.Deny;
                if (accessId == 2) return SR.Expired;

                return string.Empty;
            }
            // The setter assigns the property itself, so calling it recurses until the stack
            // overflows.
            set
            {
                Access = value;
            }
        }
    }
}
