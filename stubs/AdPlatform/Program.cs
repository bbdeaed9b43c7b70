// Stand-in for the ad platform's server, run as a program: AdPlatform [dataFolder] [port].
// Defaults: the sample data folder beside the program and a free port. Prints each request.
using System;
using System.Threading;

namespace AdPlatform
{
    static class Program
    {
        static void Main(string[] args)
        {
            var dataFolder = args.Length > 0 ? args[0] : Server.SampleDataFolder;
            var port = args.Length > 1 ? int.Parse(args[1]) : 0;

            var server = new Server(dataFolder, port);
            server.Log = line => Console.WriteLine(line);
            server.Start();
            Console.WriteLine("AdPlatform serving " + dataFolder + " at " + server.BaseUrl);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            server.Stop();
        }
    }
}
