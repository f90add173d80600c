// Stand-in trading server for Selvaria: its small web server (port 5080). It answers the
// server-list web service (SOAP ws_getIp) on any path; other files add pages as Page<Name>
// methods for the path "/<name>" (a '-' in the path is a '_' in the method name).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

namespace TradeServer
{
    public partial class Http
    {
        private readonly Server server;
        private readonly TcpClient client;

        public Http(Server server, TcpClient client)
        {
            this.server = server;
            this.client = client;
        }

        public void Start()
        {
            Thread t = new Thread(Run);
            t.IsBackground = true;
            t.Start();
        }

        private void Run()
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    string head = ReadHead(stream);
                    string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string[] request = lines[0].Split(' ');
                    // Only a Content-Length header sets the body's length, so this stub does not
                    // read a body sent with chunked transfer encoding, which a full HTTP/1.1
                    // server has to accept.
                    int length = lines.Where(l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        .Select(l => int.Parse(l.Substring(15).Trim())).FirstOrDefault();
                    byte[] body = new byte[length];
                    for (int read = 0; read < length; )
                    {
                        read += stream.Read(body, read, length - read);
                    }
                    server.Log("<- HTTP " + lines[0]);
                    string contentType = "text/html";
                    byte[] reply;
                    int status = 200;
                    lock (server.Sync)
                    {
                        reply = Answer(request[0], request[1], Encoding.UTF8.GetString(body), ref contentType, ref status);
                    }
                    string header = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
                        status, status == 200 ? "OK" : "Not Found", contentType, reply.Length);
                    byte[] h = Encoding.ASCII.GetBytes(header);
                    stream.Write(h, 0, h.Length);
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception ex)
            {
                server.Log("http: " + ex.Message);
            }
        }

        private static string ReadHead(NetworkStream stream)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != -1)
            {
                sb.Append((char)b);
                if (sb.Length >= 4 && sb.ToString(sb.Length - 4, 4) == "\r\n\r\n")
                {
                    break;
                }
            }
            return sb.ToString();
        }

        private byte[] Answer(string method, string url, string body, ref string contentType, ref int status)
        {
            string path = url.Split('?')[0];
            if (method == "POST" && body.Contains("ws_getIp"))
            {
                contentType = "text/xml; charset=utf-8";
                return Encoding.UTF8.GetBytes(GetIp(body));
            }
            string name = "Page" + path.Trim('/').Split('/')[0].Replace('-', '_');
            MethodInfo page = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            if (page == null)
            {
                status = 404;
                return Encoding.UTF8.GetBytes("Not found");
            }
            object[] args = { url, contentType };
            byte[] reply = (byte[])page.Invoke(this, args);
            contentType = (string)args[1];
            return reply;
        }

        /// <summary>
        /// ws_getIp(serverShortName, method): the addresses of [SERVERS] shortname|address|address...
        /// joined with '|', or an empty string for a name it does not know.
        /// </summary>
        private string GetIp(string body)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(body);
            XmlNode call = doc.GetElementsByTagName("*").Cast<XmlNode>().First(n => n.LocalName == "ws_getIp");
            string shortName = call.ChildNodes.Cast<XmlNode>().First(n => n.LocalName == "serverShortName").InnerText;
            string[] row = server.Data["SERVERS"].FirstOrDefault(r => r[0].ToLower() == shortName.ToLower());
            string ips = row == null ? "" : string.Join("|", row.Skip(1));
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\""
                + " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\">"
                + "<soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><tns:ws_getIpResponse xmlns:tns=\"urn:selvaria\">"
                + "<return xsi:type=\"xsd:string\">" + ips + "</return></tns:ws_getIpResponse></soap:Body></soap:Envelope>";
        }
    }
}
