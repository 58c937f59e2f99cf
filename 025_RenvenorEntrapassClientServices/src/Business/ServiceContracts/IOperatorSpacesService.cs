/*
 * Declares a read and a write of the operator spaces for the operator named by targetOperatorId;
 * Put sends a whole OperatorSpacesDTO.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IOperatorSpacesService
    {
        IAsyncData<IRestResponse> Get(Guid sdKey, string targetOperatorId);

        IAsyncData<IRestResponse> Put(Guid sdKey, string targetOperatorId, OperatorSpacesDTO operatorSpaces);
    }
}
