using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace MSC
{
    public static class Module1
    {
        // settings, read at the start from the program's config (Opzioni shows them)
        public static double temp_staz_cal;
        public static double rh_staz_cal;
        public static double temp_rem_cal;
        public static double rh_rem_cal;
        public static int altitude;
        public static int press_2_write;

        // the data log last received: one record a line, its fields split at ';'
        public static List<string[]> records = new List<string[]>();
        public static int records_received;
        public static int page;
        public static int max_page;

        // the connection opened by Open_connection, used by Log.Get_log_data
        public static TcpClient tcpclnt;

        public static int Open_connection(string ip, string port)
        {
            try
            {
                tcpclnt = new TcpClient();
                tcpclnt.Connect(ip, Convert.ToInt32(port));
                return 1;
            }
            catch (SocketException)
            {
                tcpclnt.Close();
                return 0;
            }
        }

        public static void Sleep(uint ms)
        {
            Thread.Sleep((int)ms);
        }
    }
}
