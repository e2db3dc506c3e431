// Stand-in for PridaTec's update server, which is not ours and can't be reached here. It answers
// every request on 127.0.0.1 with {"version": "<the version given on its command line>"} and, when it
// starts, points PridaTec's updatesUrl setting at itself.
// Usage: mono UpdateServer.exe <version> [port, 8097 by default]
using System;
using System.Net;
using System.Text;
using Microsoft.Win32;

namespace UpdateServer {
    internal static class Program {
        private static void Main(string[] args) {
            string url = "http://127.0.0.1:" + (args.Length > 1 ? args[1] : "8097") + "/";
            RegistryKey config = Registry.CurrentUser.CreateSubKey("Software\\alnovia\\PridaTec\\config");
            config.SetValue("updatesUrl", url);
            // Closing writes the value to disk before the port opens, so that PridaTec, started once
            // the port answers, reads it.
            config.Close();

            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Console.WriteLine("Update server stand-in answers version " + args[0] + " on " + url);

            byte[] body = Encoding.UTF8.GetBytes("{\"version\": \"" + args[0] + "\"}");
            while (true) {
                HttpListenerContext context = listener.GetContext();
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
