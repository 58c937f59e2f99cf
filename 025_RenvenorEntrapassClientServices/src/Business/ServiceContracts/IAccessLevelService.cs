/*
 * Contract for access level operations. Every call takes sdKey and returns IAsyncData of an
 * IRestResponse, leaving the caller to read the response. Add, clone, delete and update take a
 * whole AccessLevelDTO, while the queries take ids.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IAccessLevelService
    {
        IAsyncData<IRestResponse> AddAccessLevel(Guid sdKey, AccessLevelDTO accessLevel);

        IAsyncData<IRestResponse> CloneAccessLevel(Guid sdKey, AccessLevelDTO accessLevel);

        IAsyncData<IRestResponse> DeleteAccessLevel(Guid sdKey, AccessLevelDTO accessLevel);

        IAsyncData<IRestResponse> UpdateAccessLevel(Guid sdKey, AccessLevelDTO accessLevel);

        /// <summary>
        /// Takes a DoorAccessLevelDTO rather than an access level.
        /// </summary>
        IAsyncData<IRestResponse> UpdateDoorAccessLevel(Guid sdKey, DoorAccessLevelDTO doorAccessLevel);

        /// <summary>
        /// The level is identified by a LightComponentOfAccessLevelDTO, not by an id string.
        /// </summary>
        IAsyncData<IRestResponse> GetAccessLevelById(Guid sdKey, LightComponentOfAccessLevelDTO lightComponentOfAccessLevel);

        IAsyncData<IRestResponse> GetAccessLevelsForSite(Guid sdKey, string siteId);

        IAsyncData<IRestResponse> GetAllAccessLevels(Guid sdKey);

        IAsyncData<IRestResponse> GetAccessLevelsTemplateList(Guid sdKey, string dataRootId);

        /// <summary>
        /// Checks several access level ids in one call.
        /// </summary>
        IAsyncData<IRestResponse> ContainsLegacyControllers(Guid sdKey, string[] levelIds);

        IAsyncData<IRestResponse> GetAccessLevelsByDoor(Guid sdKey, string doorId);
    }
}
