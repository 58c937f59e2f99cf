/*
 * Contract for controllers and KTES. It covers listing, fetching, adding, updating and deleting
 * them, firmware and reader template lists, integration lists, and the doors, relays, inputs and
 * outputs of a controller. Every call returns IAsyncData of an IRestResponse.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IControllerService
    {
        IAsyncData<IRestResponse> GetListOfControllers(Guid sdKey);

        /// <summary>
        /// This overload limits the list to one site; the other lists every controller.
        /// </summary>
        IAsyncData<IRestResponse> GetListOfControllers(Guid sdKey, string siteId);

        IAsyncData<IRestResponse> GetFirmwareListAsyncData(Guid sdKey);

        IAsyncData<IRestResponse> GetReaderTemplateListAsyncData(Guid sdKey);

        IAsyncData<IRestResponse> GetListOfControllerDoors(Guid sdKey, string controllerId);

        /// <summary>
        /// Firmware updates take the ControllerInfo and KTESInfo models rather than the DTOs that
        /// the add and update calls use.
        /// </summary>
        IAsyncData<IRestResponse> UpdateFirmwareAsyncData(Guid sdKey, ControllerInfo controller);

        IAsyncData<IRestResponse> UpdateKTESFirmwareAsyncData(Guid sdKey, KTESInfo ktes);

        IAsyncData<IRestResponse> GetIntergrationListAsyncData(Guid sdKey);

        IAsyncData<IRestResponse> GetController(Guid sdKey, string controllerId);

        /// <summary>
        /// The site is passed separately from the ControllerDTO when adding.
        /// </summary>
        IAsyncData<IRestResponse> AddController(Guid sdKey, ControllerDTO controller, string siteId);

        IAsyncData<IRestResponse> UpdateController(Guid sdKey, ControllerDTO controller);

        IAsyncData<IRestResponse> DeleteController(Guid sdKey, string controllerId);

        IAsyncData<IRestResponse> GetKTES(Guid sdKey, string ktesId);

        IAsyncData<IRestResponse> UpdateKTES(Guid sdKey, KTESDTO ktes);

        IAsyncData<IRestResponse> DeleteKTES(Guid sdKey, string ktesId);

        /// <summary>
        /// Relays, inputs and outputs are each listed per controller id.
        /// </summary>
        IAsyncData<IRestResponse> GetListOfControllerRelays(Guid sdKey, string controllerId);

        IAsyncData<IRestResponse> GetListOfControllerInputs(Guid sdKey, string controllerId);

        IAsyncData<IRestResponse> GetListOfControllerOutputs(Guid sdKey, string controllerId);
    }
}
