// Stand-in for the field meter: listens on 127.0.0.1 on the port given and answers the
// program's commands from its own state until the process is stopped.
using System;
using System.Threading;

namespace MeterStandIn
{
    static class Program
    {
        /// <summary>
        /// Meter PORT [--eid SERIAL] [--dev 0150|0140]
        /// </summary>
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: Meter PORT [--eid SERIAL] [--dev 0150|0140]");
                return 2;
            }
            string eid = "12345";
            string dev = "0150";
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--eid") eid = args[i + 1];
                else if (args[i] == "--dev") dev = args[i + 1];
            }
            using (Meter meter = new Meter(port, eid, dev))
            {
                Console.WriteLine("meter " + eid + " (" + dev + ") on 127.0.0.1:" + meter.Port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
