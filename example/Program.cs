using System;
using System.Threading;
using LanShareScan;
using LanShareScan.Tcp;

namespace Example
{
    /// <summary>
    /// Scans one host or a range and prints a line for each host that offers shares.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: example host | example ipStart ipEnd (the end is not scanned)");
                return;
            }
            Scanner scanner = new Scanner();
            scanner.ShareFoundEvent += delegate(string hostName, ShareCollection shares)
            {
                Console.WriteLine(hostName + " " + string.Join(" ", shares));
            };
            if (args.Length == 1)
                scanner.Scan(args[0]);
            else
                scanner.Scan(args[0], args[1]);
            // Results come on pool threads; wait for them a little longer than the ping timeout.
            Thread.Sleep(scanner.TimeOut + 3000);
        }
    }
}
