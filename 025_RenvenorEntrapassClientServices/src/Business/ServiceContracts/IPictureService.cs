/*
 * Declares reading card pictures, card thumbnails and operator pictures, and saving card and
 * operator pictures. The save methods take the image as a Stream, with the id placed before the
 * file extension, and all return an asynchronous IRestResponse.
 */
using System;
using System.IO;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IPictureService
    {
        IAsyncData<IRestResponse> GetPicture(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> GetOperatorPicture(Guid sdKey, string operatorId);

        IAsyncData<IRestResponse> GetThumbnailPicture(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> SavePicture(Guid sdKey, Stream imageStream, string cardId, string extension);

        IAsyncData<IRestResponse> SaveOperatorPicture(Guid sdKey, Stream imageStream, string operatorId, string extension);
    }
}
