/*
 * Opens the chosen import file for reading and returns the stream as async data. On an IOException
 * the window shows the "unable to open file" message, the selected file is cleared and an empty
 * result is returned.
 */
namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    using System.IO;

    using Indeed;

    using Renvenor.Entrapass.Business.Resources;
    using Renvenor.Entrapass.Framework.Interfaces.Commands;
    using Renvenor.Entrapass.ViewModels.Operation.Cards;

    public class OpenImportCardsFileCommand : IAsyncModelCommand<ImportCardsWindowViewModel, Stream>
    {
        #region Public Methods and Operators

        public IAsyncData<Stream> Apply(ImportCardsWindowViewModel model)
        {
            try
            {
                // The stream is not disposed here, so the consumer of the result owns it.
                var stream = model.ImportFile.OpenRead();
                return AsyncData.Return(stream); 
            }
            catch (IOException)
            {
                model.ErrorMessage = ValidationErrorMessages.UnableToOpenFile;
                model.IsVisibleErrorMessage = true;
                // Unlike the signature command, a failed open also clears the selection, so the
                // unreadable file is not kept in the model.
                model.ImportFile = null;
                return AsyncData.Empty<Stream>();
            }        
        }

        #endregion
    }
}
