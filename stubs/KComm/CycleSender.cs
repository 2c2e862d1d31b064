// Stand-in for the maker's KComm library (KComm.Connections.CycleSender), written from its
// callers.
using System.Collections.Generic;
using System.Threading;

namespace KComm.Connections
{
    /// <summary>
    /// A queue of commands sent in order, one each interval, while enabled. In single-cycle mode
    /// each command is sent once; otherwise the queue repeats.
    /// </summary>
    public class CycleSender
    {
        private class QueuedCommand
        {
            public string Cmd;
            public string[] Args;
            public bool IsGet;
        }

        private readonly Connection connection;
        private readonly Queue<QueuedCommand> queue = new Queue<QueuedCommand>();
        private volatile bool enabled;
        private volatile bool singleCycle;
        private volatile int interval = 100;
        private volatile bool running;

        internal CycleSender(Connection connection)
        {
            this.connection = connection;
        }

        public void setEnable(bool enable) { enabled = enable; }
        public void setSingleCycle(bool single) { singleCycle = single; }
        public void setSendInterval(int ms) { interval = ms; }

        public void clearSendQueue()
        {
            lock (queue)
                queue.Clear();
        }

        public void addCommandToSendQueue(string cmd, bool isGet)
        {
            addCommandToSendQueue(cmd, new string[0], isGet);
        }

        public void addCommandToSendQueue(string cmd, string[] args, bool isGet)
        {
            QueuedCommand item = new QueuedCommand();
            item.Cmd = cmd;
            // The callers reuse their argument arrays, so the values are copied now.
            item.Args = (string[])args.Clone();
            item.IsGet = isGet;
            lock (queue)
                queue.Enqueue(item);
        }

        internal void Start()
        {
            running = true;
            Thread thread = new Thread(SendLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        internal void Stop()
        {
            running = false;
        }

        private void SendLoop()
        {
            while (running)
            {
                Thread.Sleep(interval);
                QueuedCommand item = null;
                lock (queue)
                {
                    if (enabled && queue.Count > 0)
                    {
                        item = queue.Dequeue();
                        if (!singleCycle)
                            queue.Enqueue(item);
                    }
                }
                if (item != null)
                    connection.SendCommand(item.Cmd, item.Args, item.IsGet);
            }
        }
    }
}
