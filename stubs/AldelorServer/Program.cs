// Stand-in for the Aldelor service (Exoservice and Robotservice), which cannot be had: a small
// Hessian-over-HTTP server on loopback, in memory, seeded from seed.xml beside it.
using System;
using System.IO;
using System.Threading;

namespace AldelorServer
{
    internal static class Program
    {
        /// <summary>
        /// Arguments: the listening prefix (default http://127.0.0.1:8086/) and the seed file
        /// (default seed.xml beside the program).
        /// </summary>
        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8086/";
            string seedPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml");
            Server server = new Server(prefix, seedPath, Console.Out);
            server.Start();
            Console.WriteLine("Aldelor service stand-in listening on {0}", prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
