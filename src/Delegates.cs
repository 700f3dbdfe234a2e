using LanShareScan.Tcp;

namespace LanShareScan
{
    /// <summary>
    /// Raised for each host that answers the ping, with its address and the shares it offers.
    /// </summary>
    public delegate void ShareFound(string hostName, ShareCollection shares);

    /// <summary>
    /// Scans one host; wraps Scanner.ScanAsync(string) for BeginInvoke.
    /// </summary>
    public delegate void ScanHost(string hostName);

    /// <summary>
    /// Scans a range of hosts; wraps Scanner.ScanAsync(string, string) for BeginInvoke.
    /// </summary>
    public delegate void ScanRange(string ipStart, string ipEnd);
}
