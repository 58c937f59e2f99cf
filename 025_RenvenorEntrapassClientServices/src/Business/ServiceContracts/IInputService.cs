/*
 * Declares input operations: switching an input's supervision mode, reading inputs and their
 * features, and updating or deleting one. Every method takes sdKey first and returns an
 * asynchronous IRestResponse through IAsyncData.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IInputService
    {
        IAsyncData<IRestResponse> InputNormal(Guid sdKey, LightComponentOfInputDTO d);

        IAsyncData<IRestResponse> InputContinuousSupervision(Guid sdKey, LightComponentOfInputDTO d);

        /// <summary>
        /// InputNormal and InputContinuousSupervision take a LightComponentOfInputDTO, while this
        /// call and the timed one take an int id, with delay as a string; lookups and deletes use a
        /// string id instead.
        /// </summary>
        IAsyncData<IRestResponse> InputNoSupervision(Guid sdKey, int inputId);

        IAsyncData<IRestResponse> InputNoSupervisionTemporarily(Guid sdKey, int inputId, string delay);

        IAsyncData<IRestResponse> GetInputsForSite(Guid sdKey, string siteId);

        IAsyncData<IRestResponse> GetInputs(Guid sdKey);

        IAsyncData<IRestResponse> GetInputById(Guid sdKey, string inputId);

        IAsyncData<IRestResponse> GetInputsFeatures(Guid sdKey);

        IAsyncData<IRestResponse> GetInputFeaturesById(Guid sdKey, string inputId);

        IAsyncData<IRestResponse> UpdateInput(Guid sdKey, InputDTO i);

        IAsyncData<IRestResponse> DeleteInput(Guid sdKey, string inputId);
    }
}
