/*
 * Builds the video models for DVR servers and their cameras, presets and sequences from the query
 * DTOs. It can then join each camera with a string-keyed field record to attach its commissioning
 * state. ToModel(DvrDetailsDto) parses the server text into numbers, nullable numbers and booleans
 * and maps the camera tree beneath it. The overloads taking cameraFields wrap DvrModel and
 * DvrCameraModel objects that are already built into extra-field models without changing them.
 * Nested sequences become arrays as each parent is built.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Video
{
    using Services.Queries.Video;

    public static class DvrModelsMap
    {
        public static IEnumerable<DvrModel> ToModel(DvrDetailsListDto dto)
        {
            // A null Items list gives an empty sequence rather than null, and ToArray makes the
            // mapping run once, here.
            var result = dto.Items?.Select(ToModel).ToArray();
            return result ?? Enumerable.Empty<DvrModel>();
        }

        public static IEnumerable<DvrExtraFieldModel> ToModel(IEnumerable<DvrModel> dto, IEnumerable<IDictionary<string,string>> cameraFields)
        {
            return dto?.Select(dvr => ToModel(dvr, cameraFields));
        }

        public static DvrModel ToModel(DvrDetailsDto dto)
        {
            DvrModel item =
                new DvrModel
                {
                    Id = dto.Id,
                    Description = dto.Description,
                    IpAddress = dto.IpAddress,
                    DvrVendor = dto.DvrVendor,
                    DomainAddress = dto.DomainName,
                    LoginName = dto.LoginName,
                    Password = dto.Password,
                    DvrLocalTimeToUtcDelta = float.TryParse(dto.DvrLocalTimeToUtcDelta, NumberStyles.Any, CultureInfo.InvariantCulture, out var delta) ? delta : (float?)null,
                    IpPort = dto.IpPort.ToNullableInt32(),
                    CommPort = dto.CommPort.ToNullableInt32(),
                    CameraCount = Int32.Parse(dto.CameraCount, NumberStyles.Any, CultureInfo.InvariantCulture),
                    WanMode = dto.WanMode,
                    SecureConnection = dto.SecureConnection,
                    Online = dto.Online.ToBoolean(),
                    AlternateDomainAddress = dto.AlternateDomainAddress,
                    AlternateIpAddress = dto.AlternateIpAddress,
                    AlternateWebServicePort = dto.AlternateWebServicePort.ToNullableInt32(),
                    AlternateSecureConnection = dto.AlternateSecureConnection,
                    AlternateCommPort = dto.AlternateCommPort.ToNullableInt32(),
                    WebServicePort = dto.WebServicePort,
                    WebServiceProtocol = dto.WebServiceProtocol,
                    WebServiceAddress = dto.WebServiceAddress,
                    ServerSerialNumber = dto.ServerSerialNumber,
                };
            // A DVR without a camera list gets null Cameras, not an empty array.
            item.Cameras = ToModel(dto.Cameras)?.ToArray();
            return item;
        }

        public static DvrExtraFieldModel ToModel(DvrModel dto, IEnumerable<IDictionary<string, string>> cameraFields)
        {
            DvrExtraFieldModel item =
                new DvrExtraFieldModel
                {
                    Dvr = dto,
                 };
            item.Cameras = ToModel(dto.Cameras, cameraFields)?.ToArray();
            return item;
        }

        public static IEnumerable<DvrCameraModel> ToModel(IEnumerable<CameraDetailsDto> dto)
        {
            return dto?.Select(ToModel);
        }


        public static IEnumerable<DvrCameraExtraFieldModel> ToModel(IEnumerable<DvrCameraModel> dto, IEnumerable<IDictionary<string,string>> cameraFields)
        {
            // Each camera takes the first record whose PKDATA exactly equals its Id written with
            // invariant culture, so Id 12 matches "12" but not "012". With no match, null is
            // passed and the state becomes Unknown. Every record scanned must hold PKDATA, the
            // scan restarts for each camera, and a null cameraFields throws once a camera is
            // mapped.
            return dto?.Select(camera => ToModel(camera, cameraFields.FirstOrDefault(fields => fields["PKDATA"] == camera.Id.ToString(CultureInfo.InvariantCulture))));
        }


        public static DvrCameraModel ToModel(CameraDetailsDto dto)
        {
            DvrCameraModel item =
                new DvrCameraModel
                {
                    Id = Int32.Parse(dto.CameraId, NumberStyles.Any, CultureInfo.InvariantCulture),
                    CameraDescription = dto.CameraDescription,
                    ExtraInfo = dto.ExtraInfo,
                    CameraNumber = dto.CameraNumber.ToNullableInt32() ?? 0,
                    CameraType = dto.CameraType.ToNullableInt32() ?? 0,
                    CameraIcon = dto.CameraIcon.ToNullableInt32() ?? 0,
                    CameraState = dto.CameraState.ToNullableInt32() ?? 0,
                    PresetCount = dto.PresetCount,
                    SequenceCount = dto.SequenceCount,
                };
            // Null preset or sequence lists stay null, and present ones are mapped at once into
            // arrays.
            item.Presets = ToModel(dto.Presets)?.ToArray();
            item.Sequences = ToModel(dto.Sequences)?.ToArray();
            return item;
        }

        public static DvrCameraExtraFieldModel ToModel(DvrCameraModel dto, IDictionary<string, string> cameraFields)
        {
            return new DvrCameraExtraFieldModel
            {
                DvrCamera = dto,
                CommissioningState = cameraFields==null
                    ? CommissioningStates.Unknown
                    : CommissioningStateTypeExtensions.From(cameraFields.GetValueOrDefault("CommissioningState"))
            };
        }

        public static IEnumerable<PresetModel> ToModel(IEnumerable<PresetDto> dto)
        {
            return dto?.Select(ToModel);
        }

        public static PresetModel ToModel(PresetDto dto)
        {
            PresetModel item =
                new PresetModel
                {
                    Index = dto.PresetIndex,
                    Description = dto.PresetDescription,
                };
            return item;
        }

        public static IEnumerable<SequenceModel> ToModel(IEnumerable<SequenceDto> dto)
        {
            return dto?.Select(ToModel);
        }
        public static SequenceModel ToModel(SequenceDto dto)
        {
            SequenceModel item =
                new SequenceModel
                {
                    Index = dto.SequenceIndex,
                    Description = dto.SequenceDescription,
                };
            return item;
        }
    }
}
