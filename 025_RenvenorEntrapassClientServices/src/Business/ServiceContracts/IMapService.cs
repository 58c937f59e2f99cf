/*
 * Declares graphic operations: listing and fetching graphics, their backgrounds and component
 * states, adding, updating and removing graphics, and running double-click actions on components.
 * Graphic ids are strings, and every call takes sdKey.
 */
using System;
using System.IO;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IMapService
    {
        IAsyncData<IRestResponse> GetGraphicBackgrounds(Guid sdKey, string graphicId);

        IAsyncData<IRestResponse> GetGraphicsStates(Guid sdKey, string graphicId, string statusID);

        IAsyncData<IRestResponse> GetGraphics(Guid sdKey);

        IAsyncData<IRestResponse> GetGraphic(Guid sdKey, string graphicId);

        IAsyncData<IRestResponse> AddGraphic(Guid sdKey, GraphicDTO graphic);

        IAsyncData<IRestResponse> UpdateGraphic(Guid sdKey, GraphicDTO graphic);

        IAsyncData<IRestResponse> RemoveGraphic(Guid sdKey, string graphicId);

        IAsyncData<IRestResponse> GetGraphicDblClickDescription(Guid sdKey);

        /// <summary>
        /// ExecuteDoubleClick names the graphic and component, while ExecuteDoubleClickFunction
        /// names a component and an explicit double-click code; both carry temporaryUnlockTime as a
        /// string.
        /// </summary>
        IAsyncData<IRestResponse> ExecuteDoubleClick(Guid sdKey, string graphicId, string componentId, string temporaryUnlockTime);

        IAsyncData<IRestResponse> ExecuteDoubleClickFunction(Guid sdKey, string componentId, string doubleClickCode, string temporaryUnlockTime);

        /// <summary>
        /// Here extension comes before graphicId, the reverse of the order IPictureService uses for
        /// its save methods.
        /// </summary>
        IAsyncData<IRestResponse> SaveGraphicBackground(Guid sdKey, Stream imageStream, string extension, string graphicId);
    }
}
