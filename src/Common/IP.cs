using System;

namespace LanShareScan.Common
{
    /// <summary>
    /// Representa um ip.
    /// </summary>
	public class IP
	{
        /// <summary>
        /// Ip em forma numérica
        /// </summary>
        private long ip;
		#region constructors
        /// <summary>
        /// instanciar
        /// </summary>
		public IP()
		{}
        /// <summary>
        /// instanciar
        /// </summary>
        public IP(string ipaddress)
        {
            // Any failure, such as null input, fewer than four parts or a non-numeric part, leaves
            // the value 0. Parts above 255 are not rejected.
            try
            {
                string[] ipn = ipaddress.Split(new char[] { '.' }, 4);
                ip = 0;
                for (int i = 0; i < 4; i++)
                    ip = ip * 256 + long.Parse(ipn[i]);

            }
            catch
            {
                ip = 0;
            }
        }
		#endregion
        #region operators
        /// <summary>
        /// sobrescrita para operator ++
        /// </summary>
        public static IP operator ++(IP ip)
        {
            // Changes this instance in place and returns it, so every reference to it sees the new
            // address.
            ip.ip ++;
            return ip;
        }
        /// <summary>
        /// sobrescrita para operator >=
        /// </summary>
        public static bool operator >=(IP ip1, IP ip2)
        {
            return ip1.ip >= ip2.ip;
        }
        /// <summary>
        /// sobrescrita para operator <=
        /// </summary>
        public static bool operator <=(IP ip1, IP ip2)
        {
            return ip1.ip <= ip2.ip;
        }
        /// <summary>
        /// sobrescrita para operator <
        /// </summary>
        public static bool operator <(IP ip1, IP ip2)
        {
            return ip1.ip < ip2.ip;
        }
        /// <summary>
        /// sobrescrita para operator >
        /// </summary>
        public static bool operator >(IP ip1, IP ip2)
        {
            return ip1.ip > ip2.ip;
        }
        #endregion
        #region Methods
        /// <summary>
        /// caso necessário compara 2 ip;
        /// </summary>
        public bool equals(IP ip)
        {
            // Compares the numeric values. == is not overloaded and still compares references.
            return this.ip == ip.ip;
        }
        #endregion
        #region Overrides
        /// <summary>
        /// sobrescrita para mostrar corretamente o ip em forma de string
        /// </summary>
        public override string ToString()
        {
            long ii = ip;
            string ipn = "";
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                    ipn = "." + ipn;
                ipn = (ii % 256).ToString() + ipn;
                ii = ii / 256;
            }
            return ipn;
        }
        #endregion
    }
}
