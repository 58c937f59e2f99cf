/*
 * Extension method that replaces the default document list at one IIS configuration location with
 * a single document, in the applicationHost configuration held by a ServerManager, and logs any
 * failure instead of throwing.
 */
using System;
using Microsoft.Web.Administration;
using Renvenor.Entrapass.WebDeploy.Business.Helpers;

namespace Renvenor.Entrapass.WebDeploy.Business.IISManager
{
    public static class Extentions
    {
        public static void SetDefaultDocument(this ServerManager serverManager, string appPath, string document)
        {
            try
            {
                Configuration config = serverManager.GetApplicationHostConfiguration();

                ConfigurationSection defaultDocumentSection = config.GetSection("system.webServer/defaultDocument", appPath);
                ConfigurationElement filesElement = defaultDocumentSection.GetChildElement("files");
                ConfigurationElementCollection filesCollection = filesElement.GetCollection();
                // Clearing, then adding a <clear/> element first, stops inherited defaults from
                // applying at this location, leaving only the entry added after it; nothing is
                // committed here, so the caller must call CommitChanges.
                filesCollection.Clear();

                filesCollection.AddAt(0, filesCollection.CreateElement("clear"));

                ConfigurationElement addElement = filesCollection.CreateElement("add");
                addElement["value"] = document;
                // Put at index 1, after the clear element.
                filesCollection.AddAt(1, addElement);
                LogHelper.WriteLog("Default document has been set");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Error setting the default document. Reason : " + ex.Message);
            }
        }
    }
}
