/*
 * Flags that select extra elevator floor fields; Standard and Undefined both equal 0, and All
 * combines the six bits, giving 63.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators;

[Flags]
public enum ElevatorFloorExtraFieldType
{
    Standard = 0,
    Undefined = 0,
    SiteId = 1,
    GatewayId = 2,
    ConnectionId = 4,
    Description = 8,
    AllValid = 16,
    ItemCount = 32,
    
    All = SiteId | GatewayId | ConnectionId | Description | AllValid | ItemCount
}
