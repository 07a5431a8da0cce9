// Stand-in for the deal site's web server (http://www.woot.com), which can't be reached here.
// Usage: mono WootServer.exe PORT PAGE
// It listens on 127.0.0.1:PORT and answers every GET with the file PAGE, read anew on each
// request. Wootificator reaches it through http_proxy=http://127.0.0.1:PORT.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace WootServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Serving " + args[1] + " at 127.0.0.1:" + args[0]);
            Serve(listener, args[1]);
        }

        public static void Serve(TcpListener listener, string page)
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);

                    // The request line and its headers end at the first empty line.
                    string line;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine())) { }

                    byte[] body = File.ReadAllBytes(page);
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: "
                        + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }
    }
}
