// Stand-in for the maker's KComm library (KComm.Connections.Connection), written from its
// callers. It speaks the project's text protocol over TCP:
//   host to device: "#CMD? a0,a1\r" for a get, "#CMD a0,a1\r" for a set, chains joined by '|';
//   device to host: "~NN@CMD p0,p1,...\r\n", or "~NN@CMD ERR NNN".
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace KComm.Connections
{
    public class Connection
    {
        /// <summary>
        /// One reply line: coord is the parameter text split on ',', type the command, kid the
        /// machine number.
        /// </summary>
        public delegate void DataReceivedHandler(string[] coord, string type, int kid);

        /// <summary>
        /// Raised on the reading thread for every reply line.
        /// </summary>
        public event DataReceivedHandler DataReceived;

        private readonly string host;
        private readonly int port;
        private TcpClient client;
        private Stream stream;
        private volatile bool connected;
        private readonly object writeLock = new object();
        private readonly object waitLock = new object();
        private string waitedType;
        private string waitedReply;
        private readonly ManualResetEvent replyEvent = new ManualResetEvent(false);

        /// <summary>
        /// How long SendCommandWaitResponse waits for its reply.
        /// </summary>
        private const int responseTimeoutMS = 1000;

        public CycleSender CycleSender { get; private set; }

        public Connection(string host, int port)
        {
            this.host = host;
            this.port = port;
            this.CycleSender = new CycleSender(this);
        }

        /// <summary>
        /// Opens the connection and starts reading. Returns the error text, or null on success.
        /// </summary>
        public string Open()
        {
            try
            {
                client = new TcpClient();
                client.Connect(host, port);
                stream = client.GetStream();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            connected = true;
            Thread reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Start();
            CycleSender.Start();
            return null;
        }

        public void Close()
        {
            connected = false;
            CycleSender.Stop();
            if (client != null)
                client.Close();
        }

        public bool isConnected()
        {
            return connected;
        }

        public void SendCommand(string cmd, bool isGet)
        {
            SendCommand(cmd, new string[0], isGet);
        }

        public void SendCommand(string cmd, string[] args, bool isGet)
        {
            Write("#" + Format(cmd, args, isGet));
        }

        public void SendChainCommand(string[] cmds, string[][] args, bool isGet)
        {
            string[] parts = new string[cmds.Length];
            for (int i = 0; i < cmds.Length; i++)
                parts[i] = Format(cmds[i], args[i], isGet);
            Write("#" + string.Join("|", parts));
        }

        /// <summary>
        /// Sends the command and waits for its reply. Returns the reply's parameter text, or ""
        /// when none came in time.
        /// </summary>
        public string SendCommandWaitResponse(string cmd, string[] args, bool isGet)
        {
            lock (waitLock)
            {
                waitedReply = "";
                waitedType = cmd;
                replyEvent.Reset();
                SendCommand(cmd, args, isGet);
                replyEvent.WaitOne(responseTimeoutMS);
                waitedType = null;
                return waitedReply;
            }
        }

        internal static string Format(string cmd, string[] args, bool isGet)
        {
            string text = cmd + (isGet ? "?" : "");
            if (args != null && args.Length > 0)
                text += " " + string.Join(",", args);
            return text;
        }

        private void Write(string line)
        {
            if (!connected)
                return;
            byte[] data = Encoding.ASCII.GetBytes(line + "\r");
            try
            {
                lock (writeLock)
                    stream.Write(data, 0, data.Length);
            }
            catch (Exception)
            {
                connected = false;
            }
        }

        private void ReadLoop()
        {
            StringBuilder line = new StringBuilder();
            byte[] buffer = new byte[4096];
            try
            {
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        char c = (char)buffer[i];
                        if (c == '\n' || c == '\r')
                        {
                            if (line.Length > 0)
                                HandleLine(line.ToString());
                            line.Clear();
                        }
                        else
                            line.Append(c);
                    }
                }
            }
            catch (Exception)
            {
            }
            connected = false;
        }

        /// <summary>
        /// Splits "~NN@CMD params" into the handler's arguments; other lines are dropped.
        /// </summary>
        private void HandleLine(string text)
        {
            int at = text.IndexOf('@');
            int kid;
            if (!text.StartsWith("~") || at < 0 || !int.TryParse(text.Substring(1, at - 1), out kid))
                return;
            string rest = text.Substring(at + 1);
            int space = rest.IndexOf(' ');
            string type = space < 0 ? rest : rest.Substring(0, space);
            string param = space < 0 ? "" : rest.Substring(space + 1);
            if (type == waitedType)
            {
                waitedReply = param;
                replyEvent.Set();
            }
            DataReceivedHandler handler = DataReceived;
            if (handler != null)
                handler(param.Split(','), type, kid);
        }
    }
}
