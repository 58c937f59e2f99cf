/*
 * Groups five query objects for KTES records: add a record through a POST with a KTESDto body,
 * delete one, fetch one by id, fetch the list, and fetch the Wiegand list from the separate
 * KTESWiegands endpoint. Each one keeps its arguments in readonly fields set by its constructor.
 * ExecuteAsync then chains QueryBuilder calls from system.Uri and returns the task from SendAsync,
 * typed to that query's result.
 */
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Add takes its id as a string and yields an IntResult, whereas the delete and get queries
    /// below take an int id; the chained Id call accepts both types.
    /// </summary>
    public class AddKTESCommandQuery : ICommandQuery<IntResult>
    {
        private readonly string id;
        private readonly KTESDto ktes;

        public AddKTESCommandQuery(string id, KTESDto ktes)
        {
            this.id = id;
            this.ktes = ktes;
        }

        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // Here the id goes through Id before SessionKey, while the input queries pass theirs
            // with UrlParameter; PostXml receives the KTESDto unchanged.
            return QueryBuilder.Create(system.Uri)
                .Endpoint("KTES")
                .Id(id)
                .SessionKey(sessionKey)
                .PostXml(ktes)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }

    /// <summary>
    /// No body argument: the endpoint, the int id, the session key and the DELETE verb are all the
    /// request carries, and the reply is read as ServiceCommandResultDto.
    /// </summary>
    public class DeleteKTESCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;

        public DeleteKTESCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("KTES")
                .Id(id)
                .SessionKey(sessionKey)
                .Delete()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }

    /// <summary>
    /// The reply is read as a KTESDto, so every element missing from it leaves the matching
    /// nullable property null, and a different root element name fails the read.
    /// </summary>
    public class GetKTESByIDCommandQuery : ICommandQuery<KTESDto>
    {
        private readonly int id;

        public GetKTESByIDCommandQuery(int id)
        {
            this.id = id;
        }

        public Task<KTESDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("KTES")
                .Id(id)
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<KTESDto>(cancellationToken);
        }
    }

    /// <summary>
    /// Takes no arguments and has no Id call; it differs from GetKTESByIDCommandQuery only in that
    /// and in reading the reply as ArrayOfLightComponentOfControllerDto.
    /// </summary>
    public class GetKTESListCommandQuery : ICommandQuery<ArrayOfLightComponentOfControllerDto>
    {
        public GetKTESListCommandQuery()
        {
        }

        public Task<ArrayOfLightComponentOfControllerDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("KTES")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<ArrayOfLightComponentOfControllerDto>(cancellationToken);
        }
    }

    /// <summary>
    /// Targets the KTESWiegands endpoint rather than KTES and reads the reply as a
    /// KTESWiegandListDto.
    /// </summary>
    public class GetKTESWiegandListCommandQuery : ICommandQuery<KTESWiegandListDto>
    {
        public GetKTESWiegandListCommandQuery()
        {
        }

        public Task<KTESWiegandListDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("KTESWiegands")
                .SessionKey(sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<KTESWiegandListDto>(cancellationToken);
        }
    }
}
