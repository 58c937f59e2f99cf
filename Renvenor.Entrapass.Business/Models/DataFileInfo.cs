using System.IO;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A file's bytes and its extension (such as ".jpg"), as pictures are sent to the server.
    /// </summary>
    public class DataFileInfo
    {
        public DataFileInfo(Stream stream, string extension)
        {
            Stream = stream;
            Extension = extension;
        }

        public Stream Stream { get; private set; }

        public string Extension { get; private set; }
    }
}
