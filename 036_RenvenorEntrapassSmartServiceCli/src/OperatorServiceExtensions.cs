/*
 * Wraps asynchronous IOperatorService operations in blocking methods, so code can work with
 * operators, their pictures, workspaces and security levels without handling tasks. Each method
 * passes its arguments untouched into a lambda for AsyncHelper.RunSync and returns the value that
 * call yields. The void methods ChangePassword and EmailPassword only wait and return nothing. The
 * class holds no state, so no call order is required. Get and Delete each accept either a numeric
 * operator id or an LDAP Guid paired with an Active Directory id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client
{
    public static class OperatorServiceExtensions
    {
        public static IEnumerable<OperatorInfoFieldModel> GetList(this IOperatorService service, OperatorInfoExtraFieldType extraFields = OperatorInfoExtraFieldType.Standard)
        {
            return AsyncHelper.RunSync(() => service.GetListAsync(extraFields));
        }
        /// <summary>
        /// Both ids default to null and are forwarded as null, so a call with no arguments lets the
        /// service decide which operator and picture version apply.
        /// </summary>
        public static CommandResultModel GetPicture(this IOperatorService service, int? operatorId = null, int? pictureVersion = null)
        {
            return AsyncHelper.RunSync(() => service.GetPictureAsync(operatorId, pictureVersion));
        }
        public static IEnumerable<WorkspacesFieldModel> GetWorkspaces(this IOperatorService service)
        {
            return AsyncHelper.RunSync(() => service.GetWorkspacesAsync());
        }
        /// <summary>
        /// Returns whatever byte array the service call yields for the given operator, with no
        /// copying or checking here.
        /// </summary>
        public static byte[] GetSpace(this IOperatorService service, int operatorId)
        {
            return AsyncHelper.RunSync(() => service.GetSpace(operatorId));
        }
        public static OperatorInfoModel Get(this IOperatorService service, int operatorId)
        {
            return AsyncHelper.RunSync(() => service.GetAsync(operatorId));
        }
        /// <summary>
        /// Looks the operator up by LDAP Guid plus Active Directory id instead of by operator id.
        /// Delete offers the same two ways of identifying an operator.
        /// </summary>
        public static OperatorInfoModel Get(this IOperatorService service, Guid ldapId, int activeDirectoryId)
        {
            return AsyncHelper.RunSync(() => service.GetAsync(ldapId, activeDirectoryId));
        }
        public static bool Add(this IOperatorService service, OperatorInfoModel operatorInfo)
        {
            return AsyncHelper.RunSync(() => service.AddAsync(operatorInfo));
        }
        public static bool Update(this IOperatorService service, OperatorInfoModel operatorInfo)
        {
            return AsyncHelper.RunSync(() => service.UpdateAsync(operatorInfo));
        }
        public static bool UpdatePicture(this IOperatorService service, int operatorId, Stream picture, string pictureExtension)
        {
            return AsyncHelper.RunSync(() => service.UpdatePictureAsync(operatorId, picture, pictureExtension));
        }
        public static void ChangePassword(this IOperatorService service, string oldPassword, string newPassword)
        {
            AsyncHelper.RunSync(() => service.ChangePasswordAsync(oldPassword, newPassword));
        }
        /// <summary>
        /// This parameterless overload takes no passwords. It returns the security level list from
        /// GetSecurityLevelsAsync, while the two-string overload above is the one that changes a
        /// password.
        /// </summary>
        public static IEnumerable<SecurityLevelsFieldModel> ChangePassword(this IOperatorService service)
        {
            return AsyncHelper.RunSync(() => service.GetSecurityLevelsAsync());
        }
        public static bool Delete(this IOperatorService service, int operatorId)
        {
            return AsyncHelper.RunSync(() => service.DeleteAsync(operatorId));
        }
        public static bool Delete(this IOperatorService service, Guid ldapId, int activeDirectoryId)
        {
            return AsyncHelper.RunSync(() => service.DeleteAsync(ldapId, activeDirectoryId));
        }
        /// <summary>
        /// The ISystem instance is passed through to the service along with the address. If
        /// languageBypassCode is omitted it is LanguageType.None.
        /// </summary>
        public static void EmailPassword(this IOperatorService service, ISystem system, string email, LanguageType languageBypassCode = LanguageType.None)
        {
            AsyncHelper.RunSync(() => service.EmailPasswordAsync(system, email, languageBypassCode));
        }
    }
}
