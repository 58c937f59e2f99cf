using System;

namespace Indeed.Query
{
    /// <summary>
    /// A built request; every subscription sends it and receives its response.
    /// </summary>
    public interface IQuery : IObservable<QueryResponse>
    {
    }
}
