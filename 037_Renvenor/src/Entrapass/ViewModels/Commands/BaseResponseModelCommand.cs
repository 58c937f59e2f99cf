/*
 * Base for commands that apply one REST response to a model. The response is stored at
 * construction, and derived classes inspect it through typed views. IsStandardError and
 * IsExceptionResponse are type tests. StandardError and ExceptionResponse are the matching safe
 * casts. Response is a hard cast to the expected success type.
 */
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Login;

namespace Renvenor.Entrapass.ViewModels.Commands
{
    abstract class BaseResponseModelCommand<TExpectedType, TModel> : IModelCommand<TModel>
    {
        private readonly IRestResponse restResponse;

        protected BaseResponseModelCommand(IRestResponse restResponse)
        {
            this.restResponse = restResponse;
        }

        /// <summary>
        /// Uses an "is" test, so a null response counts as no standard error.
        /// </summary>
        protected bool IsStandardError
        {
            get
            {
                return restResponse is StandardErrorDTO;
            }
        }

        protected bool IsExceptionResponse
        {
            get
            {
                return restResponse is ExceptionRestResponse;
            }
        }

        protected StandardErrorDTO StandardError 
        { 
            get
            {
                return restResponse as StandardErrorDTO;
            }
        }

        protected ExceptionRestResponse ExceptionResponse
        {
            get
            {
                return restResponse as ExceptionRestResponse;
            }
        }

        /// <summary>
        /// This is a direct cast, so a response of another type throws InvalidCastException.
        /// Derived classes check IsStandardError first and read Response only on the other branch.
        /// </summary>
        protected TExpectedType Response
        {
            get
            {
                return (TExpectedType)restResponse;
            }
        }

        /// <summary>
        /// Apply your command on this model.
        /// </summary>
        /// <param name="model"></param>
        public abstract void Apply(TModel model);
    }
}
