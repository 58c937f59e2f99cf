/*
 * Holds photo import data for a card holder: a status widget and status text, the photo value and
 * its file name; the constructor calls an empty initializer.
 */
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.SelectFilePage
{
    public class SelectPhotoDataSourceModel
    {
        public SelectPhotoDataSourceModel()
        {
            InitializeComponents();

        }

        public NWidget StatusWidget { get; set; }
        public string Status { get; set; }
        public string CardHolderPhoto { get; set; }
        public string PhotoFileName { get; set; }

        private void InitializeComponents()
        {

        }
    }
}
