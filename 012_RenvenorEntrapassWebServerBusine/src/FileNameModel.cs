/*
 * Builds and parses installer file names shaped as name.platform.encoded.extension, where the
 * encoded segment carries a server name and URL. Generate fills a model, GetFileName (also behind
 * ToString) assembles the name, and Decode splits a name back into the same properties.
 */
using System;
using System.Linq;
using System.Text;

namespace Renvenor.Entrapass.Web.Server.Business.Models
{
    public class FileNameModel
    {
        public string ApplicationName { get; set; }
        public Platform Platform { get; set; }
        public string ServerName { get; set; }
        public string ServerUrl { get; set; }
        public string EncodedPart { get; set; }
        public string Extension { get; set; }

        /// <summary>
        /// False drops the encoded segment, giving name.x64.msi instead of
        /// name.x64.&lt;encoded&gt;.msi.
        /// </summary>
        public string GetFileName(bool useProperties = true)
        {
            if (!useProperties)
            {
                return $"{ApplicationName}.{Platform}{Extension}";
            }

            return $"{ApplicationName}.{Platform}.{EncodedPart}{Extension}";
        }

        public override string ToString()
        {
            return GetFileName();
        }

        public static FileNameModel Generate(
            Platform platform, 
            string serverName,
            string serverUrl)
        {
            return new FileNameModel
            {
                ApplicationName = "EntraPass web",
                Platform = platform,
                ServerName = serverName,
                ServerUrl = serverUrl,
                EncodedPart = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{serverName}|{serverUrl}"))
                    .Replace("+", "-")
                    .Replace("/", "_"),
                Extension = ".msi"
            };
        }

        public static FileNameModel Decode(string fileName)
        {
            var parts = fileName.Split('.');
            // With no dot, the whole name is both ApplicationName and the extension after a
            // leading dot.
            var model = new FileNameModel
            {
                ApplicationName = parts[0],
                Extension = "." + parts.Last()
            };

            if (parts.Length > 1)
            {
                // An unknown platform falls back to x86.
                model.Platform = Enum.TryParse<Platform>(parts[1], out var platform)
                    ? platform
                    : Platform.x86;
                model.ApplicationName = parts[0];
            }

            if (parts.Length > 3)
            {
                var encodedPart = parts[2];
                // Text from the first space on is dropped, so "YXxi (1)" gives YXxi.
                encodedPart = encodedPart.Split(' ').FirstOrDefault();

                model.EncodedPart = encodedPart
                    .Replace("-", "+")
                    .Replace("_", "/");

                // Throws on invalid Base64, and indexing [1] throws when the decoded text has no
                // |.
                var decodedParts = Encoding.UTF8.GetString(Convert.FromBase64String(model.EncodedPart)).Split('|');

                model.ServerName = decodedParts[0];
                model.ServerUrl = decodedParts[1];
            }

            return model;
        }
    }
}
