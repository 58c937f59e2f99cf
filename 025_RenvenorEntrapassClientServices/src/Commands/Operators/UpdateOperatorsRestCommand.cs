/*
 * Saves changes to an existing operator. The DTO is marked Modified, its password is encrypted if
 * one is set, and the whole object is sent as an XML PUT to OperatorInfos/{OperatorId}. The reply
 * content is discarded.
 */
using System;
using System.IO;
using ApplicationFramework;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Client.Extension;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Helpers;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Operators
{
    public class UpdateOperatorsRestCommand : BaseEntrapassRest
    {
        private const string MODIFIED = "Modified";

        private readonly OperatorInfoDTO internalOperator;
        private readonly Guid sdKey;

        internal UpdateOperatorsRestCommand(Guid sdKey, OperatorInfoDTO dto)
        {
            this.sdKey = sdKey;
            this.internalOperator = dto;
        }

        public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
        {
            // Execute changes the caller's DTO itself, so the State flag and the encrypted
            // password stay on that object after the call.
            this.internalOperator.State = MODIFIED;
            // A null or empty password is left untouched and serialized as is, so only a supplied
            // password is encrypted.
            if(!this.internalOperator.OperatorPassword.IsNullOrEmpty())
            {
                // The key is the string form of ServerConfig.ConnectedRandomKey, read at the
                // moment Execute runs.
                this.internalOperator.OperatorPassword = EncryptionHelper.Encrypt(this.internalOperator.OperatorPassword, ServerConfig.ConnectedRandomKey.ToString());
            }
            Stream stream = SerializeWithoutNamespaces(this.internalOperator);
            IQueryBuilder qb = QueryBuilder.Create(endPoint)
                .FormatedEndpoint("OperatorInfos/{0}", this.internalOperator.OperatorId)
                .ContentType("application/xml")
                .Put(stream)
                .SessionKey(this.sdKey)
                .NoBuiltinCache();
            Tracer.Write(qb);
            IQuery query = qb.ToQuery();
            return SelectResponse(query, qb.Uri.ToString(),
                //
                // Request
                //
                () => SerializeToStringWithoutNamespaces(this.internalOperator),
                //
                // Response
                //
                response => RestResponse.Empty);
        }
    }
}
