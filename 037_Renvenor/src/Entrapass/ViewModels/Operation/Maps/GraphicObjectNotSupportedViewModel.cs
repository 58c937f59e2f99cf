/*
 * Represents a map graphic object with no supported behaviour: it flags itself as not supported,
 * ignores every function code and does nothing on refresh.
 */
namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    using Business.Models;

    public class GraphicObjectNotSupportedViewModel : GraphicObjectViewModel<GenericInfo>
    {
        public GraphicObjectNotSupportedViewModel(string graphicId, GraphicObjectInfo objectInfo)
                :
                        base(graphicId, objectInfo)
        {
            this.IsNotSupported = true;
        }

        protected override void ExecuteFunction(int code, bool isDoubleClick = false)
        {
        }

        public override void Refresh()
        {
        }
    }
}
