/*
 * Holds the last access message for a door and fills it from the door service, one line of text
 * per returned entry.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Resources;
using System.Linq;
using Renvenor.Entrapass.Web;

namespace Renvenor.Entrapass.Web.UI.Operation.Device.Controls.Doors
{
    public class LastAccessViewModel : ViewModelBase
    {
        public LastAccessViewModel()
        {

        }

        public bool IsCancelButtonVisible => false;

        public string LastAccessMessage
        {
            get { return this.GetProperty<string>(); }
            set { this.SetProperty(value); }
        }

        /// <summary>
        /// doorType.Value is read, so a null door type throws InvalidOperationException. A null or
        /// empty result leaves LastAccessMessage unchanged.
        /// </summary>
        public async Task LoadAsync(int doorId, DoorTypes? doorType = DoorTypes.NvrDoor, CancellationToken cancellationToken = new CancellationToken())
        {
            var projection = await ApplicationContext.DoorService.GetLastAccessAsync(doorId, doorType.Value, cancellationToken);
            if (projection != null && projection.Any())
            {
                var builder = new System.Text.StringBuilder();
                projection.ForEach(m => builder.AppendLine(m.Text));

                // Trim drops the final line break, so entries "A" and "B" give "A", a newline,
                // then "B". Texts that are all whitespace trim to empty and fall back to the
                // no-data message.
                var info = builder.ToString().Trim();

                this.LastAccessMessage = !string.IsNullOrEmpty(info) ? info : SR.NoLastAccessDataAvailable;
            }
        }
    }
}
