/*
 * Opens the signature file chosen in the window for reading and returns the stream as async data.
 * If opening throws an IOException, the window shows the "unable to open file" message and an
 * empty result is returned instead.
 */
namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    using System.IO;

    using Indeed;

    using Renvenor.Entrapass.Business.Resources;
    using Renvenor.Entrapass.Framework.Interfaces.Commands;
    using Renvenor.Entrapass.ViewModels.Operation.Cards;

    public class OpenCardSignatureFileCommand : IAsyncModelCommand<ChangeSignatureWindowViewModel, Stream>
    {
        #region Public Methods and Operators

        public IAsyncData<Stream> Apply(ChangeSignatureWindowViewModel model)
        {
            try
            {
                // The stream is not disposed here, so whoever consumes the result owns it.
                // Exceptions other than IOException are not caught.
                var stream = model.ImportedFile.OpenRead();
                return AsyncData.Return(stream); 
            }
            catch (IOException)
            {
                model.ErrorMessage = ValidationErrorMessages.UnableToOpenFile;
                model.IsVisibleErrorMessage = true;
                return AsyncData.Empty<Stream>();
            }        
        }

        #endregion
    }
}
