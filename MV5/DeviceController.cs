/*
 * Keeps a DeviceSetup model of a four-window, sixteen-input video device in step with two
 * on-screen editors (a WindowManager canvas and a LayerManager stacking view) and with the device
 * over a Connection. User edits arrive as editor events or public setter calls. Each one updates
 * mySetup and the controls, then sends a command when connected and not in take mode. Device
 * replies come in through p3k_dataReceived, which writes into mySetup and sets a flag;
 * refreshTimer_Tick then runs LoadSetup on the UI timer to redraw the controls from the model.
 * Init must run once first, since it creates the four panels and sixteen inputs the other methods
 * index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using KComm.Connections;
using System.Windows.Forms;
using WindowsManager;
using KMain.KControls;
using System.Threading;

namespace MV5
{
    /// <summary>
    /// DeviceController is responsible to work with switch reprasent device.
    /// 
    /// Protocol Commands:
    /// GET <KID> MODEL_NAME
    /// 
    /// GET <KID> WIN_POS_X 0 (window_id 0 - 3)
    /// GET <KID> WIN_POS_Y 0
    /// GET <KID> WIN_SIZE_H 0
    /// 
    /// GET <KID> WINDOW_LAYER 0 (layer 0 - 3)
    /// GET <KID> WINDOW_SOURCE 0 (window_id 0 - 3)
    /// GET <KID> WINDOW_LABEL 0 (window_id 0 - 3)
    /// 
    /// GET <KID> INPUT_RESOLUTION 0
    /// GET <KID> INPUT_LABEL 0
    /// 
    /// GET <KID> BACKGROUND_DVI 0
    /// GET <KID> BACKGROUND_COLOR_RED 0
    /// GET <KID> BACKGROUND_COLOR_GREEN 0
    /// GET <KID> BACKGROUND_COLOR_BLUE 0
    /// 
    /// GET <KID> STORE_SETUP 0 (setup_id 0-9)
    /// GET <KID> RECALL_SETUP 0 (setup_id 0-9)
    /// 
    /// GET <KID> FREEZE_WINDOW 0 (window_id 0 - 3)
    /// 
    /// GET <KID> FREEZE_WINDOW 0 1(window_id 0 - 3, on)
    /// GET <KID> FREEZE_WINDOW 0 0(window_id 0 - 3, off)
    /// 
    /// </summary>
    public class DeviceController
    {
        /// <summary>
        /// The maximum allowed time to receive the respond to the handshake. If no respond was received the control is disconnected from the divice.
        /// </summary>
        private int _constTimeWaitRespondsMS = 1000;

        /// <summary>
        /// The interval at which the connection to the device is checked with a handshake.
        /// </summary>
        private int _constConectedIndicationMS = 5000;
        /// <summary>
        /// Replaced by SetConnection. The sending methods check it for null and for isConnected
        /// before building commands.
        /// </summary>
        private KComm.Connections.Connection myConnect;
        /// <summary>
        /// The model the controls are drawn from and the commands are built from. As the
        /// conversions in LoadSetup and deviceController_SettingsChanged show, positions are
        /// thousandths of the output size and sizes are percent offsets from the full output, where
        /// 0 means full size.
        /// </summary>
        private DeviceSetup mySetup;
        /// <summary>
        /// When true, the handlers and setters still change mySetup and the controls but return
        /// before sending anything to the device.
        /// </summary>
        public bool isInTakeMode = false;

        /// <summary>
        /// Set by p3k_dataReceived for the replies that change something LoadSetup draws, and by
        /// setRefreshSetup. It is read and cleared in refreshTimer_Tick, so the reply handler
        /// itself never touches the controls.
        /// </summary>
        private bool refreshsetup = false;
        /// <summary>
        /// Set when a RECALL_SETUP reply arrives, so the next refresh tick re-reads the whole
        /// device state with RefreshView instead of parsing it here.
        /// </summary>
        private bool refreshview = false;
        /// <summary>
        /// When set, the next refresh tick copies MuteOn into the zoom button's Checked state and
        /// clears the flag.
        /// </summary>
        private bool refreshmute= false;

        /// <summary>
        /// Starts unset. connectPollingTimer_Tick resets it before each HANDSHAKE and the HANDSHAKE
        /// reply sets it, so a WaitOne that returns true means a reply came within the timeout.
        /// </summary>
        System.Threading.ManualResetEvent myManualResetEvent;

        /// <summary>
        /// Occures when the handshake failed and the control is disconnected from the device.
        /// </summary>
        public event EventHandler DeviceDisconnected;


        // Graphic Interface
        private WindowsManager.WindowManager myWindowManger;
        /// <summary>
        /// Stacking view whose order deviceController_OrderChanged keeps equal to the
        /// WindowManager's panel order and to the Layer fields in mySetup.
        /// </summary>
        private LayerManager myLayerManager;
        /// <summary>
        /// Polls the three refresh flags every 120 ms (interval set in the constructor). Init
        /// starts it, and RefreshView, UpdateView and the handshake tick pause it while they work.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// After Init it holds sixteen entries: 0–3 DVI, 4–7 SDI, 8–11 analog HD and 12–15 analog
        /// SD.
        /// </summary>
        private KPushLabelList myInputList;
        /// <summary>
        /// Four entries, one per window. The info text shows either the layer name (from
        /// deviceController_OrderChanged) or the label of the window's source input (from
        /// LoadSetup), whichever ran last.
        /// </summary>
        private KPushLabelList myWindowList;
        /// <summary>
        /// These three buttons are enabled only while ActiveWindow is 0 to 3, as LoadSetup sets
        /// them.
        /// </summary>
        private KToolStripButton myFreezeBtn;
        private KToolStripButton myVisibleBtn;
        /// <summary>
        /// Its Checked state mirrors MuteOn through refreshmute.
        /// </summary>
        private KToolStripButton myZoomBtn;
        private Label myStatus;

        /// <summary>
        /// Public so the owner can start and stop polling. Its interval comes from
        /// _constConectedIndicationMS.
        /// </summary>
        public System.Windows.Forms.Timer connectPollingTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Stores the given controls and builds an empty setup, then wires the editor events.
        /// Neither timer starts here: Init starts the refresh timer, and SetConnection or
        /// RefreshView starts polling.
        /// </summary>
        public DeviceController(KComm.Connections.Connection connect,
                                ref WindowsManager.WindowManager windowManger, ref LayerManager layerManager,
                                ref KPushLabelList inputList, ref KPushLabelList windowsList,
                                ref KToolStripButton freezebtn, ref KToolStripButton visiblebtn, ref KToolStripButton zoombtn, ref Label status)
        {

            this.myConnect = connect;
            this.myWindowManger = windowManger;
            this.myLayerManager = layerManager;
            this.myInputList = inputList;
            this.myWindowList = windowsList;
            this.myFreezeBtn = freezebtn;
            this.myVisibleBtn = visiblebtn;
            this.myZoomBtn = zoombtn;
            this.myStatus = status;
            // The 4 and 16 match the window and input counts that every loop in this class uses.
            this.mySetup = new DeviceSetup(4, 16);

            // Created unsignaled, so a WaitOne returns true only after a HANDSHAKE reply calls
            // Set.
            myManualResetEvent = new System.Threading.ManualResetEvent(false);

            // ChannelChanged raises the selected panel to the top of the layer order.
            // SettingsChanged carries moves and resizes to the device, and ResizeChanged turns the
            // aspect lock off.
            this.myWindowManger.ChannelChanged += new WindowsManager.WindowManager.ChannelChangedHandler(deviceController_ChannelChanged);
            this.myWindowManger.SettingsChanged += new WindowsManager.WindowManager.SettingsChangedHandler(this.deviceController_SettingsChanged);
            this.myWindowManger.ResizeChanged += new WindowsManager.WindowManager.ResizeChangedHandler(myWindowManger_ResizeChanged);
            // Any reorder in the layer view, whether from the user or from the ChannelChanged
            // handler, reaches deviceController_OrderChanged.
            this.myLayerManager.OrderChanged += new LayerManager.OrderChangedHandler(deviceController_OrderChanged);
            this.refreshTimer.Interval = 120;
            refreshTimer.Tick += new EventHandler(refreshTimer_Tick);

            // A handshake goes out every 5000 ms while the timer runs.
            this.connectPollingTimer.Interval = this._constConectedIndicationMS;
            connectPollingTimer.Tick += new EventHandler(this.connectPollingTimer_Tick);

        }
        /// <summary>
        /// Lets a caller force a LoadSetup on the next refresh tick, or cancel a pending one with
        /// false.
        /// </summary>
        public void setRefreshSetup(bool flag)
        {
            refreshsetup = flag;
        }
        /// <summary>
        /// Polling runs only while the new connection reports connected; a disconnected one stops
        /// the timer so no handshake is attempted on it.
        /// </summary>
        public void SetConnection(KComm.Connections.Connection connect)
        {
            if (connect.isConnected())
            {
                this.connectPollingTimer.Start();
            }
            else
            {
                this.connectPollingTimer.Stop();
            }
            this.myConnect = connect;
        }
        /// <summary>
        /// Returns the stored setup. SetSetup replaces it without redrawing, so the controls change
        /// only once LoadSetup runs, for example after setRefreshSetup(true).
        /// </summary>
        public DeviceSetup GetSetup()
        {
            return this.mySetup;
        }
        public void SetSetup(DeviceSetup setup)
        {
            this.mySetup = setup;
        }
        /// <summary>
        /// Configures the window manager and creates four panels named A to D, then mirrors them
        /// into the layer view. It then creates and labels sixteen inputs in both the model and the
        /// list, lays the windows out in quad and starts the refresh timer.
        /// </summary>
        public void Init()
        {
            this.myWindowManger.CanResizeOutsideRightBottom = true;
            this.myWindowManger.CanResizeAllDirections = true;
            this.myWindowManger.Maximizable = true;
            this.myWindowManger.Ordered = true;
            this.myWindowManger.FullyOrdered = true;
            this.myWindowManger.AllowOutOfScreenPosition = true;
            // Panels must exist before the naming and sizing loops below index them 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                this.myWindowManger.addPanel();

            }

            for (int i = 0; i < 4; i++)
            {
                // 65 + i is the code for 'A' when i = 0, so the panels are named A, B, C and D.
                this.myWindowManger.setPanelName(i, char.ConvertFromUtf32(65 + i));
            }

            for (int i = 0; i < 4; i++)
            {
                // LoadSetup re-applies this same minimum after every layout change.
                this.myWindowManger.setMinResizable(i, 0.1f);
            }


            this.myLayerManager.TransparentImage = MV5.Properties.Resources._3Dscreen2;
            // Tangent ends as 36 / 76, about 0.474.
            this.myLayerManager.Tangent = 36.0f;

            this.myLayerManager.Tangent /= 76.0f;

            // The layer view's panels are created before setPanelWindow indexes them.
            this.myLayerManager.addPanels(4);
            for (int i = 0; i < 4; i++)
            {
                // A blank window is given a zero size and false, so the layer view shows no area
                // for it. The same block repeats in LoadSetup, deviceController_SettingsChanged
                // and blankWindow.
                if (mySetup.Windows[i].Blank)
                {
                    this.myLayerManager.setPanelWindow(i, this.myWindowManger.getOutputSize(), new Size(0, 0),
                                                         this.myWindowManger.getWindowsLocation(i), false);
                }
                else
                {
                    this.myLayerManager.setPanelWindow(i, this.myWindowManger.getOutputSize(),
                                                    this.myWindowManger.getWindowsSize(i),
                                                     this.myWindowManger.getWindowsLocation(i), true);

                }

            }


            // Count must be set before createInputs so that sixteen entries are built.
            this.myInputList.Count = 16;
            this.myInputList.WidthSpace = 22;
            this.myInputList.createInputs();
            for (int i = 0; i < 16; i++)
            {
                // Entries are numbered 1 to 16 for display, while code addresses them 0 to 15.
                this.myInputList.setIndex(i, (i + 1).ToString());
            }
            // Default labels are written to both the list and the model, so UpdateView later sends
            // them to the device as INPUT_LABEL. For i = 5 the second loop gives "SDI " + (5 - 3)
            // = "SDI 2".
            for (int i = 0; i < 4; i++)
            {
                this.myInputList.setLabel(i, "DVI " + (i + 1).ToString());
                mySetup.Inputs[i].Label = "DVI " + (i + 1).ToString();


            }
            for (int i = 4; i < 8; i++)
            {
                this.myInputList.setLabel(i, "SDI " + (i - 3).ToString());
                mySetup.Inputs[i].Label = "SDI " + (i - 3).ToString();
            }
            for (int i = 8; i < 12; i++)
            {
                this.myInputList.setLabel(i, "Analog HD " + (i - 7).ToString());
                mySetup.Inputs[i].Label = "Analog HD " + (i - 7).ToString();
            }
            for (int i = 12; i < 16; i++)
            {
                this.myInputList.setLabel(i, "Analog SD " + (i - 11).ToString());
                mySetup.Inputs[i].Label = "Analog SD " + (i - 11).ToString();
            }
            // Window entries are indexed A to D, matching the panel names.
            this.myWindowList.Count = 4;
            this.myWindowList.createInputs();
            for (int i = 0; i < 4; i++)
            {
                this.myWindowList.setIndex(i, char.ConvertFromUtf32(65 + i));
                this.myLayerManager.GetWindowLayer(i);

                this.myWindowList.setLabel(i, "Window " + (i + 1).ToString());
                this.myWindowList.setIcon(i, null);
            }
            // quadWindow marks all four windows visible with layers 3, 2, 1 and 0, applies the
            // quad layout again and pushes that order through deviceController_OrderChanged.
            myWindowManger.quad();
            quadWindow();
            
            // From here on, replies flagged by p3k_dataReceived reach the controls.
            this.refreshTimer.Start();


        }
        /// <summary>
        /// Turns a position from GetWindowLayer into a label: 0 gives "Layer 4", 1 gives "Layer 3",
        /// 2 gives "Layer 2", and 3 or more gives "Layer 1 - Top".
        /// </summary>
        private String GetLayerName(int layerindex)
        {
            string layername = "Layer 1 - Top";
            if (layerindex < 3)
            {
                layername = "Layer " + (4 - layerindex).ToString();
            }
            return layername;
        }
        /// <summary>
        /// Reads the whole device state by queueing queries on the CycleSender as a single cycle at
        /// 100 ms spacing. Queries are marked with the true flag, which every read in this class
        /// passes, while writes pass false. Replies arrive later through p3k_dataReceived, which
        /// updates mySetup and flags a LoadSetup. The queue holds 6 + 4 × 10 + 16 + 4 = 66 entries,
        /// so one pass takes about 6.6 s.
        /// </summary>
        public void RefreshView()
        {
            // Offline, nothing is queued and the timers are left as they are.
            if (this.myConnect == null) return;
            if (!this.myConnect.isConnected()) return;

            // Both timers pause so that no handshake wait or LoadSetup runs while the queue is
            // rebuilt. Both restart at the end.
            this.connectPollingTimer.Stop();
            refreshTimer.Stop();

            // The queue is emptied with sending disabled and is enabled again only once every
            // query is in place.
            this.myConnect.CycleSender.setEnable(false);
            this.myConnect.CycleSender.clearSendQueue();
            this.myConnect.CycleSender.setSingleCycle(true);
            this.myConnect.CycleSender.setSendInterval(100);
            String[] coord = new String[1];
            
            // VIDEORESOLUTION is sent at once rather than queued. Its reply sets OutputResolution,
            // which LoadSetup needs to scale every window position and size.
            this.myConnect.SendCommand("VIDEORESOLUTION", true);
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_FREEZE", true);
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_DVI", true);
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_COLOR_RED", true);
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_COLOR_GREEN", true);
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_COLOR_BLUE", true);
            this.myConnect.CycleSender.addCommandToSendQueue("CROP_PREVIEW", true);
            
            // Ten queries per window, each carrying only the window number. WINDOW_SOURCE comes
            // before INPUT_RESOLUTION because the resolution reply is stored on the window's
            // current source input.
            for (int i = 0; i < 4; i++)
            {
                coord = new String[1];
                coord[0] = i.ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("WIN_POS_X", coord, true);
                this.myConnect.CycleSender.addCommandToSendQueue("WIN_POS_Y", coord, true);
                this.myConnect.CycleSender.addCommandToSendQueue("WIN_SIZE_W", coord, true);
                this.myConnect.CycleSender.addCommandToSendQueue("WIN_SIZE_H", coord, true);
                this.myConnect.CycleSender.addCommandToSendQueue("ASPECT_ENABLE", coord, true);
                this.myConnect.CycleSender.addCommandToSendQueue("ASPECT_RATIO", coord, true);
                this.myConnect.CycleSender.addCommandToSendQueue("FREEZE_WINDOW", coord, true);
                this.myConnect.CycleSender.addCommandToSendQueue("WINDOW_LABEL", coord, true);
                this.myConnect.CycleSender.addCommandToSendQueue("WINDOW_SOURCE", coord, true);
                this.myConnect.CycleSender.addCommandToSendQueue("INPUT_RESOLUTION", coord, true);
            }
            // Labels are read for all sixteen inputs, not just those in use.
            for (int i = 0; i < 16; i++)
            {
                coord = new String[1];
                coord[0] = i.ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("INPUT_LABEL", coord, true);

            }

            // Layers are asked for last. Their replies also set Blank and ActiveWindow for each
            // window.
            for (int i = 0; i < 4; i++)
            {
                coord = new String[1];
                coord[0] = i.ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("WINDOW_LAYER", coord, true);
            }
            
            this.myConnect.CycleSender.setEnable(true);
            refreshTimer.Start();
            this.connectPollingTimer.Start();
        }
        /// <summary>
        /// Writes the whole model to the device as a single cycle at 150 ms spacing. It covers the
        /// output resolution, the background, each window's source, rectangle, freeze, input
        /// resolution and label, then the layer order and the sixteen input labels. That is 6 + 4 ×
        /// 8 + 4 + 16 = 58 commands, about 8.7 s. Unlike RefreshView, it leaves the polling timer
        /// running.
        /// </summary>
        public void UpdateView()
        {
            if (this.myConnect == null) return;
            if (!this.myConnect.isConnected()) return;

            refreshTimer.Stop();

            this.myConnect.CycleSender.setEnable(false);
            this.myConnect.CycleSender.setSendInterval(150);
            this.myConnect.CycleSender.clearSendQueue();
            this.myConnect.CycleSender.setSingleCycle(true);
            String[] coord = new String[1];

            // In the one-element arrays coord[0] is the value. In the two-element arrays coord[0]
            // is the value and coord[1] the window number, except for WINDOW_LABEL and
            // INPUT_LABEL, which put the number first and the text second.
            coord[0] = mySetup.OutputResolutionIndex.ToString();

          
            this.myConnect.CycleSender.addCommandToSendQueue("VIDEORESOLUTION", coord, false);
            // Booleans go out as 1 or 0 through Convert.ToInt32.
            coord[0] = Convert.ToInt32(mySetup.BackgroundFreeze).ToString();
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_FREEZE", coord, false);
            coord[0] = Convert.ToInt32(mySetup.BackgroundDVI).ToString();
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_DVI", coord, false);
            coord[0] = (mySetup.BckgColorR).ToString();
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_COLOR_RED", coord, false);
            coord[0] = (mySetup.BckgColorG).ToString();
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_COLOR_GREEN", coord, false);

            coord[0] = (mySetup.BckgColorB).ToString();
            this.myConnect.CycleSender.addCommandToSendQueue("BACKGROUND_COLOR_BLUE", coord, false);

            for (int i = 0; i < 4; i++)
            {
                // A new two-element array is made per window, since the background commands above
                // used a one-element one.
                coord = new String[2];
                coord[1] = i.ToString();
                coord[0] = (mySetup.Windows[i].Input).ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("WINDOW_SOURCE", coord, false);

                coord[0] = (mySetup.Windows[i].Position.X).ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("WIN_POS_X", coord, false);
                coord[0] = (mySetup.Windows[i].Position.Y).ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("WIN_POS_Y", coord, false);
                coord[0] = (mySetup.Windows[i].Size.Width).ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("WIN_SIZE_W", coord, false);
                coord[0] = (mySetup.Windows[i].Size.Height).ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("WIN_SIZE_H", coord, false);
                coord[0] = (Convert.ToInt32(mySetup.Windows[i].Freeze)).ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("FREEZE_WINDOW", coord, false);

                // The input resolution sent belongs to the window's current source input but is
                // addressed by window number, just as the INPUT_RESOLUTION reply is read.
                coord[0] = mySetup.Inputs[mySetup.Windows[i].Input].InputResolutionIndex.ToString();
                this.myConnect.CycleSender.addCommandToSendQueue("INPUT_RESOLUTION", coord, false);

                coord[1] = (mySetup.Windows[i].Label).ToString();
                coord[0] = i.ToString();

                this.myConnect.CycleSender.addCommandToSendQueue("WINDOW_LABEL", coord, false);
            }




            // coord still holds the two-element array left by the last window pass, which these
            // two loops reuse.
            List<int> wininorder = myLayerManager.GetLayersOrder();

            for (int i = 0; i < 4; i++)
            {

                {
                    // Position i in the order is sent as device layer 4 − i. Position 3, where
                    // deviceController_ChannelChanged puts the selected panel, goes out as layer
                    // 1. With order [2, 0, 3, 1], window 1 is sent as layer 1 and window 2 as
                    // layer 4.
                    coord[0] = (4 - i).ToString();
                    coord[1] = wininorder[i].ToString();
                    this.myConnect.CycleSender.addCommandToSendQueue("WINDOW_LAYER", coord, false);
                }
            }
            for (int i = 0; i < 16; i++)
            {
                coord[0] = i.ToString();
                // Number first, text second, the same layout the INPUT_LABEL reply is parsed with.
                coord[1] = mySetup.Inputs[i].Label;
                this.myConnect.CycleSender.addCommandToSendQueue("INPUT_LABEL", coord, false);

            }

            this.myConnect.CycleSender.setEnable(true);
            refreshTimer.Start();


        }
        /// <summary>
        /// Redraws every control from mySetup. It sets the output size and background, then all
        /// sixteen input entries, then each window's pixel rectangle, freeze, visibility, label and
        /// source text. Last come the shared panel order, the layer view and the button states. It
        /// runs on the UI thread from refreshTimer_Tick.
        /// </summary>
        public void LoadSetup()
        {
            this.myWindowManger.setOutputSize(this.mySetup.OutputResolution.Width, this.mySetup.OutputResolution.Height);
            this.myWindowManger.BackgroundColor = this.mySetup.BckgColor;
            for (int i = 0; i < 16; i++)
            {
                this.myInputList.setInfo(i, this.mySetup.Inputs[i].Info);
                this.myInputList.setLabel(i, this.mySetup.Inputs[i].Label);
                // The icon changes only when an image is found, so a missing or unreadable file
                // keeps the current icon.
                Image img = GetInputImageFromFile(this.mySetup.Inputs[i].IconFileName);
                if (img != null)
                {
                    this.myInputList.setIcon(i, img);
                }
            }
            for (int i = 0; i < 4; i++)
            {
                float X, Y, W, H;
                // Positions are in thousandths: X = 250 on a 1920-wide output gives 250 × 1920 /
                // 1000 = 480 px.
                X = (float)mySetup.Windows[i].Position.X * mySetup.OutputResolution.Width / 1000.0f;
                Y = (float)mySetup.Windows[i].Position.Y * mySetup.OutputResolution.Height / 1000.0f;
                if (!mySetup.Windows[i].AspectEnable)
                {

                    // Sizes are percent offsets from the full output: Width = −50 on 1920 gives
                    // (−50 + 100) / 100 × 1920 = 960 px, and 0 gives the full 1920.
                    W = (mySetup.Windows[i].Size.Width + 100) / 100.0f * mySetup.OutputResolution.Width;
                    H = (mySetup.Windows[i].Size.Height + 100) / 100.0f * mySetup.OutputResolution.Height;
                }
                else
                {
                    // With aspect on, a positive AspectRatio shrinks the height and a negative one
                    // shrinks the width. On 1920×1080 with Size.Width = 0: a ratio of 25 gives dh
                    // = 100 × 100 / 125 = 80, so H = 864 and W = 1920. A ratio of −25 gives dw =
                    // 100 × 75 / 100 = 75, so W = 1440 and H = 1080.
                    if (mySetup.Windows[i].AspectRatio > 0)
                    {
                        float dh = (mySetup.Windows[i].Size.Width + 100.0f) * 100.0f / ((float)mySetup.Windows[i].AspectRatio + 100);
                        H = dh / 100.0f * mySetup.OutputResolution.Height;

                        W = (mySetup.Windows[i].Size.Width + 100.0f) / 100.0f * mySetup.OutputResolution.Width;
                    }
                    else if (mySetup.Windows[i].AspectRatio < 0)
                    {
                        float dw = (mySetup.Windows[i].Size.Width + 100.0f) * (100 + (float)mySetup.Windows[i].AspectRatio) / 100.0f;
                        W = dw / 100.0f * mySetup.OutputResolution.Width;

                        H = (mySetup.Windows[i].Size.Width + 100.0f) / 100.0f * mySetup.OutputResolution.Height;
                    }
                    else
                    {

                        W = (mySetup.Windows[i].Size.Width + 100.0f) / 100.0f * mySetup.OutputResolution.Width;

                        H = (mySetup.Windows[i].Size.Width + 100.0f) / 100.0f * mySetup.OutputResolution.Height;

                    }
                }


                // Math.Round uses round-half-to-even by default, so 480.5 becomes 480. The
                // whole-number string then parses to int.
                myWindowManger.setWindowLocation(i, int.Parse(Math.Round(X).ToString()), int.Parse(Math.Round(Y).ToString()));
                myWindowManger.setWindowSize(i, int.Parse(Math.Round(W).ToString()), int.Parse(Math.Round(H).ToString()));

                myWindowManger.freezeWindow(i, mySetup.Windows[i].Freeze);
                // A blanked window's panel is hidden instead of removed, so its rectangle is kept.
                myWindowManger.setPanelVisible(i, !mySetup.Windows[i].Blank);

                myWindowManger.setMinResizable(i, 0.1f);
                myWindowList.setLabel(i, mySetup.Windows[i].Label);
                // The window entry's info shows the label of the input it is showing.
                myWindowList.setInfo(i, this.mySetup.Inputs[mySetup.Windows[i].Input].Label);

                myWindowManger.setActivePanelIndex(this.mySetup.ActiveWindow);
                // The Layer fields in mySetup drive both the window manager's stacking and the
                // layer view, so the two stay in the same order.
                myWindowManger.OrderPanels(this.mySetup.GetWindowsLayers());
                this.myLayerManager.SetLayersOrder(this.mySetup.GetWindowsLayers());
                // The ordering, layer view and button block runs on every pass of the window loop,
                // so after the last pass it reflects all four windows.
                for (int j = 0; j < 4; j++)
                {
                    if (mySetup.Windows[j].Blank)
                    {
                        this.myLayerManager.setPanelWindow(j, this.myWindowManger.getOutputSize(), new Size(0, 0),
                                                             this.myWindowManger.getWindowsLocation(j), false);
                    }
                    else
                    {
                        this.myLayerManager.setPanelWindow(j, this.myWindowManger.getOutputSize(),
                                                         this.myWindowManger.getWindowsSize(j),
                                                         this.myWindowManger.getWindowsLocation(j), true);
                    }
                }

                this.myLayerManager.OrderPanels();
                myWindowList.selectInput(mySetup.ActiveWindow);
                // A negative ActiveWindow means no window is selected, the same test freezeWindow
                // and blankWindow use. The range check keeps the Windows index below valid.
                if (mySetup.ActiveWindow >= 0 && mySetup.ActiveWindow < 4)
                {
                    this.myFreezeBtn.Enabled = true;
                    this.myVisibleBtn.Enabled = true;
                    this.myZoomBtn.Enabled = true;
                    
                    // The freeze button is checked when the window is not frozen, while the
                    // visible button is checked when the window is blank.
                    this.myFreezeBtn.Checked = !(mySetup.Windows[mySetup.ActiveWindow].Freeze);
                    this.myVisibleBtn.Checked = mySetup.Windows[mySetup.ActiveWindow].Blank;
                }
                else
                {
                    // With no valid selection the buttons show freeze checked and visible
                    // unchecked, and all three are disabled.
                    this.myFreezeBtn.Checked = true;
                    this.myVisibleBtn.Checked = false;
                    
                    this.myFreezeBtn.Enabled = false;
                    this.myVisibleBtn.Enabled = false;
                    this.myZoomBtn.Enabled = false;
                    
                }
                myStatus.Text = "";
            }

        }
        /// <summary>
        /// A name containing a dot is treated as a file path: it is loaded and shrunk to 32×32, and
        /// any load error returns null. A name without a dot is looked up by name through a new
        /// InputPropertiesForm.
        /// </summary>
        private Image GetInputImageFromFile(String filename)
        {
            if (filename.Contains("."))
            {
                try
                {
                    // The loaded image is disposed when the using block ends, so ResizeImage must
                    // return a separate image.
                    using (Image img = Image.FromFile(filename))
                        return InputPropertiesForm.ResizeImage(img, 32, 32);
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                InputPropertiesForm inputform = new InputPropertiesForm();

                return inputform.GetImageByName(filename);
            }
        }
        /// <summary>
        /// Maps the window manager's selected panel to its position in the layer view and moves it
        /// to position 3. That is the position UpdateView and deviceController_OrderChanged send as
        /// device layer 1, the top.
        /// </summary>
        private void deviceController_ChannelChanged()
        {

            this.myLayerManager.movePanelToIndex(this.myLayerManager.GetWindowLayer(this.myWindowManger.getPanelIndex()), 3);

            
        }
        /// <summary>
        /// Runs on every stacking change, and quadWindow, fullWindow and splitTwoWindow also call
        /// it directly. It labels each window with its layer name, restacks the window manager's
        /// panels and stores the order in mySetup. When connected and not in take mode, it then
        /// sends WINDOW_LAYER for all four windows directly.
        /// </summary>
        private void deviceController_OrderChanged()
        {
            List<int> layerorder = this.myLayerManager.GetLayersOrder();
            for (int i = 0; i < 4; i++)
            {
                // Window i's position in the order becomes its label: position 3 reads "Layer 1 -
                // Top".
                int winindex = this.myLayerManager.GetWindowLayer(i);
                this.myWindowList.setInfo(i, GetLayerName(winindex));
            }

            this.myWindowManger.OrderPanels(layerorder);
            mySetup.SetWindowsLayers(layerorder);
            if (this.myConnect == null) return;
            if (!myConnect.isConnected()) return;

            if (this.isInTakeMode) return;
            // The queued cycle is paused, not cleared, while the layers are sent, so a refresh or
            // an update in progress goes on afterwards.
            this.myConnect.CycleSender.setEnable(false);
            this.myConnect.CycleSender.setSendInterval(150);
            this.myConnect.CycleSender.setSingleCycle(true);
            String[] coord = new String[2];
            // Sent from the top (i = 3, layer 1) down to i = 0 (layer 4), with a blank window sent
            // as layer 0. With order [2, 0, 3, 1] and window 3 blank, the pairs go out as "1 1",
            // "0 3", "3 0" and "4 2", value first, window second.
            for (int i = 3; i >= 0; i--)
            {

                // Four 10 ms pauses hold the calling thread for about 40 ms in total.
                System.Threading.Thread.Sleep(10);
                if (mySetup.Windows[layerorder[i]].Blank)
                {
                    coord[0] = 0.ToString();
                    coord[1] = layerorder[i].ToString();
                }
                else
                {
                    coord[0] = (4 - i).ToString();
                    coord[1] = layerorder[i].ToString();
                }

                // Sent with SendCommand, not through the paused queue.
                this.myConnect.SendCommand("WINDOW_LAYER", coord, false);
            }
            this.myConnect.CycleSender.setEnable(true);

        }
        /// <summary>
        /// A manual resize of the selected window turns its aspect lock off in mySetup, so
        /// LoadSetup uses the free width and height branch. When connected and not in take mode, it
        /// also sends ASPECT_ENABLE 0 for that window.
        /// </summary>
        private void myWindowManger_ResizeChanged()
        {
            int i =this.myWindowManger.getPanelIndex();
            mySetup.Windows[i].AspectEnable = false;
            if (this.myConnect == null) return;
            if (!this.myConnect.isConnected()) return;

            if (this.isInTakeMode) return;
            String[] coord = new String[2];
            coord[0] = "0";
            coord[1] = i.ToString();
            this.myConnect.SendCommand("ASPECT_ENABLE", coord, false);
        }
        /// <summary>
        /// After a move or resize in the window manager, re-syncs the layer view and converts the
        /// selected panel's pixels back into setup units. This is the inverse of LoadSetup: x = 480
        /// and width 960 on a 1920-wide output become Position.X = 1000 × 480 / 1920 = 250 and
        /// Size.Width = 960 × 100 / 1920 − 100 = −50. The four values are then sent as one chain.
        /// </summary>
        private void deviceController_SettingsChanged()
        {

            for (int i = 0; i < 4; i++)
            {
                if (mySetup.Windows[i].Blank)
                {
                    this.myLayerManager.setPanelWindow(i, this.myWindowManger.getOutputSize(), new Size(0, 0),
                                                         this.myWindowManger.getWindowsLocation(i), false);
                }
                else
                {
                    this.myLayerManager.setPanelWindow(i, this.myWindowManger.getOutputSize(),
                                                     this.myWindowManger.getWindowsSize(i),
                                                     this.myWindowManger.getWindowsLocation(i), true);
                }
            }

            this.myLayerManager.OrderPanels();
            this.myLayerManager.Invalidate();
             // Only the selected panel is converted and sent; the other windows keep their stored
             // values.
             int index =this.myWindowManger.getPanelIndex();
            PointF loc = this.myWindowManger.getWindowsLocation(index);
            SizeF size = this.myWindowManger.getWindowsSize(index);

            loc.X = 1000.0f * loc.X / this.mySetup.OutputResolution.Width;
            loc.Y = 1000.0f * loc.Y / this.mySetup.OutputResolution.Height;
            size.Width = (size.Width * 100.0f / this.mySetup.OutputResolution.Width) - 100.0f;
            size.Height = (size.Height * 100.0f / this.mySetup.OutputResolution.Height) - 100.0f;
            this.mySetup.Windows[index].Position = new Point((int)Math.Round(loc.X), (int)Math.Round(loc.Y));
            this.mySetup.Windows[index].Size = new Size((int)Math.Round(size.Width), (int)Math.Round(size.Height));
            // The model is updated before the connection check, so offline edits are kept and
            // reach the device at the next UpdateView.
            if (this.myConnect == null) return;
            if (!this.myConnect.isConnected()) return;

            if (this.isInTakeMode) return;

            // data[k] pairs with comms[k]: value first and window number second, the same layout
            // UpdateView uses.
            String[][] data = new String[4][];
            for (int i = 0; i < 4; i++)
                data[i] = new String[2];

            data[0][0] = ((int)Math.Round(loc.X)).ToString();
            data[0][1] = index.ToString();

            data[1][0] = ((int)Math.Round(loc.Y)).ToString();
            data[1][1] = index.ToString();

            data[2][0] = ((int)Math.Round(size.Width)).ToString();
            data[2][1] = index.ToString();
            data[3][0] = ((int)Math.Round(size.Height)).ToString();
            data[3][1] = index.ToString();

            String[] comms = { "WIN_POS_X", "WIN_POS_Y", "WIN_SIZE_W", "WIN_SIZE_H" };
            this.myConnect.SendChainCommand(comms, data, false);

        }
        /// <summary>
        /// Shows all four windows and sets Layer 3, 2, 1 and 0 for windows 0 to 3, so window 0 ends
        /// up on top. It then applies the quad layout and sends the resulting order through
        /// deviceController_OrderChanged.
        /// </summary>
        public void quadWindow()
        {
            for (int i = 0; i < 4; i++)
            {
                mySetup.Windows[i].Blank = false;
                mySetup.Windows[i].Layer =3- i;
                // Sends WINDOW_LAYER 1 when connected. deviceController_OrderChanged then sends
                // the real layers.
                UpdateWindowBlank(i, false);
            }
            this.myWindowManger.quad();
            this.myLayerManager.SetLayersOrder(mySetup.GetWindowsLayers());
            this.deviceController_OrderChanged();

        }
        /// <summary>
        /// Offline or in take mode, the layout is built locally: window 0 is visible full screen,
        /// windows 1 to 3 are blanked, and Layer is set to 5 − i, giving 5, 4, 3 and 2. When
        /// connected, it instead recalls stored setup 3 on the device and reads everything back
        /// with RefreshView.
        /// </summary>
        public void fullWindow()
        {
            if (this.myConnect == null ||
                !this.myConnect.isConnected() || this.isInTakeMode)
            {

                for (int i = 0; i < 1; i++)
                {
                    mySetup.Windows[i].Blank = false;
                    mySetup.Windows[i].Layer = 5 - i;
                    // In this branch UpdateWindowBlank and deviceController_OrderChanged send
                    // nothing, because they return early on the same conditions that led here.
                    UpdateWindowBlank(i, false);

                }
                for (int i = 1; i < 4; i++)
                {
                    mySetup.Windows[i].Blank = true;

                    mySetup.Windows[i].Layer = 5 - i;
                    UpdateWindowBlank(i, true);
                }

                // Window 0, the only one left visible, becomes the selected panel before full() is
                // applied.
                this.myWindowManger.setPanelIndex(0);
                this.myWindowManger.full();
                this.myLayerManager.SetLayersOrder(mySetup.GetWindowsLayers());
                this.deviceController_OrderChanged();

            }
            else
            {
                String[] coord = new String[1];
                coord[0] = "3";

                this.myConnect.SendCommand("RECALL_SETUP", coord, false);
                RefreshView();

            }
        }
        /// <summary>
        /// Offline or in take mode, windows 0 and 1 stay visible with Layer 4 and 5, and windows 2
        /// and 3 are blanked with Layer 3 and 2. The split layout is then applied locally. When
        /// connected, it recalls stored setup 4 and reads everything back with RefreshView.
        /// </summary>
        public void splitTwoWindow()
        {
            if (this.myConnect == null ||
                !this.myConnect.isConnected() || this.isInTakeMode)
            {
                for (int i = 0; i < 2; i++)
                {
                    mySetup.Windows[i].Blank = false;
                    UpdateWindowBlank(i, false);

                }
                mySetup.Windows[0].Layer = 4;
                mySetup.Windows[1].Layer = 5;
                for (int i = 2; i < 4; i++)
                {
                    mySetup.Windows[i].Blank = true;

                    mySetup.Windows[i].Layer = 5 - i;
                    UpdateWindowBlank(i, true);
                }

                this.myWindowManger.split();

               
                this.myLayerManager.SetLayersOrder(mySetup.GetWindowsLayers());
                this.deviceController_OrderChanged();

            }
            else
            {
                String[] coord = new String[1];
                coord[0] = "4";
                this.myConnect.SendCommand("RECALL_SETUP", coord, false);
                RefreshView();

            }
        }
        /// <summary>
        /// Acts on the selected window only; a negative ActiveWindow means none is selected and
        /// nothing changes. The model, the panel and, when connected, the device each get the new
        /// state.
        /// </summary>
        public void freezeWindow(bool freeze)
        {
            if (mySetup.ActiveWindow < 0)
                return;
            mySetup.Windows[mySetup.ActiveWindow].Freeze = freeze;
            this.myWindowManger.freezeWindow(mySetup.ActiveWindow, freeze);
            UpdateWindowFreeze(mySetup.ActiveWindow, freeze);
        }
        /// <summary>
        /// Blanks or shows the selected window and restacks both views from the Layer fields, which
        /// are left unchanged. It refreshes the layer view, then sends WINDOW_LAYER 0 for blank or
        /// 1 for visible.
        /// </summary>
        public void blankWindow(bool blank)
        {
            if (mySetup.ActiveWindow < 0)
                return;
            mySetup.Windows[mySetup.ActiveWindow].Blank = blank;
            this.myWindowManger.setPanelVisible(mySetup.ActiveWindow, !blank);
            
            this.myWindowManger.OrderPanels(mySetup.GetWindowsLayers());
            this.myLayerManager.SetLayersOrder(mySetup.GetWindowsLayers());
            for (int i = 0; i < 4; i++)
            {

                if (mySetup.Windows[i].Blank)
                {
                    this.myLayerManager.setPanelWindow(i, this.myWindowManger.getOutputSize(), new Size(0, 0),
                                                         this.myWindowManger.getWindowsLocation(i), false);
                }
                else
                {
                    this.myLayerManager.setPanelWindow(i, this.myWindowManger.getOutputSize(),
                                                     this.myWindowManger.getWindowsSize(i),
                                                     this.myWindowManger.getWindowsLocation(i), true);
                }
            }
            this.myLayerManager.Refresh();
            this.UpdateWindowBlank(mySetup.ActiveWindow, blank);

        }
        /// <summary>
        /// Passing the current index does nothing. The model gets the new index and size first, so
        /// both branches work with the new resolution.
        /// </summary>
        public void setOutputResolution(int index)
        {
            if (this.mySetup.OutputResolutionIndex == index)
                return;
            this.mySetup.OutputResolutionIndex = index;
            this.mySetup.OutputResolution = ResolutionDictionary.GetSizeFromIndex(index);

            if (this.myConnect == null ||
                !this.myConnect.isConnected() || this.isInTakeMode)
            {
                // Offline, the canvas is resized and the current pixel rectangles are converted
                // back into setup units against the new size.
                this.myWindowManger.setOutputSize(this.mySetup.OutputResolution.Width,
                                                    this.mySetup.OutputResolution.Height);
                this.RefreshSetupFromWindowManager();
            }
            else
            {
                // When connected, the whole model, including the new VIDEORESOLUTION index, is
                // written to the device.
                this.UpdateView();
            }
            
        }
        /// <summary>
        /// Recomputes Position and Size for all four windows from the window manager's current
        /// pixel rectangles and mySetup.OutputResolution. A window at x = 480 on a 1280-wide output
        /// is stored as 1000 × 480 / 1280 = 375.
        /// </summary>
        private void RefreshSetupFromWindowManager()
        {

            for (int i = 0; i < 4; i++)
            {
                // The window manager's pixels are stored in thousandths and percent offsets, as
                // deviceController_SettingsChanged stores them.
                Point loc = this.myWindowManger.getWindowsLocation(i);
                Size size = this.myWindowManger.getWindowsSize(i);
                mySetup.Windows[i].Position = new Point((int)Math.Round(1000.0f * loc.X / this.mySetup.OutputResolution.Width),
                                                        (int)Math.Round(1000.0f * loc.Y / this.mySetup.OutputResolution.Height));
                mySetup.Windows[i].Size = new Size((int)Math.Round(size.Width * 100.0f / this.mySetup.OutputResolution.Width - 100.0f),
                                                   (int)Math.Round(size.Height * 100.0f / this.mySetup.OutputResolution.Height - 100.0f));
            }

            
        }
        /// <summary>
        /// The model and canvas change in every case. The three channel values are then read back
        /// from mySetup and sent one command each.
        /// </summary>
        public void setBckgColor(Color color)
        {
            this.mySetup.BckgColor = color;
            this.myWindowManger.BackgroundColor = color;
            if (this.myConnect == null ||
               !this.myConnect.isConnected() || this.isInTakeMode)
                return;

            String[] coord = new String[1];

            coord[0] = (mySetup.BckgColorR).ToString();
            this.myConnect.SendCommand("BACKGROUND_COLOR_RED", coord, false);
            coord[0] = (mySetup.BckgColorG).ToString();
            this.myConnect.SendCommand("BACKGROUND_COLOR_GREEN", coord, false);
            coord[0] = (mySetup.BckgColorB).ToString();
            this.myConnect.SendCommand("BACKGROUND_COLOR_BLUE", coord, false);
        }
        /// <summary>
        /// Stored first so the value survives offline; it is sent only when connected and not in
        /// take mode.
        /// </summary>
        public void setCropPreview(int val)
        {
            this.mySetup.CropPreview = val;
            if (this.myConnect == null ||
              !this.myConnect.isConnected() || this.isInTakeMode)
                return;
            String[] coord = new String[1];
            coord[0] = val.ToString();
            this.myConnect.SendCommand("CROP_PREVIEW", coord, false);
        }
        /// <summary>
        /// Sent as "1" or "0"; the reply is read back as on only when it equals 1.
        /// </summary>
        public void setBackgroundDVI(bool isOn)
        {
            this.mySetup.BackgroundDVI = isOn;
            if (this.myConnect == null ||
              !this.myConnect.isConnected() || this.isInTakeMode)
                return;
            String[] coord = new String[1];
            coord[0] = isOn ? "1" : "0"; ;
            this.myConnect.SendCommand("BACKGROUND_DVI", coord, false);

        }
        public void setBackgroundFreeze(bool isOn)
        {
            this.mySetup.BackgroundFreeze = isOn;
            if (this.myConnect == null ||
              !this.myConnect.isConnected() || this.isInTakeMode)
                return;
            String[] coord = new String[1];
            coord[0] = isOn ? "1" : "0"; ;
            this.myConnect.SendCommand("BACKGROUND_FREEZE", coord, false);

        }
        /// <summary>
        /// The window number sent is taken from mySetup.ActiveWindow, and mySetup itself is not
        /// changed here.
        /// </summary>
        public void UpdateInputChange(int selectedWin, int selecetedInput)
        {
            if (this.myConnect == null ||
              !this.myConnect.isConnected() || this.isInTakeMode)
                return;
            String[] coord = new String[2];
            coord[0] = selecetedInput.ToString();
            coord[1] = (mySetup.ActiveWindow).ToString();
            this.myConnect.SendCommand("WINDOW_SOURCE", coord, false);
        }
        /// <summary>
        /// The slot number is passed through unchanged, and nothing is sent offline or in take
        /// mode.
        /// </summary>
        public void StoreSetup(int setupnum)
        {
            if (this.myConnect == null ||
              !this.myConnect.isConnected() || this.isInTakeMode)
                return;
            
            String[] coord = new String[1];
            coord[0] = setupnum.ToString();
            this.myConnect.SendCommand("STORE_SETUP", coord, false);
        }
        /// <summary>
        /// After the recall, the calling thread waits 500 ms before RefreshView re-reads the
        /// device. A RECALL_SETUP reply also sets refreshview, so a second RefreshView can follow
        /// on the next tick.
        /// </summary>
        public void RecallSetup(int setupnum)
        {
            if (this.myConnect == null ||
              !this.myConnect.isConnected() || this.isInTakeMode)
                return;

            String[] coord = new String[1];
            coord[0] = setupnum.ToString();
            this.myConnect.SendCommand("RECALL_SETUP", coord, false);
            Thread.Sleep(500);
            RefreshView();

        }
        public void UpdateActiveWindow()
        {
        }
        /// <summary>
        /// The WINDOW_LAYER value doubles as a visibility switch: 0 blanks the window, the same
        /// value a reply uses for a blank window, and 1 shows it.
        /// </summary>
        public void UpdateWindowBlank(int selectedWin, bool isBlank)
        {
            if (this.myConnect == null ||
             !this.myConnect.isConnected() || this.isInTakeMode)
                return;
            String[] coord = new String[2];

            coord[1] = selectedWin.ToString();
            if (isBlank)
                coord[0] = (0).ToString();
            else
                coord[0] = (1).ToString();
            this.myConnect.SendCommand("WINDOW_LAYER", coord, false);
        }
        /// <summary>
        /// MuteOn is stored even offline. The command carries "*" first and then 1 to show or 0 to
        /// blank, so isBlank = true sends BLANK * 0.
        /// </summary>
        public void UpdateAllWindowsBlank(bool isBlank)
        {
            this.mySetup.MuteOn = isBlank;
            if (this.myConnect == null ||
              !this.myConnect.isConnected() || this.isInTakeMode)
                return;

            String[] coord = new String[2];

            coord[0] = "*";

            
            coord[1] = Convert.ToInt32(!isBlank).ToString();
            this.myConnect.SendCommand("BLANK", coord, false);

        }
        /// <summary>
        /// Value first (1 freezes, 0 releases), window number second.
        /// </summary>
        public void UpdateWindowFreeze(int selectedWin, bool isFreese)
        {
            if (this.myConnect == null ||
              !this.myConnect.isConnected() || this.isInTakeMode)
                return;
            String[] coord = new String[2];
            
            coord[1] = selectedWin.ToString();
            coord[0] = System.Convert.ToInt32(isFreese).ToString();
            this.myConnect.SendCommand("FREEZE_WINDOW", coord, false);

        }
        /// <summary>
        /// Runs every 120 ms on the UI thread and applies whatever work the reply handler flagged.
        /// The setup flag is cleared before LoadSetup, so a reply that lands while it runs is
        /// applied on the next tick; the other flags are cleared after their work runs.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            if (this.refreshsetup)
            {
                this.refreshsetup = false;
                this.LoadSetup();
            }
            if (this.refreshview)
            {
                // RefreshView stops and restarts both timers itself; the flag is cleared only once
                // the new query queue is in place.
                this.RefreshView();
                this.refreshview = false;
            }
            if (this.refreshmute)
            {
                // Shows the stored MuteOn state on the zoom button.
                this.myZoomBtn.Checked = this.mySetup.MuteOn;
                this.refreshmute = false;

            }
        }

        /// <summary>
        /// This method occures every specified amount of time to check if the device is connected.
        /// Sends HANDSHAKE to the device, if there is no respond from the device within given time the device is considered disconnected.
        /// </summary>
        /// <param name="sender">This parameter is ignored.</param>
        /// <param name="e">This parameter is ignored.</param>
        void connectPollingTimer_Tick(object sender, EventArgs e)
        {
            // The refresh timer pauses so no LoadSetup runs during the wait. Each WaitOne holds
            // the calling thread for up to 1000 ms, so a tick can take about 2 s.
            refreshTimer.Stop();
            myManualResetEvent.Reset();
            this.myConnect.SendCommand("HANDSHAKE", true);
            Console.WriteLine("Sending HANDSHAKE");
            // A first miss is retried once; only a second miss raises DeviceDisconnected. This
            // method does not stop the polling timer, but SetConnection with a disconnected
            // connection does.
            if (!myManualResetEvent.WaitOne(this._constTimeWaitRespondsMS))
            {
                myManualResetEvent.Reset();
                this.myConnect.SendCommand("HANDSHAKE", true);
                Console.WriteLine("Sending HANDSHAKE - second attemet");
            if (!myManualResetEvent.WaitOne(this._constTimeWaitRespondsMS))
            {
                Console.WriteLine("disconnected");
                if (this.DeviceDisconnected != null)
                    this.DeviceDisconnected(this, new EventArgs());
                }
            }
            // Restarted whether or not the device answered.
            refreshTimer.Start();

        }

        /// <summary>
        /// Receiving commands from the device.
        /// <param name="coord">The command coordinates to be parsed.</param>
        /// <param name="type">The type of the command.</param>
        /// </summary>
        public void p3k_dataReceived(string[] coord, String type, int kid)
        {
            // Any reply whose first field contains "ERR" is dropped before parsing.
            if (coord[0].Contains("ERR")) return;

            // Most replies carry the value in coord[2] and the window or input number in coord[3].
            // The label, ACTIVE_WINDOW and MODEL_NAME replies read coord[0] and coord[1] instead.
            // A bad number or index throws and is caught below, so only that one reply is lost.
            try
            {
                int iOffset = 3;
                int valueoffset = 2;

                switch (type)
                {
                    case "HANDSHAKE":
                        // Releases the WaitOne in connectPollingTimer_Tick.
                        this.myManualResetEvent.Set();
                        break;

                    case "VIDEORESOLUTION":
                        // The index is turned into a pixel size, which LoadSetup and the pixel
                        // conversions divide by.
                        this.mySetup.OutputResolution = ResolutionDictionary.GetSizeFromIndex(Convert.ToInt32(coord[valueoffset]));
                        this.mySetup.OutputResolutionIndex = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "INPUT_RESOLUTION":
                        // Stored on the input the window currently shows, so the WINDOW_SOURCE
                        // reply for that window must come first. RefreshView queues it just before
                        // INPUT_RESOLUTION for each window.
                        int inputindex = mySetup.Windows[Convert.ToInt32(coord[iOffset])].Input;
                        this.mySetup.Inputs[inputindex].InputResolutionIndex = Convert.ToInt32(coord[valueoffset]);
                        this.mySetup.Inputs[inputindex].Info = ResolutionDictionary.GetStringFromIndex(mySetup.Inputs[inputindex].InputResolutionIndex);
                        this.refreshsetup = true;
                        break;
                    case "WIN_POS_X":
                        // A WIN_POS_X reply whose coord[2] is "250" and coord[3] is "1" sets
                        // Windows[1].Position.X to 250, which LoadSetup draws at 480 px on a
                        // 1920-wide output.
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Position.X = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "WIN_POS_Y":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Position.Y = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "WIN_SIZE_H":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Size.Height = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "WIN_SIZE_W":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Size.Width = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "FREEZE_WINDOW":
                        // Any value other than 1 reads as not frozen.
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Freeze = Convert.ToInt32(coord[valueoffset]) == 1;
                        this.refreshsetup = true;
                        break;
                    case "WINDOW_LABEL":
                        // Label replies carry the window or input number in coord[0] and the text
                        // in coord[1].
                        mySetup.Windows[Convert.ToInt32(coord[0])].Label = coord[1];
                        this.refreshsetup = true;
                        break;
                    case "INPUT_LABEL":
                        mySetup.Inputs[Convert.ToInt32(coord[0])].Label = coord[1];
                        this.refreshsetup = true;
                        break;
                    case "WINDOW_SOURCE":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Input = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;

                    case "WINDOW_LAYER":


                        // In a WINDOW_LAYER reply the value is 0 for a blanked window, or else 1
                        // to 4 with 1 as the top. A blank window is given deviceLayer = 4 so it
                        // ends up at Layer 0, the bottom.
                        int window = Convert.ToInt32(coord[iOffset]);
                        int deviceLayer = Convert.ToInt32(coord[valueoffset]);
                        if (deviceLayer == 0)
                        {
                            this.mySetup.Windows[window].Blank = true;

                            deviceLayer = 4;
                        }
                        else
                        {
                            this.mySetup.Windows[window].Blank = false;
                        }
                        // The window reported at layer 1 becomes the selected one, so LoadSetup
                        // enables the window buttons for it.
                        if (deviceLayer == 1)
                        {
                            // last stated window
                            mySetup.ActiveWindow = window;
                        }
                        // The device counts layers from the top (1..4) and the setup counts from
                        // the bottom (3..0): deviceLayer = 1 gives Layer 3 and deviceLayer = 4
                        // gives Layer 0.
                        this.mySetup.Windows[window].Layer = 4 - deviceLayer;


                        this.refreshsetup = true;
                        break;
                    case "ACTIVE_WINDOW":
                        // Counts from 1: "1" selects window 0, and "0" gives −1, meaning no
                        // selection.
                        mySetup.ActiveWindow = Convert.ToInt32(coord[0])-1;
                        this.refreshsetup = true;
                        break;
                    case "BACKGROUND_DVI":
                        mySetup.BackgroundDVI = Convert.ToInt32(coord[valueoffset]) == 1;
                        this.refreshsetup = true;
                        break;
                    case "BACKGROUND_COLOR_RED":
                        mySetup.BckgColorR = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "BACKGROUND_COLOR_GREEN":
                        mySetup.BckgColorG = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "BACKGROUND_COLOR_BLUE":
                        mySetup.BckgColorB = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "BACKGROUND_FREEZE":
                        mySetup.BackgroundFreeze = Convert.ToInt32(coord[valueoffset]) == 1;
                        this.refreshsetup = true;
                        break;


                    case "ANALOG_HD_TYPE":
                        // Analog HD settings address inputs 8 to 11, so a reply for number 2
                        // updates Inputs[10]. Analog SD adds 12. No redraw is flagged, since
                        // LoadSetup draws none of these values.
                        mySetup.Inputs[Convert.ToInt32(coord[iOffset]) + 8].AnalogHDType = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "H_START_PIXEL":
                        mySetup.Inputs[Convert.ToInt32(coord[iOffset]) + 8].AnalogHDHorizontalStartPixel = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "V_START_LINE":
                        mySetup.Inputs[Convert.ToInt32(coord[iOffset]) + 8].AnalogHDVerticalStartLine = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "PHASE_LATCH":
                        mySetup.Inputs[Convert.ToInt32(coord[iOffset]) + 8].AnalogHDPhaseLatch = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "ANALOG_SD_TYPE":
                        mySetup.Inputs[Convert.ToInt32(coord[iOffset]) + 12].AnalogSDType = Convert.ToInt32(coord[valueoffset]);

                        break;

                    case "ZOOM_ASPECT_ENABLE":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].ZoomAspectEnable = Convert.ToInt32(coord[valueoffset]) == 1;

                        break;
                    case "ZOOM_ASPECT_RATIO":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].ZoomAspectRatio = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "ASPECT_ENABLE":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].AspectEnable = Convert.ToInt32(coord[valueoffset]) == 1;
                        this.refreshsetup = true;
                        break;
                    case "ASPECT_RATIO":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].AspectRatio = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "ZOOM_POS_X":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].ZoomPosition.X = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "ZOOM_POS_Y":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].ZoomPosition.Y = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "ZOOM_SIZE_H":
                        // ZOOM_SIZE_H writes the width and ZOOM_SIZE_V the height.
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].ZoomSize.Width = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;
                    case "ZOOM_SIZE_V":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].ZoomSize.Height = Convert.ToInt32(coord[valueoffset]);
                        this.refreshsetup = true;
                        break;


                    case "BRIGHTNESS":
                        // Picture, border, label and keyer settings are stored only; no redraw is
                        // flagged, since LoadSetup reads none of them.
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Image_Brightness = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "CONTRAST":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Image_Contrast = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "COLOR":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Image_Color = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "BORDER_COLOR_BLUE":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Border_Blue = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "BORDER_COLOR_GREEN":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Border_Green = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "BORDER_COLOR_RED":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Border_Red = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "TRANSPARENCY":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Image_Transparency = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "SHARPNESS":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Image_Sharpness = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "BORDER_THICKNESS":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Border_Thickness = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "LABEL_MODE":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Label_Mode = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "LABEL_POSITION":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Label_Position = Convert.ToInt32(coord[valueoffset]);

                        break;

                    case "KEYER_ENABLE":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Keyer_enable = Convert.ToInt32(coord[valueoffset]) == 1;

                        break;
                    case "KEYER_Y_MIN":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Keyer_YMin = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "KEYER_U_MIN":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Keyer_UMin = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "KEYER_V_MIN":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Keyer_VMin = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "KEYER_Y_MAX":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Keyer_YMax = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "KEYER_U_MAX":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Keyer_UMax = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "KEYER_V_MAX":
                        mySetup.Windows[Convert.ToInt32(coord[iOffset])].Keyer_VMax = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "LCD_BRIGHTNESS":
                        // Device-wide values carry no window number and use only coord[2].
                        mySetup.LCD_Brightness = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "SLEEP_LCD_BRIGHTNESS":
                        mySetup.Sleep_LCD_Brightness = Convert.ToInt32(coord[valueoffset]);

                        break;

                    case "NO_INPUT_MODE":
                        mySetup.NoInputHandleMode = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "OUTPUT_STANDARD_MODE":
                        mySetup.OutputStandardMode = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "ANALOG_HD_OUTPUT":
                        mySetup.AnalogHDOutputformat = Convert.ToInt32(coord[valueoffset]);

                        break;
                    case "ANALOG_SD_OUTPUT":
                        mySetup.AnalogSDOutputformat = Convert.ToInt32(coord[valueoffset]);

                        break;

                    case "CROP_PREVIEW":
                        // Stored only; setCropPreview is the only method here that sends it.
                        mySetup.CropPreview = Convert.ToInt32(coord[valueoffset]);
                        break;

                    case "RECALL_SETUP":
                        // The recalled state is not in this reply, so a full RefreshView is
                        // scheduled for the next refresh tick.
                        this.refreshview = true;
                        break;
                    case "MODEL_NAME":
                        // The model name is taken whole from the first field.
                        this.mySetup.modelName = coord[0];
                        break;
                    // Unknown reply types are ignored.
                    default:
                        break;

                }
            }
            catch (Exception ex)
            {

            }


        }

    }
}
