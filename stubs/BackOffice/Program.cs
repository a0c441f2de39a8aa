// Stand-in for the SelleNo back office's OutlookWcfService, which can't be had here: serves
// POST /UI_NET/OutlookWcfService.svc on 127.0.0.1 in what the add-in's WCF binding sends (SOAP 1.1 in
// MTOM, the message file as a binary part) and answers the four operations of IOutlookWcfService from
// a plain data file of users and bookings (stubs/backoffice.txt). Filed messages are stored unzipped
// under STORE/<booking>/, each listed with its status and subject in STORE/<booking>/index.txt.
// Usage: BackOffice.exe PORT DATAFILE STORE
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace BackOffice
{
    public class BackOfficeService
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFile;
        private readonly string store;

        public BackOfficeService(int port, string dataFile, string store)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.dataFile = dataFile;
            this.store = store;
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    Serve(context);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            if (request.HttpMethod != "POST" || !request.Url.AbsolutePath.Equals("/UI_NET/OutlookWcfService.svc", StringComparison.OrdinalIgnoreCase))
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
            }
            string action = (request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            string reply;
            try
            {
                var body = new MemoryStream();
                request.InputStream.CopyTo(body);
                Dictionary<string, byte[]> parts = ReadParts(body.ToArray(), request.ContentType);
                reply = Answer(action.Substring(action.LastIndexOf('/') + 1), XDocument.Parse(Encoding.UTF8.GetString(parts[string.Empty])), parts);
            }
            catch (Exception exc)
            {
                context.Response.StatusCode = 500;
                reply = "<s:Fault><faultcode>s:Client</faultcode><faultstring xml:lang=\"en-US\">" + System.Security.SecurityElement.Escape(exc.Message) + "</faultstring></s:Fault>";
            }
            string boundary = "uuid:" + Guid.NewGuid();
            context.Response.ContentType = "multipart/related; type=\"application/xop+xml\"; boundary=\"" + boundary
                + "\"; start=\"<root>\"; start-info=\"text/xml\"";
            byte[] bytes = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-ID: <root>\r\nContent-Transfer-Encoding: 8bit\r\n"
                + "Content-Type: application/xop+xml;charset=utf-8;type=\"text/xml\"\r\n\r\n"
                + "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + reply + "</s:Body></s:Envelope>\r\n--" + boundary + "--\r\n");
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Answer(string operation, XDocument envelope, Dictionary<string, byte[]> parts)
        {
            string username = Value(envelope, "Username");
            string[] data = File.ReadAllLines(dataFile);
            bool verified = data.Contains("user " + username + " " + Value(envelope, "Password"));
            string booking = Value(envelope, "PaxfileNumber");
            bool exists = data.Contains("booking " + booking);
            switch (operation)
            {
                case "VerifySettings":
                    return Result(operation, verified);
                case "IsPaxFileExists":
                    return Result(operation, verified && exists);
            }
            if (!verified)
                throw new InvalidOperationException("Unknown user or wrong password");
            if (!exists)
                throw new InvalidOperationException("Booking " + booking + " does not exist");
            if (operation == "GetPFilePageUrlParams")
            {
                byte[] token = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(username));
                return Result(operation, "pfid=" + booking + "&token=" + BitConverter.ToString(token, 0, 8).Replace("-", string.Empty));
            }
            if (operation != "AddMessageFileToPaxfile")
                throw new InvalidOperationException("Unknown operation " + operation);

            string href = (string)envelope.Descendants().Single(e => e.Name.LocalName == "Include").Attribute("href");
            byte[] message = parts[Uri.UnescapeDataString(href.Substring("cid:".Length))];
            string folder = Directory.CreateDirectory(Path.Combine(store, booking)).FullName;
            string fileName = (Directory.GetFiles(folder, "*.msg").Length + 1) + ".msg";
            using (var unzip = new GZipStream(new MemoryStream(message), CompressionMode.Decompress))
            using (FileStream file = File.Create(Path.Combine(folder, fileName)))
            {
                unzip.CopyTo(file);
            }
            File.AppendAllText(Path.Combine(folder, "index.txt"), fileName + "\t" + Value(envelope, "Status") + "\t" + Value(envelope, "EmailSubject") + "\n");
            return string.Empty;
        }

        private static string Value(XDocument envelope, string name)
        {
            return envelope.Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault();
        }

        private static string Result(string operation, object result)
        {
            return "<" + operation + "Response xmlns=\"http://tempuri.org/\"><" + operation + "Result>"
                + System.Security.SecurityElement.Escape(result is bool ? result.ToString().ToLowerInvariant() : (string)result)
                + "</" + operation + "Result></" + operation + "Response>";
        }

        /// <summary>
        /// The MIME parts of a multipart/related request by Content-ID, the root part under "". Where the
        /// HTTP Content-Type has no boundary, the MIME header stands at the start of the body.
        /// </summary>
        private static Dictionary<string, byte[]> ReadParts(byte[] body, string contentType)
        {
            int start = 0;
            if (!contentType.Contains("boundary="))
            {
                start = IndexOf(body, "\r\n\r\n", 0) + 4;
                contentType = Encoding.ASCII.GetString(body, 0, start);
            }
            string delimiter = "--" + Regex.Match(contentType, "boundary=\"?([^\";\r\n]+)").Groups[1].Value;
            var parts = new Dictionary<string, byte[]>();
            int part = IndexOf(body, delimiter, start);
            while (part >= 0 && IndexOf(body, "--", part + delimiter.Length) != part + delimiter.Length)
            {
                int headersEnd = IndexOf(body, "\r\n\r\n", part);
                int end = IndexOf(body, "\r\n" + delimiter, headersEnd);
                string headers = Encoding.ASCII.GetString(body, part, headersEnd - part);
                string id = Regex.Match(headers, "Content-ID: *<([^>]*)>", RegexOptions.IgnoreCase).Groups[1].Value;
                parts[parts.Count == 0 ? string.Empty : id] = body.Skip(headersEnd + 4).Take(end - headersEnd - 4).ToArray();
                part = end + 2;
            }
            return parts;
        }

        private static int IndexOf(byte[] bytes, string text, int from)
        {
            byte[] pattern = Encoding.ASCII.GetBytes(text);
            for (int i = from; i <= bytes.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && bytes[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            new BackOfficeService(int.Parse(args[0]), args[1], args[2]).Start();
            Console.WriteLine("Listening on http://127.0.0.1:{0}/UI_NET/OutlookWcfService.svc", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
