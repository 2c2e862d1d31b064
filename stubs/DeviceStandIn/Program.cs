// Stand-in for the four-window multiviewer device, which is absent. It listens on the loopback
// interface, keeps the device state as a value per command and index, answers every get with
// the stored value and every set by storing and echoing it, and prints each line it receives.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            Device device = new Device();
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Device stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => Serve(client, device));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private static void Serve(TcpClient client, Device device)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                StringBuilder line = new StringBuilder();
                byte[] buffer = new byte[4096];
                int count;
                try
                {
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            char c = (char)buffer[i];
                            if (c != '\r' && c != '\n')
                            {
                                line.Append(c);
                                continue;
                            }
                            if (line.Length == 0)
                                continue;
                            Console.WriteLine(line.ToString());
                            StringBuilder replies = new StringBuilder();
                            foreach (string reply in device.Handle(line.ToString()))
                                replies.Append(reply + "\r\n");
                            byte[] data = Encoding.ASCII.GetBytes(replies.ToString());
                            stream.Write(data, 0, data.Length);
                            line.Clear();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// The device state and the protocol: "#CMD? a0,a1" gets, "#CMD a0,a1" sets, parts of a
    /// chain joined by '|'. Each part is answered "~01@CMD params" or "~01@CMD ERR NNN".
    /// </summary>
    public class Device
    {
        private const string machine = "01";
        private const int windows = 4;

        /// <summary>
        /// Each command's index count: 0 for none, 4 per window, 16 per input, 4 per analog
        /// group, and -1 for the '*' of BLANK.
        /// </summary>
        private static readonly Dictionary<string, int> indexCount = new Dictionary<string, int>();
        private static readonly HashSet<string> textCommands = new HashSet<string> { "WINDOW_LABEL", "INPUT_LABEL", "MODEL_NAME", "ACTIVE_WINDOW" };

        private Dictionary<string, string> state = new Dictionary<string, string>();
        private readonly Dictionary<int, Dictionary<string, string>> slots = new Dictionary<int, Dictionary<string, string>>();

        static Device()
        {
            foreach (string cmd in new[] { "VIDEORESOLUTION", "BACKGROUND_FREEZE", "BACKGROUND_DVI", "BACKGROUND_COLOR_RED",
                "BACKGROUND_COLOR_GREEN", "BACKGROUND_COLOR_BLUE", "CROP_PREVIEW", "LCD_BRIGHTNESS", "SLEEP_LCD_BRIGHTNESS",
                "NO_INPUT_MODE", "OUTPUT_STANDARD_MODE", "ANALOG_HD_OUTPUT", "ANALOG_SD_OUTPUT", "MODEL_NAME", "ACTIVE_WINDOW" })
                indexCount[cmd] = 0;
            foreach (string cmd in new[] { "WIN_POS_X", "WIN_POS_Y", "WIN_SIZE_W", "WIN_SIZE_H", "ASPECT_ENABLE", "ASPECT_RATIO",
                "FREEZE_WINDOW", "WINDOW_LABEL", "WINDOW_SOURCE", "INPUT_RESOLUTION", "WINDOW_LAYER", "BRIGHTNESS", "CONTRAST",
                "COLOR", "BORDER_COLOR_BLUE", "BORDER_COLOR_GREEN", "BORDER_COLOR_RED", "TRANSPARENCY", "SHARPNESS",
                "BORDER_THICKNESS", "LABEL_MODE", "LABEL_POSITION", "KEYER_ENABLE", "KEYER_Y_MIN", "KEYER_U_MIN", "KEYER_V_MIN",
                "KEYER_Y_MAX", "KEYER_U_MAX", "KEYER_V_MAX" })
                indexCount[cmd] = windows;
            foreach (string cmd in new[] { "ANALOG_HD_TYPE", "H_START_PIXEL", "V_START_LINE", "PHASE_LATCH", "ANALOG_SD_TYPE" })
                indexCount[cmd] = 4;
            indexCount["INPUT_LABEL"] = 16;
            indexCount["BLANK"] = -1;
        }

        public Device()
        {
            Set("VIDEORESOLUTION", 15); Set("BACKGROUND_FREEZE", 0); Set("BACKGROUND_DVI", 0);
            Set("BACKGROUND_COLOR_RED", 0); Set("BACKGROUND_COLOR_GREEN", 0); Set("BACKGROUND_COLOR_BLUE", 64);
            Set("CROP_PREVIEW", 0); Set("LCD_BRIGHTNESS", -20); Set("SLEEP_LCD_BRIGHTNESS", -80);
            Set("NO_INPUT_MODE", 1); Set("OUTPUT_STANDARD_MODE", 0); Set("ANALOG_HD_OUTPUT", 0); Set("ANALOG_SD_OUTPUT", 0);
            state["MODEL_NAME"] = "Multiviewer stand-in";
            state["ACTIVE_WINDOW"] = "1";
            state["BLANK *"] = "1";
            for (int w = 0; w < windows; w++)
            {
                SetLayout(state, w, (w % 2) * 500, (w / 2) * 500, -50, -50, w + 1);
                Set("WINDOW_SOURCE", w, w); Set("INPUT_RESOLUTION", w, 15);
                Set("ASPECT_ENABLE", w, 0); Set("ASPECT_RATIO", w, 0); Set("FREEZE_WINDOW", w, 0);
                state["WINDOW_LABEL " + w] = "Window " + (char)('A' + w);
                Set("BRIGHTNESS", w, 0); Set("CONTRAST", w, 0); Set("COLOR", w, 0); Set("SHARPNESS", w, 5);
                Set("TRANSPARENCY", w, 0); Set("BORDER_THICKNESS", w, 2); Set("LABEL_MODE", w, 1); Set("LABEL_POSITION", w, 5);
                Set("BORDER_COLOR_RED", w, 255); Set("BORDER_COLOR_GREEN", w, 255); Set("BORDER_COLOR_BLUE", w, 255);
                Set("KEYER_ENABLE", w, 0); Set("KEYER_Y_MIN", w, 16); Set("KEYER_U_MIN", w, 16); Set("KEYER_V_MIN", w, 16);
                Set("KEYER_Y_MAX", w, 235); Set("KEYER_U_MAX", w, 240); Set("KEYER_V_MAX", w, 240);
                Set("ANALOG_HD_TYPE", w, 0); Set("H_START_PIXEL", w, 0); Set("V_START_LINE", w, 0); Set("PHASE_LATCH", w, 16);
                Set("ANALOG_SD_TYPE", w, 0);
            }
            for (int i = 0; i < 16; i++)
                state["INPUT_LABEL " + i] = "Input " + (i + 1);

            // Slot 3: window A fills the output and the others are blank.
            Dictionary<string, string> full = new Dictionary<string, string>(state);
            SetLayout(full, 0, 0, 0, 0, 0, 1);
            for (int w = 1; w < windows; w++)
                full["WINDOW_LAYER " + w] = "0";
            slots[3] = full;
            // Slot 4: window A fills the output, window B takes the bottom-right quarter over it.
            Dictionary<string, string> two = new Dictionary<string, string>(full);
            SetLayout(two, 0, 0, 0, 0, 0, 2);
            SetLayout(two, 1, 500, 500, -50, -50, 1);
            slots[4] = two;
        }

        private void Set(string cmd, int value) { state[cmd] = value.ToString(); }
        private void Set(string cmd, int index, int value) { state[cmd + " " + index] = value.ToString(); }

        private static void SetLayout(Dictionary<string, string> s, int w, int x, int y, int width, int height, int layer)
        {
            s["WIN_POS_X " + w] = x.ToString();
            s["WIN_POS_Y " + w] = y.ToString();
            s["WIN_SIZE_W " + w] = width.ToString();
            s["WIN_SIZE_H " + w] = height.ToString();
            s["WINDOW_LAYER " + w] = layer.ToString();
        }

        /// <summary>
        /// Answers one received line with a reply for each part of it.
        /// </summary>
        public List<string> Handle(string line)
        {
            List<string> replies = new List<string>();
            lock (this)
            {
                foreach (string part in line.TrimStart('#').Split('|'))
                {
                    int space = part.IndexOf(' ');
                    string cmd = space < 0 ? part : part.Substring(0, space);
                    string[] args = space < 0 ? new string[0] : part.Substring(space + 1).Split(',');
                    bool isGet = cmd.EndsWith("?");
                    cmd = cmd.TrimEnd('?');
                    replies.Add("~" + machine + "@" + cmd + " " + Answer(cmd, args, isGet));
                }
            }
            return replies;
        }

        private string Answer(string cmd, string[] args, bool isGet)
        {
            int n;
            if (cmd == "HANDSHAKE")
                return "OK";
            if (cmd == "STORE_SETUP" || cmd == "RECALL_SETUP")
            {
                if (isGet || args.Length != 1 || !int.TryParse(args[0], out n) || n < 0 || n > 9)
                    return "ERR 003";
                if (cmd == "STORE_SETUP")
                    slots[n] = new Dictionary<string, string>(state);
                else if (slots.ContainsKey(n))
                    state = new Dictionary<string, string>(slots[n]);
                else
                    return "ERR 004";
                return "SET," + machine + "," + n;
            }
            if (!indexCount.ContainsKey(cmd))
                return "ERR 002";

            int count = indexCount[cmd];
            bool text = textCommands.Contains(cmd);
            // A get carries the index alone; a set carries the value and then the index, except
            // the labels and BLANK, which carry the index first.
            bool indexFirst = text || count < 0;
            int expected = (count == 0 ? 0 : 1) + (isGet ? 0 : 1);
            if (args.Length != expected)
                return "ERR 003";
            string index = count == 0 ? null : args[isGet || indexFirst ? 0 : 1];
            if (index != null && !(count < 0 ? index == "*" : int.TryParse(index, out n) && n >= 0 && n < count))
                return "ERR 003";
            string key = index == null ? cmd : cmd + " " + index;
            if (!isGet)
            {
                string value = args[count == 0 || indexFirst ? args.Length - 1 : 0];
                if (!text && !int.TryParse(value, out n))
                    return "ERR 003";
                state[key] = value;
            }
            string stored = state[key];
            if (text)
                return index == null ? stored : index + "," + stored;
            return (isGet ? "GET," : "SET,") + machine + "," + stored + (index == null ? "" : "," + index);
        }
    }
}
