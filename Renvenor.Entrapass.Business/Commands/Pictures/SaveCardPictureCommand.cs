using System.IO;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Pictures
{
    /// <summary>
    /// Saves the picture of a card (an image file's bytes and its extension). The server's answer
    /// comes as it is, an error included.
    /// </summary>
    public class SaveCardPictureCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly Stream imageStream;
        private readonly string cardId;
        private readonly string extension;

        public SaveCardPictureCommand(RenvenorContext context, Stream imageStream, string cardId, string extension)
        {
            Context = context;
            this.imageStream = imageStream;
            this.cardId = cardId;
            this.extension = extension;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IPictureService>().SavePicture(Context.Operator.SdKey, imageStream, cardId, extension);
        }
    }
}
