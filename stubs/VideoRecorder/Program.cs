// Stand-in for an NVR video recorder's web service (a device's own server, not rebuilt): starts the
// HttpListener stand-in on 127.0.0.1 at the port given as first argument.
using System;
using System.Threading;

namespace VideoRecorder
{
    public static class Program
    {
        /// <summary>
        /// VideoRecorder.exe PORT; runs until Ctrl+C.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("usage: VideoRecorder.exe PORT");
                return 2;
            }

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (var recorder = new Recorder())
            {
                recorder.Start(port);
                Console.WriteLine("Video recorder stand-in listening on http://127.0.0.1:" + recorder.Port + "/");
                stop.WaitOne();
            }

            return 0;
        }
    }
}
