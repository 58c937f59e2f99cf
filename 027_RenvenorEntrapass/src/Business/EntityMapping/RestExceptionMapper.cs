/*
 * Wraps a REST error response into a RestException built from the response value and status code.
 * A null response yields null instead of an exception object.
 */
using ApplicationFramework.EntityMapping;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Rest;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    public class RestExceptionMapper : IEntityMapper<ExceptionRestResponse, RestException>
    {
        public RestException Convert(ExceptionRestResponse obj)
        {
            if (obj == null)
                return null;

            return new RestException(obj.Value, obj.StatusCode);
        }

        public ExceptionRestResponse ConvertBack(RestException obj)
        {
            throw new System.NotImplementedException();
        }
    }
}
