/*
 * Key status values, each given an explicit number from 0 to 7.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models;

public enum CurrentKeyStatus
{
    NoKeyExists = 0,
    NoUpdateRequired = 1,
    UpdateRecommended = 2,
    UpdateRequired = 3,
    ReeditionRequired = 4,
    KeyExpired = 5,
    PendingActivation = 6,
    CardNotExistIntoTheUser7 = 7,
}
