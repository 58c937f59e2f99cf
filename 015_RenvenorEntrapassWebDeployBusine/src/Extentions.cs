/*
 * Replaces the IIS default-document list for one application path in the applicationHost
 * configuration with a single given document, writing a log line on success or failure.
 */
using Microsoft.Web.Administration;
using System;
using Renvenor.Entrapass.WebDeploy.Business.Helpers;

namespace Renvenor.Entrapass.WebDeploy.Business.IISManager
{
    public static class Extentions
    {
        /// <summary>
        /// Any exception is caught and only logged, so the caller gets no signal that the setting
        /// failed.
        /// </summary>
        public static void SetDefaultDocument(this ServerManager serverManager, string appPath, string document)
        {
            try
            {
                Configuration config = serverManager.GetApplicationHostConfiguration();
                ConfigurationSection defaultDocumentSection = config.GetSection("system.webServer/defaultDocument", appPath);
                ConfigurationElement filesElement = defaultDocumentSection.GetChildElement("files");
                ConfigurationElementCollection filesCollection = filesElement.GetCollection();
                // Emptying the collection and then putting a clear element first stops documents
                // inherited from parent levels from staying in the list.
                filesCollection.Clear();
                filesCollection.AddAt(0, filesCollection.CreateElement("clear"));
                ConfigurationElement fileElement = filesCollection.CreateElement("add");
                fileElement["value"] = document;
                // Index 1 places the document right after the clear element, so it ends up as the
                // only default document.
                filesCollection.AddAt(1, fileElement);
                LogHelper.WriteLog("Default document has been set");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Error setting the default document. Reason : " + ex.Message);
            }
        }
    }
}
