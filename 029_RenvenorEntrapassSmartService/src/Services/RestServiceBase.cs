/*
 * Base for REST services. It awaits a delegate that performs a request, maps DTO results to
 * entities through EntityMapperService, and translates errors. The two typed REST error responses
 * become EntrapassException or RestException. Any other exception is reported to the status pusher
 * and rethrown. Query and Command share the same error rules, but only Query maps the result.
 */
using System;
using System.Threading.Tasks;
using ApplicationFramework.EntityMapping;
using ApplicationFramework.Web;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.SmartService.Entities;
using Renvenor.Entrapass.SmartService.Rest;
using Renvenor.Entrapass.SmartService.Queries;
using Renvenor.Entrapass.SmartService.Queries.SystemInfo;

namespace Renvenor.Entrapass.SmartService.Services
{
    public abstract class RestServiceBase
    {
        protected readonly IEntityMapperService EntityMapperService;
        private readonly IQueryStatusPusher _queryStatusPusher;

        protected RestServiceBase(IEntityMapperService entityMapperService, IQueryStatusPusher queryStatusPusher)
        {
            EntityMapperService = entityMapperService;
            _queryStatusPusher = queryStatusPusher;
        }

        /// <summary>
        /// The Convert call sits inside InnerQuery's try, so a mapping failure is reported to the
        /// pusher like a request failure.
        /// </summary>
        protected async Task<TResult> Query<TDto, TResult>(Func<Task<TDto>> query)
        {
            return await InnerQuery(async () =>
            {
                TDto dto = await query();
                return EntityMapperService.Convert<TDto, TResult>(dto);
            });
        }

        /// <summary>
        /// Maps the whole DTO array in one ConvertArray call.
        /// </summary>
        protected async Task<TResult[]> Query<TDto, TResult>(Func<Task<TDto[]>> query)
        {
            return await InnerQuery(async () =>
            {
                var dto = await query();
                return EntityMapperService.ConvertArray<TDto, TResult>(dto);
            });
        }

        private async Task<T> InnerQuery<T>(Func<Task<T>> query)
        {
            try
            {
                return await query.Invoke();
            }
            catch (RestResponseException<StandardErrorDTO> srex)
            {
                // The converted exception replaces the original one and is not pushed to
                // _queryStatusPusher. Only the general catch below reports errors.
                throw EntityMapperService.Convert<StandardErrorDTO, EntrapassException>(srex.RestResponse);
            }
            catch (RestResponseException<ExceptionRestResponse> ex)
            {
                throw EntityMapperService.Convert<ExceptionRestResponse, RestException>(ex.RestResponse);
            }
            catch (Exception ex)
            {
                _queryStatusPusher.PushError(ex);
                // A bare throw rethrows the original exception with its stack intact after
                // reporting it.
                throw;
            }
        }


        /// <summary>
        /// Execute any SmartService command
        /// </summary>
        /// <param name="command">Command to execute</param>
        /// <returns>The command result</returns>
        protected async Task<TResult> Command<TResult>(Func<Task<TResult>> command)
        {
            // Uses the same catch chain as InnerQuery but returns the command's result without
            // mapping it.
            try
            {
                return await command();
            }
            catch (RestResponseException<StandardErrorDTO> srex)
            {
                throw EntityMapperService.Convert<StandardErrorDTO, EntrapassException>(srex.RestResponse);
            }
            catch (RestResponseException<ExceptionRestResponse> ex)
            {
                throw EntityMapperService.Convert<ExceptionRestResponse, RestException>(ex.RestResponse);
            }
            catch (Exception ex)
            {
                _queryStatusPusher.PushError(ex);
                throw;
            }
        }


    }
}
