/*
 * Manages IIS 7 and later through Microsoft.Web.Administration, keeping one ServerManager for the
 * object's lifetime. Each method stages its changes on that manager and calls CommitChanges
 * itself. Failures are caught and logged, never passed to the caller.
 */
using System;
using System.Linq;
using Microsoft.Web.Administration;
using Renvenor.Entrapass.WebDeploy.Business.Helpers;

namespace Renvenor.Entrapass.WebDeploy.Business.IISManager
{
    public class IIS7Access
    {
        private ServerManager serverManager;
        
        public IIS7Access()
        {
            serverManager = new ServerManager();
        }

        public void CreateAppPool(string poolName)
        {
            try
            {
                // Creates the pool only when no pool has this name, so repeated calls with the
                // same name do nothing and log nothing.
                if (serverManager.ApplicationPools.All(app => app.Name != poolName))
                {
                    serverManager.ApplicationPools.Add(poolName);
                    var newPool = serverManager.ApplicationPools[poolName];
                    newPool.ManagedRuntimeVersion = "v4.0";
                    serverManager.CommitChanges();

                    LogHelper.WriteLog("Application pool created");
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Error creating the application pool. Reason : " + ex.Message);
            }
        }

        public void CreateWebApplication(int siteIndex, string applicationPath, string physicalPath, string poolName)
        {
            try
            {
                // siteIndex is a position in the Sites collection, not a site ID; index 0 is the
                // first site listed.
                var webApp = serverManager.Sites[siteIndex].Applications.Add(applicationPath, physicalPath);
                webApp.ApplicationPoolName = poolName;
                // Uses the name of the site at siteIndex. For the "Default Web
                // Site" this gives "Default Web Site/EntrapassWeb".
                var serverPath = serverManager.Sites[siteIndex].Name + webApp.Path;
                
                // The default document edit goes to the same manager, so the commit below writes
                // it together with the new application.
                serverManager.SetDefaultDocument(serverPath, "default.html");

                serverManager.CommitChanges();
                LogHelper.WriteLog("Web application created");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Error creating the web application. Reason : " + ex.Message);
            }
        }

        public void DeleteWebApplication(int siteIndex, string applicationPath)
        {
            try
            {
                // Both deletes look the item up by name on the shared manager; a failed lookup or
                // removal is only logged.
                serverManager.Sites[siteIndex].Applications.Remove(serverManager.Sites[siteIndex].Applications[applicationPath]);
                serverManager.CommitChanges();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Error deleting the web application. Reason : " + ex.Message);
            }
        }

        public void DeleteAppPool(string poolName)
        {
            try
            {
                serverManager.ApplicationPools.Remove(serverManager.ApplicationPools[poolName]);
                serverManager.CommitChanges();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Error deleting the application pool. Reason : " + ex.Message);
            }
        }
    }
}
