/*
 * Contract with one call that changes the password for sdKey, given the old and new passwords.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IChangePasswordService
    {
        IAsyncData<IRestResponse> ChangePassword(Guid sdKey, string oldPassword, string newPassword);
    }
}
