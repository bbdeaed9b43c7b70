// Stand-in for a Kafka broker (see Broker.cs), run as a program: the port is the first argument
// (default 9092).
using System;
using System.Threading;

namespace KafkaBroker
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var broker = new Broker(args.Length > 0 ? int.Parse(args[0]) : 9092).Start();
            Console.WriteLine("Kafka broker stand-in listening on 127.0.0.1:" + broker.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
