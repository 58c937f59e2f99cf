/*
 * Drives a network video recorder over its HTTP recorder interface. Each command fills a small
 * model with a method name, a type and an ordered list of name/text parameters.
 * Utility.GetXMLRequest turns the model into XML, which is posted to the recorder URL with the
 * recorder login, and the XML reply is read back into a result class. GetCameraList uses the
 * public send path directly, while the PTZ and export commands go through a private overload that
 * stops waiting when the token fires. Most commands turn any failure, cancellation included, into
 * a null result; the camera list and preset list let exceptions reach the caller.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
    using static Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia.Constant;

    /// <summary>
    /// Class ADCameraServices.
    /// Implements the <see cref="Infrastructure.NewQueries.Video.CalraNia.ADICameraService" />
    /// </summary>
    /// <seealso cref="Infrastructure.NewQueries.Video.CalraNia.ADICameraService" />
    public class ADCameraServices : ADICameraService
    {
        /// <summary>
        /// Gets the camera list.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="dvrModel">The DVR model.</param>
        /// <returns>Task&lt;Sequence&gt;.</returns>
        public async Task<Sequence> GetCameraList(string request, DvrModel dvrModel)
        {
            // Holds the parsed reply. The catch always rethrows, so a failure never returns this
            // null.
            Sequence sequenceResult = null;
            try
            {
                // This call uses the public overload, so it has no cancellation, and a failed
                // request comes back as null rather than as an exception; that null is passed
                // straight to the parser.
                var cameraResult = await GetCameraResults(request, dvrModel);
                sequenceResult = Utility.DeserializeXMLToObject<Sequence>(cameraResult);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is the original's
                // full text with type and stack trace, so callers can only catch Exception, not
                // the original type.
                throw new Exception(ex.ToString());
            }

            return sequenceResult;
        }

        /// <summary>
        /// Gets the camera results.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="dvrModel">The DVR model.</param>
        /// <returns>Task&lt;string&gt;.</returns>
        public async Task<string> GetCameraResults(string request, DvrModel dvrModel)
        {
            try
            {
                // A new WebClient is created and disposed for each call, so headers and
                // credentials never carry over from one request to the next.
                using (var webClient = new WebClient())
                {
                    // The recorder's IpAddress and IpPort fill the {0} and {1} slots of nvrURL;
                    // for example, host nvr1 and port 8080 put nvr1 and 8080 there. Every command
                    // goes to this one address and differs only in the body.
                    var uri = new Uri(string.Format(Constant.nvrURL, dvrModel.IpAddress, dvrModel.IpPort));
                    // Login and password are joined with a colon as UTF-8, which is the pair Basic
                    // authentication encodes. A null password gives just the login followed by the
                    // colon.
                    byte[] credentials = Encoding.UTF8.GetBytes($"{dvrModel.LoginName}:{dvrModel.Password}");
                    // The header is set before sending, so the first request already carries the
                    // login without waiting for a challenge.
                    webClient.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(credentials));
                    // Credentials are also set, so a challenge from the recorder can be answered
                    // from the same login.
                    webClient.Credentials = new NetworkCredential(dvrModel.LoginName, dvrModel.Password);
                    // The request XML is sent as UTF-8 bytes. A null request throws here and,
                    // through the catch, ends as a null result.
                    var data = Encoding.UTF8.GetBytes(request);
                    // UploadDataTaskAsync without a method argument sends a POST with these bytes
                    // as the body.
                    var results = await webClient.UploadDataTaskAsync(uri, data);
                    // The reply is decoded with the WebClient's Encoding property, which is never
                    // set here, so it is not forced to UTF-8.
                    return webClient.Encoding.GetString(results);
                }
            }
            catch (Exception)
            {
                // Any failure, such as an unreachable host, a refused login or a malformed URI,
                // becomes null, so callers get no detail about what went wrong.
                return null;
            }
        }

        /// <summary>
        /// Adds cancellation on top of the public overload by racing the request against an endless
        /// delay bound to the token. The request itself is not stopped when the token fires and
        /// keeps running until it completes.
        /// </summary>
        private async Task<string> GetCameraResults(string request, DvrModel dvrModel, CancellationToken cancellationToken)
        {
            var resultTask = GetCameraResults(request, dvrModel);
            // Task.WhenAny does not throw; it only completes when either task does. With
            // Timeout.Infinite, the delay can end only through the token.
            await Task.WhenAny(resultTask, Task.Delay(Timeout.Infinite, cancellationToken));
            // Throws OperationCanceledException whenever the token is cancelled by this point,
            // even if the reply has already arrived.
            cancellationToken.ThrowIfCancellationRequested();
            // Execution gets here only after the request has finished, so this await returns at
            // once with the reply text or null.
            return await resultTask;
        }

        /// <summary>
        /// ADs the move camera.
        /// </summary>
        /// <param name="dvr">The dvr.</param>
        /// <param name="cameraId">The camera identifier.</param>
        /// <param name="cameraDirection">The camera direction.</param>
        /// <param name="speed">The speed.</param>
        /// <returns>PTZCameraResult.</returns>
        public async Task<PTZCameraResult> PTZMoveCameraCommands(DvrModel dvr, int cameraId, CameraDirection cameraDirection, int speed, CancellationToken cancellationToken)
        {
            // The result starts empty, but every path ends with either the parsed reply or null
            // from the catch.
            var cameraResult = new PTZCameraResult();
            try
            {
                var cameraModel = new PTZCameraModel();
                var cameraParameter = new System.Collections.Generic.List<PTZCameraParameter>();
                var pParameter = new PTZCameraParameter();
                var panParameter = new PTZCameraParameter();
                var tiltParameter = new PTZCameraParameter();
                var zoomParameter = new PTZCameraParameter();
                cameraModel.Name = Constant.ADCameraMethod.PtzSpeed.ToString();
                cameraModel.Type = Constant.ADMethodType.GET.ToString();
                pParameter.Name = Constant.CAMERA;
                pParameter.Text = cameraId.ToString();
                panParameter.Name = Constant.CameraDirectionType.pan.ToString();
                tiltParameter.Name = Constant.CameraDirectionType.tilt.ToString();
                zoomParameter.Name = "zoom";
                zoomParameter.Text = Constant.ZERO;
                // Example: with speed 5, lu gives pan "-5", tilt "5" and zoom "0"; i and o change
                // only zoom, and n sends all three as "0". A value outside these cases leaves pan
                // and tilt text unset while zoom stays "0".
                switch (cameraDirection)
                {
                    case Constant.CameraDirection.l:
                        panParameter.Text = $"-{speed}";
                        tiltParameter.Text = ZERO;
                        break;

                    case Constant.CameraDirection.r:
                        panParameter.Text = speed.ToString();
                        tiltParameter.Text = ZERO;
                        break;

                    case Constant.CameraDirection.d:
                        panParameter.Text = ZERO;
                        tiltParameter.Text = $"-{speed}";
                        break;

                    case Constant.CameraDirection.u:
                        panParameter.Text = ZERO;
                        tiltParameter.Text = speed.ToString();
                        break;

                    case Constant.CameraDirection.lu:
                        panParameter.Text = $"-{speed}";
                        tiltParameter.Text = speed.ToString();
                        break;

                    case Constant.CameraDirection.ru:
                        panParameter.Text = speed.ToString();
                        tiltParameter.Text = speed.ToString();
                        break;

                    case Constant.CameraDirection.ld:
                        panParameter.Text = $"-{speed}";
                        tiltParameter.Text = $"-{speed}";
                        break;

                    case Constant.CameraDirection.rd:
                        panParameter.Text = speed.ToString();
                        tiltParameter.Text = $"-{speed}";
                        break;

                    case Constant.CameraDirection.i:
                        panParameter.Text = ZERO;
                        tiltParameter.Text = ZERO;
                        zoomParameter.Text = speed.ToString();
                        break;

                    case Constant.CameraDirection.o:
                        panParameter.Text = ZERO;
                        tiltParameter.Text = ZERO;
                        zoomParameter.Text = $"-{speed}";
                        break;

                    case Constant.CameraDirection.n:
                        panParameter.Text = ZERO;
                        tiltParameter.Text = ZERO;
                        zoomParameter.Text = ZERO;
                        break;
                }

                // The parameters are added in the order camera, pan, tilt, zoom, and
                // Utility.GetXMLRequest receives them in that order.
                cameraParameter.Add(pParameter);
                cameraParameter.Add(panParameter);
                cameraParameter.Add(tiltParameter);
                cameraParameter.Add(zoomParameter);
                cameraModel.Parameter = cameraParameter;
                var param = Utility.GetXMLRequest(cameraModel);
                // The three-argument call selects the private overload, so a cancelled token
                // throws here and is caught below.
                var cameraResultNew = await GetCameraResults(param, dvr, cancellationToken);
                cameraResult = Utility.DeserializeXMLToObject<PTZCameraResult>(cameraResultNew);
            }
            catch (Exception)
            {
                // Any failure, including cancellation by the token, is swallowed and returned as
                // null.
                cameraResult = null;
            }

            return cameraResult;
        }

        /// <summary>
        /// PTZs the preset list commands.
        /// </summary>
        /// <param name="dvr">The dvr.</param>
        /// <param name="cameraId">The camera identifier.</param>
        /// <returns>PresetList.</returns>
        public async Task<PresetList> PTZPresetListCommands(DvrModel dvr, int cameraId, CancellationToken cancellationToken)
        {
            // Requests the preset list of one camera: a PtzPresetList GET whose only parameter is
            // the camera number.
            var cameraModel = new PTZCameraModel();
            var cameraParameter = new System.Collections.Generic.List<PTZCameraParameter>();
            var pParameter = new PTZCameraParameter();
            cameraModel.Name = Constant.ADCameraMethod.PtzPresetList.ToString();
            cameraModel.Type = Constant.ADMethodType.GET.ToString();
            pParameter.Name = Constant.CAMERA;
            pParameter.Text = cameraId.ToString();
            cameraParameter.Add(pParameter);
            cameraModel.Parameter = cameraParameter;
            var param = Utility.GetXMLRequest(cameraModel);
            // There is no try/catch here, so cancellation and any exception from parsing reach the
            // caller instead of becoming null as in the other PTZ commands.
            var returnResult = await GetCameraResults(param, dvr, cancellationToken);
            return Utility.DeserializeXMLToObject<PresetList>(returnResult);
        }

        /// <summary>
        /// PTZs the preset commands.
        /// </summary>
        /// <param name="dvr">The dvr.</param>
        /// <param name="cameraCommands">The camera commands.</param>
        /// <param name="cameraId">The camera identifier.</param>
        /// <param name="preset">The preset.</param>
        /// <returns>Task&lt;PTZCameraResult&gt;.</returns>
        public async Task<PTZCameraResult> PTZPresetCommands(DvrModel dvr, Constant.CameraCommands cameraCommands, int cameraId, int preset, CancellationToken cancellationToken)
        {
            // Every path ends with the parsed reply, or with null if anything throws.
            var cameraResult = new PTZCameraResult();
            try
            {
                var cameraModel = new PTZCameraModel();
                var cameraParameter = new System.Collections.Generic.List<PTZCameraParameter>();
                var pParameter = new PTZCameraParameter();
                var presetParameter = new PTZCameraParameter();
                cameraModel.Type = Constant.ADMethodType.GET.ToString();
                pParameter.Name = Constant.CAMERA;
                pParameter.Text = cameraId.ToString();
                // The camera parameter always comes first; the preset number follows it when the
                // command needs one.
                cameraParameter.Add(pParameter);
                // A command outside these four cases leaves the model name unset.
                switch (cameraCommands)
                {
                    // Creating a preset sends no preset number, so the preset argument is ignored
                    // for this command.
                    case Constant.CameraCommands.CreatePreset:
                        cameraModel.Name = Constant.CameraPTZOperations.PtzAddPreset.ToString();
                        break;

                    // Run, delete and replace each add the preset number after the camera; only
                    // the method name differs between them.
                    case Constant.CameraCommands.RunPreset:
                        cameraModel.Name = Constant.CameraPTZOperations.PtzSelectPreset.ToString();
                        presetParameter.Name = "preset";
                        presetParameter.Text = preset.ToString();
                        cameraParameter.Add(presetParameter);
                        break;

                    case Constant.CameraCommands.DeletePreset:
                        cameraModel.Name = Constant.CameraPTZOperations.PtzClearPreset.ToString();
                        presetParameter.Name = "preset";
                        presetParameter.Text = preset.ToString();
                        cameraParameter.Add(presetParameter);
                        break;

                    case Constant.CameraCommands.ReplacePreset:
                        cameraModel.Name = Constant.CameraPTZOperations.PtzSetPreset.ToString();
                        presetParameter.Name = "preset";
                        presetParameter.Text = preset.ToString();
                        cameraParameter.Add(presetParameter);
                        break;
                }

                cameraModel.Parameter = cameraParameter;
                var param = Utility.GetXMLRequest(cameraModel);
                var resultData = await GetCameraResults(param, dvr, cancellationToken);
                cameraResult = Utility.DeserializeXMLToObject<PTZCameraResult>(resultData);
            }
            catch (Exception)
            {
                // Failures, including cancellation by the token, come back as null.
                cameraResult = null;
            }

            return cameraResult;
        }

        /// <summary>
        /// Creates the export.
        /// </summary>
        /// <param name="dvr">The dvr.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="cameraNumber">The camera number.</param>
        /// <param name="exportFormat">The export format.</param>
        /// <returns>Task&lt;ExportResult&gt;.</returns>
        public async Task<ExportResult> CreateExport(DvrModel dvr, string startDate, string endDate, int cameraNumber, string exportFormat, CancellationToken cancellationToken)
        {
            var createExport = new ExportResult();
            try
            {
                var adExportModel = new ADExportModel();
                var exportParameters = new System.Collections.Generic.List<ExportParameter>();
                var cameraParameter = new ExportParameter();
                var startParam = new ExportParameter();
                var endParam = new ExportParameter();
                var containerParam = new ExportParameter();
                var audioParam = new ExportParameter();

                // Set ADExportModel
                adExportModel.Type = Constant.ADMethodType.GET.ToString();
                // ExportCreate is sent with five parameters in this order: cameras, start, end,
                // container and audio.
                adExportModel.Name = Constant.ADCameraMethod.ExportCreate.ToString();

                // Set export parameters
                cameraParameter.Name = "cameras";
                // Only a single camera number is placed in the cameras parameter.
                cameraParameter.Text = cameraNumber.ToString();
                exportParameters.Add(cameraParameter);

                startParam.Name = "start";
                // Start and end go out exactly as the caller's strings, neither checked nor
                // converted, so they must already be in the form the recorder reads.
                startParam.Text = startDate;
                exportParameters.Add(startParam);

                endParam.Name = "end";
                endParam.Text = endDate;
                exportParameters.Add(endParam);

                containerParam.Name = "container";
                // Example: "mp4" becomes "MP4". Upper-casing uses the current culture, and a null
                // format throws, which ends in a null result.
                containerParam.Text = exportFormat.ToUpper();
                exportParameters.Add(containerParam);

                audioParam.Name = "audio";
                // Audio is always set to Constant.AUDIO; the caller cannot choose it.
                audioParam.Text = Constant.AUDIO;
                exportParameters.Add(audioParam);

                adExportModel.Parameter = exportParameters;
                var param = Utility.GetXMLRequest(adExportModel);
                var exportResult = await GetCameraResults(param, dvr, cancellationToken);
                // The reply's value element ends up in ExportResult.Value.
                createExport = Utility.DeserializeXMLToObject<ExportResult>(exportResult);
            }
            catch (Exception)
            {
                // Any failure, including cancellation by the token, returns null.
                createExport = null;
            }

            return createExport;
        }

        /// <summary>
        /// Destroys the export.
        /// </summary>
        /// <param name="dvr">The dvr.</param>
        /// <param name="exportId">The export identifier.</param>
        /// <returns>Task&lt;ExportResult&gt;.</returns>
        public async Task<ExportResult> DestroyExport(DvrModel dvr, string exportId, CancellationToken cancellationToken)
        {
            var destroyExport = new ExportResult();
            try
            {
                var adExportModel = new ADExportModel();
                var exportParameters = new System.Collections.Generic.List<ExportParameter>();
                var exportParameter = new ExportParameter();

                // Set ADExportModel
                adExportModel.Type = Constant.ADMethodType.GET.ToString();
                adExportModel.Name = Constant.ADCameraMethod.ExportDestroy.ToString();

                // Set export parameters
                exportParameter.Name = "export";
                // exportId is already a string, so ToString returns it unchanged; a null id throws
                // and ends in a null result.
                exportParameter.Text = exportId.ToString();
                exportParameters.Add(exportParameter);
                adExportModel.Parameter = exportParameters;
                var param = Utility.GetXMLRequest(adExportModel);
                var destroyExportResult = await GetCameraResults(param, dvr, cancellationToken);

                // The raw reply is logged before parsing, so it is recorded even if the parse that
                // follows fails.
                Utility.WriteLog(destroyExportResult);

                destroyExport = Utility.DeserializeXMLToObject<ExportResult>(destroyExportResult);
            }
            catch (Exception)
            {
                // Failures, including cancellation by the token, come back as null.
                destroyExport = null;
            }

            return destroyExport;
        }
    }
}
