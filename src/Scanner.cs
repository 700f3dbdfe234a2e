using System;
using System.Net.NetworkInformation;
using LanShareScan.Common;
using LanShareScan.Tcp;

namespace LanShareScan
{
    /// <summary>
    /// responsável por todo o trabalho de se encotrar computadores compatíveis com o Lanshare.
    /// </summary>
	public class Scanner
	{
        /// <summary>
        /// tempo limite do ping de cada host.
        /// </summary>
        private int time = 1000;

        public event ShareFound ShareFoundEvent;

        /// <summary>
        /// Ping timeout per host in milliseconds, read as each ping is sent.
        /// </summary>
        public int TimeOut
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// varredura assíncrona, faz a varredura em um host único.
        /// </summary>
        /// <param name="hostName"></param>
        public void Scan(string hostName)
        {
            ScanHost scan = new ScanHost(ScanAsync);
            // Runs ScanAsync on a thread pool thread and returns at once. Results come only
            // through ShareFoundEvent.
            scan.BeginInvoke(hostName, null, null);
        }

        /// <summary>
        /// varredura assíncrona, faz a varredura em um range de host;
        /// </summary>
        public void Scan(string ipStart, string ipEnd)
        {
            ScanRange scan = new ScanRange(ScanAsync);
            scan.BeginInvoke(ipStart, ipEnd, null, null);
        }

        /// <summary>
        /// varredura de apenas um host de forma assíncrona gerando eventos para o host.
        /// </summary>
        public void ScanAsync(string hostName)
        {
            byte[] buffer = new byte[] { 100 };
            Ping ping = new Ping();
            ping.PingCompleted += new PingCompletedEventHandler(ping_PingCompleted);
            // TTL 64, with fragmentation forbidden.
            PingOptions op = new PingOptions(64, true);
            ping.SendAsync(hostName, TimeOut, buffer, op, null);
        }

        /// <summary>
        /// varredura na faixa de ip gerando eventos para cada host.
        /// </summary>
        public void ScanAsync(string ipStart, string ipEnd)
        {
            IP ips = new IP(ipStart);
            IP ipe = new IP(ipEnd);
            byte[] buffer = new byte[] { 100 };
            // The end address is exclusive. An unparseable end counts as 0, so nothing is scanned.
            // ToString is read before ++, which changes ips itself.
            for (; ips < ipe; ips++)
            {
                // A new Ping for each address, since one Ping allows only one pending SendAsync.
                // No send waits for a reply.
                Ping ping = new Ping();
                ping.PingCompleted += new PingCompletedEventHandler(ping_PingCompleted);
                PingOptions op = new PingOptions(64, true);
                ping.SendAsync(ips.ToString(), TimeOut, buffer, op, null);
            }
        }

        /// <summary>
        /// Evento Executado quando ping concluído no hostname
        /// </summary>
        void ping_PingCompleted(object sender, PingCompletedEventArgs e)
        {
            // Each Ping serves a single send, so it is released once its reply is in.
            ((Ping)sender).Dispose();
            // Se a resposta do ping for nula ou sem sucesso, sai;
            // invoca o evento do host caso tenha um signatário, caso contrario pula.
            try
            {
                PingReply reply = e.Reply;
                if (reply == null || reply.Status != IPStatus.Success)
                    return;

                // Shares are collected even with no subscriber. Any failure here is swallowed.
                ShareCollection sc = new ShareCollection(reply.Address.ToString());
                // Subscribers run on a thread pool thread, so Windows Forms handlers must marshal
                // to the UI thread.
                // BeginInvoke takes a single target, so each subscriber is invoked on its own.
                if (ShareFoundEvent != null)
                    foreach (ShareFound handler in ShareFoundEvent.GetInvocationList())
                        handler.BeginInvoke(reply.Address.ToString(), sc, null, null);
            }
            catch (Exception)
            { }
        }
    }
}
