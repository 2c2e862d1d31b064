using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MV5.Tests
{
    /// <summary>
    /// The device stand-in, run as its own process on a free loopback port; Received holds the
    /// lines it printed.
    /// </summary>
    public sealed class DeviceProcess : IDisposable
    {
        private readonly Process process;
        private readonly List<string> received = new List<string>();
        public readonly int Port;

        public DeviceProcess()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + Port);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (received) received.Add(e.Data); };
            process.BeginOutputReadLine();
            Ui.Until(() => Received.Any(l => l.StartsWith("Device stand-in listening")), 10000);
        }

        public string Address { get { return "127.0.0.1:" + Port; } }

        public List<string> Received
        {
            get { lock (received) return new List<string>(received); }
        }

        /// <summary>Pumps the UI until the device has received a line starting with text.</summary>
        public bool Got(string text, int timeoutMs = 10000)
        {
            return Ui.Until(() => Received.Any(l => l.StartsWith(text)), timeoutMs);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
        }
    }

    public static class Ui
    {
        /// <summary>Pumps the UI thread until the condition holds or the time runs out.</summary>
        public static bool Until(Func<bool> condition, int timeoutMs)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int ms)
        {
            Until(() => false, ms);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Calls a protected or private method, as the control's own input would.</summary>
        public static object Call(object owner, Type type, string name, params object[] args)
        {
            return type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(owner, args);
        }

        public static ToolStripMenuItem Item(MV6Main main, params string[] path)
        {
            ToolStripItemCollection items = main.menu.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
                items = item.DropDownItems;
            }
            return item;
        }

        /// <summary>Opens the main window and connects it to the device, then waits until the
        /// device's layout has been read.</summary>
        public static MV6Main Connected(DeviceProcess device)
        {
            MV6Main main = new MV6Main();
            main.Show();
            Assert.Null(main.Connect(device.Address));
            Assert.True(Until(() => main.controller.GetSetup().ActiveWindow == 0 && device.Got("#WINDOW_LAYER? 3", 0), 20000));
            Pump(300);
            return main;
        }
    }
}
