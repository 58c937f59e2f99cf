/*
 * Turns TaskExtraFieldType flags into the field names to request.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Task
{
    public static class TaskFieldTypeExtensions
    {
        public static string[] ToStringArray(this TaskExtraFieldType extraFields)
        {
            var result = new List<string>();

            // Only the Description flag adds names. With it the result is Description1 and
            // Description2; without it, the result is an empty array.
            if (extraFields.HasFlag(TaskExtraFieldType.Description))
            {
                result.Add("Description1");
                result.Add("Description2");
            }

            return result.ToArray();
        }
    }
}
