/*
 * Drives video export on the Exacq export.web endpoint, either starting an export or acting on an
 * existing one, and returns the reply as a VideoExport. The three constructors fill different
 * subsets of fields. ExecuteAsync chooses the request shape from action alone. With no action, it
 * sends session, camera, time range, format, name and export id. Otherwise, it sends only export
 * id and action. Fields a constructor leaves unset stay null and are still passed in the full
 * request.
 */
using System.IO;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries.Video.Exacq;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.Exacq
{
    public class VideoExportCommandQuery : ICommandQuery<VideoExport>
    {
        readonly DvrDto dvr;
        readonly ConfigCameraDto camera;
        readonly ISystemBase system;

        readonly int cameraId;
        readonly string startDate;
        readonly string endDate;
        readonly string format;
        readonly string fileName;
        readonly string exportId;
        readonly string action;

        public VideoExportCommandQuery(
            DvrDto dvr, ConfigCameraDto camera, string startDate, string endDate, string format, string fileName,
            string exportId, string action)
        {
            this.dvr = dvr;
            this.camera = camera;
            this.startDate = startDate;
            this.endDate = endDate;
            this.format = format;
            this.fileName = fileName;
            this.exportId = exportId;
            this.action = action;
        }

        /// <summary>
        /// Sets only the DVR and the export id. Action stays null, so ExecuteAsync takes the full
        /// branch: camera is sent as an empty string, and the time, format and name fields are sent
        /// as null.
        /// </summary>
        public VideoExportCommandQuery(DvrDto dvr, string export_Id)
        {
            this.dvr = dvr;
            exportId = export_Id;
        }

        /// <summary>
        /// With a non-empty action this goes to the short branch, which sends export and action but
        /// no session parameter.
        /// </summary>
        public VideoExportCommandQuery(DvrDto dvr, string export_Id, string action)
        {
            this.dvr = dvr;
            exportId = export_Id;
            this.action = action;
        }

        public Task<VideoExport> ExecuteAsync(ISystemBase system, string sessionKey, System.Threading.CancellationToken cancellationToken)
        {
            QueryBuilder queryBuilder = QueryBuilder.Create(dvr.ExacqHostUrl);

            // Null and empty count alike here. A whitespace-only action is not empty, so it takes
            // the short branch.
            if (action == string.Empty || action == null)
            {
                queryBuilder = queryBuilder.Endpoint("export.web")
                    .ContentType("application/octet-stream")
                    .UrlParameter("s", this.dvr.ExacqSessionId)
                    .UrlParameter("camera", camera == null ? string.Empty : camera.Id)
                    .UrlParameter("start", startDate)
                    .UrlParameter("end", endDate)
                    .UrlParameter("format", format)
                    .UrlParameter("name", fileName)
                    .UrlParameter("export", exportId)
                    .UrlParameter("action", action)
                    .UrlParameter("output", "json")
                    .Get();
            }
            else
            {
                queryBuilder = queryBuilder.Endpoint("export.web")
                    .ContentType("application/octet-stream")
                    .UrlParameter("export", exportId)
                    .UrlParameter("action", action)
                    .Get();
            }

            return queryBuilder.ToQuery().SendAsync<VideoExport>(cancellationToken);
        }
    }
}
