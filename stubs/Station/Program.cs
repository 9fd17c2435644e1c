// Stand-in for the weather station, a device: a console program that speaks the station's TCP
// protocol on 127.0.0.1. Started with a folder that holds station.csv and remote.csv, it serves
// those files' lines as the two data logs and keeps its Log.txt there.
// Usage: Station.exe FOLDER [PORT]   (PORT 2055 by default)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Station
{
    static class Program
    {
        static void Main(string[] args)
        {
            string folder = args[0];
            int port = args.Length > 1 ? int.Parse(args[1]) : 2055;
            string log = Path.Combine(folder, "Log.txt");
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("station listening on 127.0.0.1:" + port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client.GetStream(), folder, log);
                    }
                    catch (IOException e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
            }
        }

        // one command a connection: the byte 0x0f, or an 8-byte command ending in a space
        static void Serve(NetworkStream stream, string folder, string log)
        {
            StringBuilder command = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == 0x0f && command.Length == 0)
                {
                    File.WriteAllText(log, "");
                    Console.WriteLine("Log.txt cleared");
                    return;
                }
                if (b == ' ')
                {
                    break;
                }
                command.Append((char)b);
            }
            string answer;
            switch (command.ToString())
            {
                case "get_sta":
                    answer = Lines(Path.Combine(folder, "station.csv"));
                    break;
                case "get_rem":
                    answer = Lines(Path.Combine(folder, "remote.csv"));
                    break;
                case "get_log":
                    answer = null;
                    break;
                default:
                    Console.WriteLine("unknown command " + command);
                    return;
            }
            File.AppendAllText(log, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + command + "\r\n");
            Console.WriteLine("served " + command);
            if (answer == null)
            {
                answer = string.Join(" ", File.ReadAllLines(log)) + "\r\n";
            }
            byte[] bytes = Encoding.ASCII.GetBytes(answer);
            stream.Write(bytes, 0, bytes.Length);
        }

        // a data log: the file's lines as they are, each ended by CR LF
        static string Lines(string file)
        {
            StringBuilder records = new StringBuilder();
            foreach (string line in File.ReadAllLines(file))
            {
                records.Append(line).Append("\r\n");
            }
            return records.ToString();
        }
    }
}
