using System.IO;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    /// <summary>
    /// The card's signature window: the signature file chosen, and the message shown when it cannot
    /// be opened (OpenCardSignatureFileCommand).
    /// </summary>
    public class ChangeSignatureWindowViewModel : ChildWindowViewModelBase
    {
        public FileInfo ImportedFile
        {
            get { return GetValue(() => ImportedFile); }
            set { SetValue(() => ImportedFile, value); }
        }

        public string ErrorMessage
        {
            get { return GetValue(() => ErrorMessage); }
            set { SetValue(() => ErrorMessage, value); }
        }

        public bool IsVisibleErrorMessage
        {
            get { return GetValue(() => IsVisibleErrorMessage); }
            set { SetValue(() => IsVisibleErrorMessage, value); }
        }
    }
}
