using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using MIVIREL;

namespace PDADemo
{
    /// <summary>
    /// The store's POS server, at MSPRO.INI [SYSTEMINFO] INFO1 (host) and INFO7 (port), and the
    /// warning sounds. The SQL is POSTed to http://INFO1:INFO7/ followed by the command.
    /// </summary>
    public class AppConfig
    {
        /// <summary>Runs a query; the reply is every field of every row joined by '|', or "NULL" when there is no row.</summary>
        public const string SYSCOMMAND2 = "SYSCOMMAND2";
        /// <summary>Runs a statement that returns no rows.</summary>
        public const string SYSCOMMAND3 = "SYSCOMMAND3";

        private static string inifilename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\MSPRO.INI";

        public static string ServerInfo1 = INI.GetINI("SYSTEMINFO", "INFO1", "", inifilename);
        public static string ServerInfo7 = INI.GetINI("SYSTEMINFO", "INFO7", "", inifilename);

        public static string ServerUrl(string path)
        {
            return "http://" + ServerInfo1 + ":" + ServerInfo7 + "/" + path;
        }

        /// <summary>
        /// Any failure, the network's included, returns "ERROR".
        /// </summary>
        public static string PublicGetStrBySQL(string sql, string command)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    return client.UploadString(ServerUrl(command), sql);
                }
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

        public static void PlayWarning2()
        {
            Win32.sndPlaySound(MIVIREL.Properties.Resources._2, Win32.SND_ASYNC | Win32.SND_MEMORY);
        }

        public static void PlayWarning3()
        {
            Win32.sndPlaySound(MIVIREL.Properties.Resources.ERROR, Win32.SND_ASYNC | Win32.SND_MEMORY);
        }

        public static void PlayWarning4()
        {
            Win32.sndPlaySound(MIVIREL.Properties.Resources.OK, Win32.SND_ASYNC | Win32.SND_MEMORY);
        }
    }
}
