/*
 * Flags for optional reader template fields; All sets all three bits, giving 7.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;

[Flags]
public enum ReaderTemplateFieldType
{
    Standard = 0,
    Description1 = 1,
    Description2 = 2,
    TemplateType = 4,
    
    All = Description1 | Description2 | TemplateType
}
