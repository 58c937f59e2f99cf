/*
 * Converts a service error DTO into an EntrapassException. The error description serves both as
 * the exception message and as its ErrorDescription property, and the caller, request URL, request
 * content and type fields are copied as they are.
 */
using ApplicationFramework.EntityMapping;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    public class EntrapassExceptionMapper : IEntityMapper<StandardErrorDTO, EntrapassException>
    {
        #region Implementation of IEntityMapper<EntrapassException,StandardErrorDTO>

        public EntrapassException Convert(StandardErrorDTO obj)
        {
            // A null DTO yields a null exception rather than throwing, so callers must check the
            // result before raising it.
            if (obj == null)
                return null;

            return new EntrapassException(obj.ErrorDescription)
            {
                ErrorDescription = obj.ErrorDescription,
                ProcCallerName = obj.ProcCallerName,
                RequestContent = obj.RequestContent,
                RequestUrl = obj.RequestUrl,
                Type = obj.Type
            };
        }

        public StandardErrorDTO ConvertBack(EntrapassException obj)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
