// Stand-in for the command-line mailer that Configure.NotifyEmail starts as blat.dll beside the exe.
// Usage: blat.dll MSGFILE -to ADDR -f ADDR -server HOST -port N -subject TEXT [-u USER -pw PASS]
// It reads the body from MSGFILE, taken from the current folder, and sends it by SMTP; on failure it
// prints why and exits with 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;

namespace Mailer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Dictionary<string, string> options = new Dictionary<string, string>();
            for (int i = 1; i + 1 < args.Length; i += 2)
                options[args[i]] = args[i + 1];

            try
            {
                string body = File.ReadAllText(args[0]);
                SmtpClient client = new SmtpClient(options["-server"], int.Parse(options["-port"]));
                if (options.ContainsKey("-u"))
                    client.Credentials = new NetworkCredential(options["-u"], options["-pw"]);

                client.Send(new MailMessage(options["-f"], options["-to"], options["-subject"], body));
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("blat: " + ex.Message);
                return 1;
            }
        }
    }
}
