using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.Business.Video
{
    /// <summary>
    /// Base of the wrappers over the video players; every wrapper made is kept until it is
    /// released, and the program's exit releases those still alive.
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
