// Stand-in trading server for Selvaria: one TCP connection speaking the terminal's framing.
using System;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

namespace TradeServer
{
    /// <summary>
    /// Reads '$'-terminated ASCII frames and hands each to the method "On" + its tag, e.g.
    /// "~HEARTBEAT|$" to OnHEARTBEAT(fields) and "~ONLINELIST$" to OnONLINELIST(fields), where
    /// fields is the frame split on '|'. Subclasses add their tags as methods.
    /// </summary>
    public abstract class Connection
    {
        public readonly Server Server;
        protected readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly object writeLock = new object();
        public bool Closed { get; private set; }
        public DateTime LastSeen = DateTime.Now;

        protected Connection(Server server, TcpClient client)
        {
            Server = server;
            this.client = client;
            stream = client.GetStream();
        }

        public void Start()
        {
            Thread t = new Thread(Run);
            t.IsBackground = true;
            t.Start();
        }

        private void Run()
        {
            byte[] buffer = new byte[8192];
            string pending = "";
            try
            {
                int n;
                while (!Closed && (n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending += Encoding.ASCII.GetString(buffer, 0, n);
                    int end;
                    while ((end = pending.IndexOf('$')) >= 0)
                    {
                        string frame = pending.Substring(0, end);
                        pending = pending.Substring(end + 1);
                        Dispatch(frame);
                    }
                }
            }
            catch (Exception ex)
            {
                if (!Closed) Server.Log("connection: " + ex.Message);
            }
            Close();
        }

        private void Dispatch(string frame)
        {
            string[] fields = frame.Split('|');
            string tag = fields[0].TrimStart('~');
            Server.Log("<- " + (frame.Length > 200 ? frame.Substring(0, 200) + "..." : frame));
            MethodInfo m = GetType().GetMethod("On" + tag, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new[] { typeof(string[]) }, null);
            lock (Server.Sync)
            {
                Server.Received.Add(frame);
                LastSeen = DateTime.Now;
                if (m == null)
                {
                    Server.Log("unknown message " + tag);
                    return;
                }
                try
                {
                    m.Invoke(this, new object[] { fields });
                }
                catch (TargetInvocationException ex)
                {
                    Server.Log(tag + ": " + ex.InnerException);
                }
            }
        }

        /// <summary>Writes one frame; the '$' terminator is added here.</summary>
        public void Send(string frame)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(frame + "$");
            lock (writeLock)
            {
                try
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception)
                {
                    Close();
                }
            }
        }

        public virtual void Close()
        {
            if (Closed) return;
            Closed = true;
            try { client.Close(); } catch { }
        }
    }
}
