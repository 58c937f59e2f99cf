/*
 * Static helpers for loading INI configuration with the IniParser library. ReadFileFromDisk parses
 * a local file into IniData, and the private helpers build passive, binary-mode FTP requests and
 * open a download stream for a file on a given server.
 */
using System.Net;

using IniParser;
using IniParser.Model;

namespace Renvenor.Entrapass.Ldap.Business.Helpers
{
    using System.IO;

    internal static class IniDataHelper
    {
        #region Static Methods

        static FtpWebRequest CreateFtpWebRequest(string filePath, string userName, string password, bool keepAlive = false)
        {
            var request = (FtpWebRequest)WebRequest.Create(filePath);
            request.Proxy = null;
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = keepAlive;
            request.Credentials = new NetworkCredential(userName, password);
            return request;
        }

        static Stream DownloadFile(string userName, string password, string serveur, string fileName)
        {
            var filePath = "ftp://" + serveur + "/" + fileName;
            var request = CreateFtpWebRequest(filePath, userName, password, true);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            return request.GetResponse().GetResponseStream();
        }

        public static IniData ReadFileFromDisk(string configPath)
        {
            var fileIniData = new FileIniDataParser();
            return fileIniData.ReadFile(configPath);
        }

        #endregion
    }
}
