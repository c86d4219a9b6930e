/*
 * Stand-in for the CentralBEMS collector server. Listens on http://127.0.0.1:<port>/ (default
 * 5080) and accepts every POST whose X-Api-Key header equals the key given (default
 * "central-key"; empty accepts any), keeping each body as a numbered .json file in the folder
 * given (default ./received). Answers 401 for a wrong key, 200 otherwise; GET answers with the
 * number of batches kept.
 *   mono CentralBems.exe [port] [apiKey] [folder]
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace CentralBems
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            string apiKey = args.Length > 1 ? args[1] : "central-key";
            string folder = Path.GetFullPath(args.Length > 2 ? args[2] : "received");
            Directory.CreateDirectory(folder);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("CentralBEMS stand-in on http://127.0.0.1:{0}/, keeping batches in {1}", port, folder);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context, apiKey, folder);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static void Handle(HttpListenerContext context, string apiKey, string folder)
        {
            HttpListenerRequest request = context.Request;
            if (request.HttpMethod == "GET")
            {
                Reply(context, 200, "{\"batches\":" + Directory.GetFiles(folder, "*.json").Length + "}");
                return;
            }

            if (request.HttpMethod != "POST")
            {
                Reply(context, 405, "{\"error\":\"method\"}");
                return;
            }

            if (!string.IsNullOrEmpty(apiKey) && request.Headers["X-Api-Key"] != apiKey)
            {
                Reply(context, 401, "{\"error\":\"api key\"}");
                return;
            }

            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            int number = Directory.GetFiles(folder, "*.json").Select(f => int.TryParse(Path.GetFileNameWithoutExtension(f), out int n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
            File.WriteAllText(Path.Combine(folder, number.ToString("D6") + ".json"), body, new UTF8Encoding(false));
            Console.WriteLine("{0:u} batch {1} from {2}, {3} bytes", DateTime.Now, number, request.RemoteEndPoint, body.Length);
            Reply(context, 200, "{\"received\":" + number + "}");
        }

        private static void Reply(HttpListenerContext context, int status, string json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
