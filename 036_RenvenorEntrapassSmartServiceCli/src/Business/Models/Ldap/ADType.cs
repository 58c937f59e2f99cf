/*
 * Directory kinds for the Ldap models, with explicit values 0 to 2.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

public enum ADType
{
    OnPremise = 0,
    MicrosoftEntra = 1,
    Okta = 2,
}
