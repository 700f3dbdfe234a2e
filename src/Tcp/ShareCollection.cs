using System.Collections.Generic;
using System.IO;
using SMBLibrary;
using SMBLibrary.Client;

namespace LanShareScan.Tcp
{
    /// <summary>
    /// The names of the shares a host offers, read over SMB (direct TCP, port 445) with an anonymous login.
    /// </summary>
    public class ShareCollection : List<string>
    {
        /// <summary>
        /// Reads the shares of the host; throws when the connection, the login or the listing fails.
        /// </summary>
        public ShareCollection(string hostName)
        {
            SMB2Client client = new SMB2Client();
            try
            {
                if (!client.Connect(hostName, SMBTransportType.DirectTCPTransport))
                    throw new IOException("No SMB connection to " + hostName);
                NTStatus status = client.Login(string.Empty, string.Empty, string.Empty);
                if (status == NTStatus.STATUS_SUCCESS)
                {
                    List<string> shares = client.ListShares(out status);
                    client.Logoff();
                    if (status == NTStatus.STATUS_SUCCESS)
                        AddRange(shares);
                }
                if (status != NTStatus.STATUS_SUCCESS)
                    throw new IOException("SMB on " + hostName + ": " + status);
            }
            finally
            {
                client.Disconnect();
            }
        }
    }
}
