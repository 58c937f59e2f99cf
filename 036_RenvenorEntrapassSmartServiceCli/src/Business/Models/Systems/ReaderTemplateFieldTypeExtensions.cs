/*
 * Turns a set of reader-template field flags into field-name strings, adding one name per set flag
 * in a fixed order. The TemplateType flag becomes the upper-case "TEMPLATETYPE".
 */
using System.Linq;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public static class ReaderTemplateFieldTypeExtensions
    {
        public static string[] ToStringArray(this ReaderTemplateFieldType fields)
        {
            List<string> list = new List<string>();
            if (fields.HasFlag(ReaderTemplateFieldType.Description1))
            {
                list.Add("Description1");
            }
            if (fields.HasFlag(ReaderTemplateFieldType.Description2))
            {
                list.Add("Description2");
            }
            if (fields.HasFlag(ReaderTemplateFieldType.TemplateType))
            {
                list.Add("TEMPLATETYPE");
            }
            return list.ToArray();
        }
    }
}
