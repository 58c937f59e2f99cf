using Nevron.Nov.Graphics;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Resources;
using Path = System.IO.Path;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    /// <summary>
    /// One row of the door access table; the access text is derived from the numeric id given at
    /// construction or set through Access.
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
        /// empty string. Setting one of these texts sets the id it stands for; any other text
        /// sets an id that reads back as the empty string.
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
            set
            {
                accessId = value == SR.Access ? 0 : value == SR.Deny ? 1 : value == SR.Expired ? 2 : -1;
            }
        }
    }
}
