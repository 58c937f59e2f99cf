/*
 * A command bound to a context whose execution yields an asynchronous REST response.
 */
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Framework.Interfaces.Commands
{
  public interface IAsyncCommand<out TContext>
  {
    TContext Context { get; }

    IAsyncData<IRestResponse> Execute();
  }
}
