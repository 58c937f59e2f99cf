/*
 * Turns the integer code into text and sends it to IMapService.ExecuteDoubleClickFunction with the
 * component id, a fixed fourth argument of "0" and the current operator's SdKey.
 */
using System.Globalization;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Maps
{
    /// <summary>
    /// Runs a map object's function (a double-click code) on its component; a server error comes as
    /// the error.
    /// </summary>
    public class ExecuteDoubleClickFunctionCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string componentId;
        private readonly int code;

        public ExecuteDoubleClickFunctionCommand(RenvenorContext context, string componentId, int code)
        {
            Context = context;
            this.componentId = componentId;
            this.code = code;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // Invariant culture keeps the code's text the same across locales, e.g. -3 is always
            // sent as "-3". The "0" is sent on every call and cannot be set by callers.
            return ServiceProvider.Instance.Resolve<IMapService>()
                .ExecuteDoubleClickFunction(Context.Operator.SdKey, componentId, code.ToString(CultureInfo.InvariantCulture), "0")
                .ErrorsAsExceptions();
        }
    }
}
