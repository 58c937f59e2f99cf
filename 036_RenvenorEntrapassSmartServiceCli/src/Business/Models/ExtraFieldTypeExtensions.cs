using System;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public static class ExtraFieldTypeExtensions
    {
        /// <summary>
        /// The names of the single flags set, as the extra fields of a list query; a flag type with
        /// its own ToStringArray is read by that one instead.
        /// </summary>
        public static string[] ToStringArray(this Enum extraFields)
        {
            var value = Convert.ToInt64(extraFields);
            return Enum.GetValues(extraFields.GetType()).Cast<Enum>()
                .Select(flag => new { flag, bits = Convert.ToInt64(flag) })
                .Where(f => f.bits != 0 && (f.bits & (f.bits - 1)) == 0 && (value & f.bits) == f.bits)
                .Select(f => f.flag.ToString())
                .Distinct()
                .ToArray();
        }
    }
}
