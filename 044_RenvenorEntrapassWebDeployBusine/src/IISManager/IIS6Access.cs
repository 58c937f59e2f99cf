using System;
using System.DirectoryServices;
using System.Linq;
using Renvenor.Entrapass.WebDeploy.Business.Helpers;

namespace Renvenor.Entrapass.WebDeploy.Business.IISManager
{
    public class IIS6Access
    {
        public IIS6Access()
        {

        }

        public void CreateAppPool(string metabasePath, string appPoolName)
        {
            // Because values are passed, the message goes through string.Format, so the {0} and
            // {1} slots take the path and the name.
            LogHelper.WriteLog("\nCreating application pool named {0}/{1}:", metabasePath, appPoolName);

            try
            {
                // Only the AppPools container accepts pools; any other path is logged and nothing
                // is created.
                if (metabasePath.EndsWith("/W3SVC/AppPools"))
                {
                    DirectoryEntry parent = new DirectoryEntry(metabasePath);
                    DirectoryEntry appPool = parent.Children.Add(appPoolName, "IIsApplicationPool");
                    appPool.Properties["managedRuntimeVersion"].Value = "v4.0";
                    appPool.CommitChanges();
                    parent.CommitChanges();
                    LogHelper.WriteLog("AppPool created.");
                }
                else
                {
                    LogHelper.WriteLog(" Failed in CreateAppPool; application pools can only be created in the */W3SVC/AppPools node.");
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteLog("Failed in CreateAppPool with the following exception: \n{0}", e.Message);
            }
        }

        // Create an application-level virtual directory.
        public void CreateVDir(string metabasePath, string vDirName, string physicalPath)
        {
            LogHelper.WriteLog("\nCreating virtual directory {0}/{1}, mapping the Root application to {2}:", metabasePath, vDirName, physicalPath);

            try
            {
                DirectoryEntry site = new DirectoryEntry(metabasePath);
                string schemaClassName = site.SchemaClassName.ToString();

                // The node's schema class decides the target: only site nodes (class ending in
                // Server) and virtual directory nodes may hold virtual directories.
                if (schemaClassName.EndsWith("Server") || schemaClassName.EndsWith("VirtualDir"))
                {
                    DirectoryEntries oVDirs = site.Children;
                    // A site node ("IIsWebServer") gets the class "IIsWebVirtualDir" from this Replace,
                    // and a virtual directory node keeps its own class.
                    DirectoryEntry oVDir = oVDirs.Add(vDirName, schemaClassName.Replace("Server", "VirtualDir"));
                    oVDir.Properties["Path"][0] = physicalPath;
                    oVDir.Properties["AccessScript"][0] = true;
                    oVDir.Properties["AppFriendlyName"][0] = vDirName;
                    oVDir.Properties["AppIsolated"][0] = "1";
                    oVDir.Properties["AppRoot"][0] = "/LM" + metabasePath.Substring(metabasePath.IndexOf("/", "IIS://".Length)) + "/" + vDirName;
                    oVDir.CommitChanges();
                    LogHelper.WriteLog("Virtual directory created.");
                }
                else
                {
                    LogHelper.WriteLog("Failed. A virtual directory can only be created in a site or virtual directory node.");
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteLog("Failed in CreateVDir with the following exception: \n{0}", e.Message);
            }
        }

        // Create an application; assign the virtual directory to a unique application pool.
        public void AssignVDirToAppPool(string metabasePath, string appPoolName)
        {
            LogHelper.WriteLog("\nAssigning application {0} to the application pool named {1}:", metabasePath, appPoolName);

            try
            {
                DirectoryEntry vDir = new DirectoryEntry(metabasePath);
                string schemaClassName = vDir.SchemaClassName.ToString();

                object[] args = { 0, appPoolName, true };
                // Calls the metabase method AppCreate3 on the node with the pool name, making the
                // virtual directory an application that runs in that pool.
                vDir.Invoke("AppCreate3", args);

                LogHelper.WriteLog("WebSite assigned to AppPool.");

                // The default page is set in its own try, so a failure here is logged with the
                // full exception text and does not undo the pool assignment above.
                try
                {
                    var site = new DirectoryEntry(metabasePath);
                    site.Properties["DefaultDoc"].Value = "default.html";
                    site.CommitChanges();
                    LogHelper.WriteLog("default.html has been set to default web page.");
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(ex.ToString());
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteLog("Failed in AssignVDirToAppPool with the following exception: \n{0}", e.Message);
            }
        }

        public void DeleteAppPool(string metabasePath, string appPoolName)
        {
            //Deletes the application pool.
            try
            {
                // Paths other than the AppPools container are skipped without any log entry.
                if (metabasePath.EndsWith("/W3SVC/AppPools"))
                {
                    DirectoryEntry parent = new DirectoryEntry(metabasePath);
                    // First throws when no child has this name; that exception is only logged.
                    DirectoryEntry appPool = parent.Children.Cast<DirectoryEntry>().First(app => app.Name == appPoolName);
                    parent.Children.Remove(appPool);
                    parent.CommitChanges();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message);
            }
        }

        // Delete an application-level virtual directory.
        public void DeleteVDir(string metabasePath, string vDirName)
        {
            try
            {
                DirectoryEntry site = new DirectoryEntry(metabasePath);
                string schemaClassName = site.SchemaClassName.ToString();
                // Same node check as CreateVDir; on any other node nothing is deleted or logged.
                if (schemaClassName.EndsWith("Server") || schemaClassName.EndsWith("VirtualDir"))
                {
                    var vDir = site.Children.Cast<DirectoryEntry>().First(d => d.Name == vDirName);
                    site.Children.Remove(vDir);
                    site.CommitChanges();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message);
            }
        }
    }
}
