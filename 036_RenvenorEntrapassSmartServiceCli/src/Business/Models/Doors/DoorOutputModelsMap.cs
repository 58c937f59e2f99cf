/*
 * Maps door outputs between service DTOs and client models, converting the output type between its
 * enum and the text label the DTO carries. To and From use the same six labels, so each named type
 * survives a round trip. Any text that matches none of them becomes Undefined.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Outputs;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public static class DoorOutputModelsMap
    {
        public static IEnumerable<DoorOutputModel> ToModel(ArrayOfDoorOutputDto dto)
        {
            // ToArray materializes the list once, so later enumeration does not rerun the mapping.
            return dto.Items.Select(ToModel).ToArray();
        }

        public static DoorOutputModel ToModel(DoorOutputDto dto)
        {
            return new DoorOutputModel
            {
                Id = dto.OutputId,
                Description = dto.Description,
                OutputType = DoorOutputTypeExtensions.From(dto.OutputType)
            };
        }

        /// <summary>
        /// OutputId takes the model's Id, mirroring ToModel, so a model mapped back keeps its
        /// identifier.
        /// </summary>
        public static DoorOutputDto ToDto(DoorOutputModel model)
        {
            return new DoorOutputDto
            {
                OutputId = model.Id,
                Description = model.Description,
                OutputType = DoorOutputTypeExtensions.To(model.OutputType)
            };
        }
    }

    public static class DoorOutputTypeExtensions
    {
        /// <summary>
        /// Undefined and any value outside the listed members both give "Undefined".
        /// </summary>
        public static string To(DoorOutputType type)
        {
            switch (type)
            {
                case DoorOutputType.Led:
                    return "Led";
                case DoorOutputType.Buzzer:
                    return "Buzzer";
                case DoorOutputType.Out1:
                    return "Out1";
                case DoorOutputType.Out2:
                    return "Out2";
                // This label has a space, unlike the member name, and From expects the same
                // spelling.
                case DoorOutputType.SpeakerFrequency:
                    return "Speaker frequency";
                case DoorOutputType.ControllerPiezo:
                    return "Controller piezo";
                case DoorOutputType.Undefined:
                default:
                    return "Undefined";
            }
        }

        /// <summary>
        /// Matching ignores case, so "led" or "BUZZER" match. Null, empty or unknown text falls
        /// through to Undefined, and so does "SpeakerFrequency" without the space.
        /// </summary>
        public static DoorOutputType From(string text)
        {
            if ("Led".Equals(text, StringComparison.OrdinalIgnoreCase))
            {
                return DoorOutputType.Led;
            }

            if ("Buzzer".Equals(text, StringComparison.OrdinalIgnoreCase))
            {
                return DoorOutputType.Buzzer;
            }

            if ("Out1".Equals(text, StringComparison.OrdinalIgnoreCase))
            {
                return DoorOutputType.Out1;
            }

            if ("Out2".Equals(text, StringComparison.OrdinalIgnoreCase))
            {
                return DoorOutputType.Out2;
            }

            if ("Speaker frequency".Equals(text, StringComparison.OrdinalIgnoreCase))
            {
                return DoorOutputType.SpeakerFrequency;
            }

            if ("Controller piezo".Equals(text, StringComparison.OrdinalIgnoreCase))
            {
                return DoorOutputType.ControllerPiezo;
            }

            return DoorOutputType.Undefined;
        }
    }
}
