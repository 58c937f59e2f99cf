using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Cards
{
    /// <summary>
    /// Saves a card: a card without id is added (the server answers its new id), another is
    /// updated. A server error comes as the error.
    /// </summary>
    public class SaveCardCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly CardInfo cardInfo;

        public SaveCardCommand(RenvenorContext context, CardInfo cardInfo)
        {
            Context = context;
            this.cardInfo = cardInfo;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            var service = ServiceProvider.Instance.Resolve<ICardService>();
            return (string.IsNullOrEmpty(cardInfo.Id) || cardInfo.Id == "0"
                    ? service.AddCard(Context.Operator.SdKey, cardInfo.ToDto())
                    : service.UpdateCard(Context.Operator.SdKey, cardInfo.ToDto()))
                .ErrorsAsExceptions();
        }
    }
}
