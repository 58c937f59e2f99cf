using WixSharp;

namespace Renvenor.Entrapass.Web.Installers.Windows.Server
{
    /// <summary>
    /// Adds an empty CreateFolder to the first Component so the install folder is created even with
    /// no files in it.
    /// </summary>
    public class EmptyDir : WixEntity, IGenericEntity
    {
        public void Process(ProcessingContext context)
        {
            // WixSharp\WixEntity.Attributes.cs, line 119 - no support for the empty element attribute like: <Component DiskId="1" Id="appPath" Guid="B4012B73-7157-490C-8EB9-CD3132FB44A4" KeyPath="yes"><CreateFolder /></Component>

            context.XParent.FindFirst("Component")
                .Add(this.ToXElement("CreateFolder"));
        }
    }
}
