using Indeed;

namespace Renvenor.Entrapass.Framework.Interfaces.Queries
{
  /// <summary>
  /// Context is covariant; the response type is fixed by the implementation.
  /// </summary>
  public interface IAsyncQuery<out TContext, TResponse>
  {
    TContext Context { get; }

    IAsyncData<TResponse> Execute();
  }
}
