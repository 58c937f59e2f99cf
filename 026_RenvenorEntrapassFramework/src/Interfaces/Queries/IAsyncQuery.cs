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

  /// <summary>
  /// A query on a context that answers the server's response as it came.
  /// </summary>
  public interface IAsyncQuery<out TContext> : IAsyncQuery<TContext, Rest.IRestResponse>
  {
  }
}
