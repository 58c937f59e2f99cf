/*
 * Unlike the IAsyncCommand classes, it takes the context at call time through ApplyOperator rather
 * than in its constructor, so one instance can be applied with different contexts. It sends the
 * image stream, the operator's id as text and the extension to
 * IPictureService.SaveOperatorPicture.
 */
using System.IO;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Operators
{
    /// <summary>
    /// Saves an operator's picture (an image's bytes and its extension); a server error comes as
    /// the error.
    /// </summary>
    public class SaveOperatorPictureCommand
    {
        /// <summary>
        /// This class neither rewinds nor disposes the stream; it is handed to the service at
        /// whatever position the caller left it.
        /// </summary>
        private readonly Stream imageStream;
        private readonly string extension;
        private readonly OperatorItemInfo operatorItem;

        public SaveOperatorPictureCommand(Stream imageStream, string extension, OperatorItemInfo operatorItem)
        {
            this.imageStream = imageStream;
            this.extension = extension;
            this.operatorItem = operatorItem;
        }

        public IAsyncData<IRestResponse> ApplyOperator(RenvenorContext context)
        {
            return ServiceProvider.Instance.Resolve<IPictureService>()
                .SaveOperatorPicture(context.Operator.SdKey, imageStream, operatorItem.OperatorID.ToString(), extension).ErrorsAsExceptions();
        }
    }
}
