using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using LanShareScan;
using LanShareScan.Common;
using Xunit;

namespace LanShareScan.Tests
{
    /// <summary>
    /// Scans loopback only, with Samba serving tests/smb.conf on 127.0.0.1.
    /// </summary>
    public class ScannerTests
    {
        /// <summary>
        /// Starts a scan with the given number of subscribers and gathers a line a raised event:
        /// the address, then the sorted share names.
        /// </summary>
        static ConcurrentQueue<string> Found(Action<Scanner> scan, int subscribers)
        {
            ConcurrentQueue<string> found = new ConcurrentQueue<string>();
            Scanner scanner = new Scanner();
            for (int i = 0; i < subscribers; i++)
                scanner.ShareFoundEvent += (hostName, shares) =>
                    found.Enqueue(hostName + " " + string.Join(" ", shares.OrderBy(s => s)));
            scan(scanner);
            return found;
        }

        [Fact]
        public void ScanOfOneHostRaisesItsSharesToEverySubscriber()
        {
            ConcurrentQueue<string> found = Found(s => s.Scan("127.0.0.1"), 2);
            Assert.True(SpinWait.SpinUntil(() => found.Count == 2, 5000));
            Assert.Equal(new[] { "127.0.0.1 docs music", "127.0.0.1 docs music" }, found);
        }

        [Fact]
        public void ScanOfRangeRaisesOnlyHostsWithShares()
        {
            // .2 and .3 answer ping but offer no SMB; .4 is the exclusive end.
            ConcurrentQueue<string> found = Found(s => s.Scan("127.0.0.1", "127.0.0.4"), 1);
            Thread.Sleep(3000);
            Assert.Equal(new[] { "127.0.0.1 docs music" }, found);
        }

        [Fact]
        public void IPParsesStepsAndCompares()
        {
            IP ip = new IP("127.0.0.255");
            IP before = new IP("127.0.0.255");
            Assert.True(ip.equals(before) && ip <= before && ip >= before);
            Assert.False(ip < before || ip > before);
            ip++;
            Assert.Equal("127.0.1.0", ip.ToString());
            Assert.True(before < ip && ip > before && before <= ip && ip >= before);
            Assert.False(ip.equals(before) || ip < before || before > ip || ip <= before || before >= ip);
            Assert.Equal("0.0.0.0", new IP("localhost").ToString());
        }
    }
}
