/*
 * Flags for extra card type fields; All equals LinkedCardAccessGroup alone.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;

[Flags]
public enum CardTypeExtraFieldType
{
    Standard = 0,
    LinkedCardAccessGroup = 1,
    
    All = LinkedCardAccessGroup
}
