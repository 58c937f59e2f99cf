/*
 * Five door commands each send one PUT request to a door endpoint and give back an empty response
 * object. Each is built with a session key and a door identifier, and Execute is then called with
 * the base endpoint address. Execute builds the query, writes the builder to the tracer, turns it
 * into a query and passes it to the inherited SelectResponse. None of them reads anything from the
 * server's reply: each ends with an empty string and RestResponse.Empty.
 */
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Utils.Extensions;

using System;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.Client.Services.Commands.Doors
{

    /// <summary>
    /// Sends the "ArmDoor2" request for one door id under the stored session key.
    /// </summary>
    public class ArmExitDoorRestCommand : BaseEntrapassRest
    {
        private readonly string doorId;
        private readonly Guid sdKey;

        /// <summary>
        /// Neither argument is checked here, so a null or empty door id reaches the "id" parameter
        /// unchanged when Execute runs.
        /// </summary>
        internal ArmExitDoorRestCommand( Guid sdKey, string doorId ) {
            
            this.doorId = doorId;
            this.sdKey = sdKey;
        }

        /// <summary>
        /// The base address comes from the caller on each call, so one command object can be run
        /// against different endpoints.
        /// </summary>
        public override Indeed.IAsyncData<IRestResponse> Execute( string endPoint ) {

            var queryBuilder = QueryBuilder.Create(endPoint)
                                            .Endpoint("ArmDoor2")
                                            .Put().SessionKey(sdKey)
                                            .Param("id", doorId)
                                            .CatchExceptions(true)
                                            .NoBuiltinCache();

            // The tracer is given the builder before ToQuery runs, so the request is recorded even
            // if building the query fails.
            Tracer.Write( queryBuilder );
            
            var query = queryBuilder.ToQuery();

            // The builder's URI string goes along with the query, and the two lambdas set the
            // results: an empty string and RestResponse.Empty, whatever the reply holds.
            return SelectResponse(
                query,
                queryBuilder.Uri.ToString(), 
                () => string.Empty,
                response => RestResponse.Empty
                );

        }
    }

    /// <summary>
    /// Sends "DisableReader2" for a door given as a DoorDTO rather than as a bare id string.
    /// </summary>
    internal class DisableDoorExitReaderRestCommand : BaseEntrapassRest {
        private readonly DoorDTO internalDoor;
        private readonly Guid sdKey;

        internal DisableDoorExitReaderRestCommand(Guid sdKey,  DoorDTO d ) {
            internalDoor = d;
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint) {
            // internalDoor.ID is read only when this runs, not in the constructor, so the DTO must
            // be non-null by then or a NullReferenceException follows.
            var queryBuilder = QueryBuilder.Create(endPoint)
                                            .Endpoint("DisableReader2")
                                            .Put().SessionKey(sdKey)
                                            .Param("id", internalDoor.ID)
                                            .CatchExceptions(true)
                                            .NoBuiltinCache();

            Tracer.Write(queryBuilder);
            var query = queryBuilder.ToQuery();

            return SelectResponse(
                query,
                 queryBuilder.Uri.ToString(),
                () => string.Empty,
                response => RestResponse.Empty
                );
        }
    }

    /// <summary>
    /// Same request shape as ArmExitDoorRestCommand but for the "DisarmDoor2" endpoint.
    /// </summary>
    public class DisarmExitDoorRestCommand : BaseEntrapassRest
    {
        private readonly string doorId;
        private readonly Guid sdKey;

        internal DisarmExitDoorRestCommand( Guid sdKey, string doorId ) {
            
            this.doorId = doorId;
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute( string endPoint ) {

            var queryBuilder = QueryBuilder.Create(endPoint)
                                            .Endpoint("DisarmDoor2")
                                            .Put().SessionKey(sdKey)
                                            .Param("id", doorId)
                                            .CatchExceptions(true)
                                            .NoBuiltinCache();

            Tracer.Write( queryBuilder );
            
            var query = queryBuilder.ToQuery();

            return SelectResponse(
                query,
                queryBuilder.Uri.ToString(), 
                () => string.Empty,
                response => RestResponse.Empty
                );

        }
    }

    /// <summary>
    /// Counterpart of DisableDoorExitReaderRestCommand: the same DTO-based id, sent to
    /// "EnableReader2".
    /// </summary>
    internal class EnableDoorExitReaderRestCommand : BaseEntrapassRest {
        private readonly DoorDTO internalDoor;
        private readonly Guid sdKey;

        internal EnableDoorExitReaderRestCommand(Guid sdKey, DoorDTO d ) {
            internalDoor = d;
            this.sdKey = sdKey;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint) {
            var queryBuilder = QueryBuilder.Create(endPoint)
                                            .Endpoint("EnableReader2")
                                            .Put()  .SessionKey(sdKey)
                                                    .Param("id", internalDoor.ID)
                                            .CatchExceptions(true)
                                            .NoBuiltinCache();

            Tracer.Write( queryBuilder );
            var query = queryBuilder.ToQuery();

            return SelectResponse(
                query,
                queryBuilder.Uri.ToString(), 
                () => string.Empty,
                response => RestResponse.Empty
                );
        }
    }

    /// <summary>
    /// The only command here with a second query parameter, and the only one with a public
    /// constructor, though the class itself stays internal.
    /// </summary>
    internal class ModifyDoorUnlockScheduleRestCommand : BaseEntrapassRest
    {
        private readonly string doorId;
        private readonly string fkUnlockSchedule;
        private readonly Guid sdKey;

        public ModifyDoorUnlockScheduleRestCommand( Guid sdKey , string doorId, string fkUnlockSchedule ) {
            this.sdKey = sdKey;
            this.doorId = doorId;
            this.fkUnlockSchedule = fkUnlockSchedule;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute( string endPoint ) {

            // Both values go out as strings, for example doorId "12" and fkUnlockSchedule "3" give
            // id=12 and FkUnlockSchedule=3 on the PUT.
            var queryBuilder = QueryBuilder.Create(endPoint)
                                            .Endpoint("ModifyDoorUnlockSchedule")
                                            .Put().SessionKey(this.sdKey)
                                            .Param("id", doorId)
                                            .Param("FkUnlockSchedule", fkUnlockSchedule)
                                            .CatchExceptions(true)
                                            .NoBuiltinCache();

            Tracer.Write( queryBuilder );
            var query = queryBuilder.ToQuery();

            // As in the other commands, the reply is mapped to RestResponse.Empty, so the caller
            // does not see the schedule the server stored.
            return SelectResponse(
                query,
                queryBuilder.Uri.ToString(), 
                () => string.Empty,
                response => RestResponse.Empty
                );
        }
    }
    
}
