// Stand-in for the SmartService server program (the product's REST server, which commands door
// controllers): starts the HttpListener stand-in on 127.0.0.1 at the port given as first argument.
using System;
using System.Threading;

namespace SmartService
{
    public static class Program
    {
        /// <summary>
        /// SmartService.exe PORT [SEEDFILE]; runs until Ctrl+C.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("usage: SmartService.exe PORT [SEEDFILE]");
                return 2;
            }

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (var server = new Server(args.Length > 1 ? args[1] : null))
            {
                server.Start(port);
                Console.WriteLine("SmartService stand-in listening on " + server.SmartServiceAddress);
                stop.WaitOne();
            }

            return 0;
        }
    }
}
