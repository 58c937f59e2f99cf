/*
 * Actions on an archived message, with the implicit values 0, 1 and 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.WebPopupAlarm;

public enum MessageArchivalStateTypes
{
    Ack,
    Flag,
    Unflag
}
