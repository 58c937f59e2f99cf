/*
 * Kinds of anti-passback: access, entry or exit, with explicit values 0 to 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models;

public enum AntiPassBackType
{
    Access = 0,
    Entry = 1,
    Exit = 2
}
