using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Renvenor.Entrapass.Business.Video
{
    /// <summary>
    /// Base of the wrappers over the video players (the video packages' libraries in Windows'
    /// System32); every wrapper made is kept until it is released, and the program's exit releases
    /// those still alive.
    /// </summary>
    public abstract class VideoWrapperBase : IDisposable
    {
        private static readonly List<VideoWrapperBase> wrappers = new List<VideoWrapperBase>();

        protected VideoWrapperBase()
        {
            lock (wrappers)
                wrappers.Add(this);
        }

        public static void ReleaseAllWrappers()
        {
            List<VideoWrapperBase> alive;
            lock (wrappers)
                alive = new List<VideoWrapperBase>(wrappers);
            alive.ForEach(wrapper => wrapper.Dispose());
        }

        public static bool HdvrFileExists()
        {
            return File.Exists(PackageLibrary("epSlHdvrVideoLibrary.dll"));
        }

        public static bool EdgeFileExists()
        {
            return File.Exists(PackageLibrary("epSlNvrVideoLibrary.dll"));
        }

        /// <summary>
        /// The version of the HDVR package's library; null when it is not installed.
        /// </summary>
        public static Version GetHdvrVersion()
        {
            return HdvrFileExists() ? new Version(FileVersionInfo.GetVersionInfo(PackageLibrary("epSlHdvrVideoLibrary.dll")).ProductVersion) : null;
        }

        /// <summary>
        /// The version of the VideoEdge package's library; null when it is not installed.
        /// </summary>
        public static Version GetEdgeVersion()
        {
            return EdgeFileExists() ? new Version(FileVersionInfo.GetVersionInfo(PackageLibrary("epSlNvrVideoLibrary.dll")).ProductVersion) : null;
        }

        private static string PackageLibrary(string fileName)
        {
            return Path.Combine(Environment.ExpandEnvironmentVariables("%WINDIR%"), "System32", fileName);
        }

        public void Dispose()
        {
            lock (wrappers)
                wrappers.Remove(this);
            Release();
        }

        /// <summary>
        /// Frees what the wrapper holds of its player.
        /// </summary>
        protected abstract void Release();
    }
}
