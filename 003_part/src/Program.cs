/*
 * Runs the application with the QR lock form. After that form closes, it writes every address of
 * the local host, IPv4 and IPv6, to the console as one comma-separated line.
 */
using PMSAPI.Print;
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace TrafficConsole
{
    public class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Application.Run blocks until the form closes, so the address listing below runs only
            // afterwards.
            Application.Run(new FrmQrCodeLock());

            //获取本机IP
            string localIPs = String.Empty;
            IPAddress[] addressList = Dns.GetHostAddresses(Dns.GetHostName()); //会返回所有地址，包括IPv4和IPv6
            foreach (IPAddress ip in addressList)
            {
                // Each address is followed by a comma, so the line ends with a trailing comma, as
                // in a,b,.
                localIPs += ip.ToString() + ",";
            }
            Console.WriteLine(localIPs);
        }

        private static void card_OnScanningIDCard(object sender, string json, object info)
        {
            Console.WriteLine(json);
        }
    }
}
