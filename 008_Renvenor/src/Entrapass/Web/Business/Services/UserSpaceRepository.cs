using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Reads and writes the application's files in the user's own space (the roaming application
    /// data folder), by paths relative to that space.
    /// </summary>
    public class UserSpaceRepository
    {
        private readonly string rootPath;

        public UserSpaceRepository()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Renvenor", "EntraPass Web"))
        {
        }

        public UserSpaceRepository(string rootPath)
        {
            this.rootPath = rootPath;
        }

        /// <summary>
        /// Creates the folder and an empty file in it when they are missing.
        /// </summary>
        public void VerifySystemFolderExists(string folder, string fileName)
        {
            string directory = Path.Combine(this.rootPath, folder);
            Directory.CreateDirectory(directory);
            string file = Path.Combine(directory, fileName);
            if (!File.Exists(file))
            {
                File.WriteAllText(file, string.Empty);
            }
        }

        /// <summary>
        /// A missing file reads as null.
        /// </summary>
        public async Task<string> ReadAsync(string path, CancellationToken cancellationToken)
        {
            string file = Path.Combine(this.rootPath, path);
            if (!File.Exists(file))
            {
                return null;
            }

            using (var reader = new StreamReader(file))
            {
                cancellationToken.ThrowIfCancellationRequested();
                return await reader.ReadToEndAsync();
            }
        }

        public void Write(string path, string content)
        {
            string file = Path.Combine(this.rootPath, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, content);
        }
    }
}
