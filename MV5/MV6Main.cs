/*
 * Builds the controller's main window. It holds a tool strip for the device address, three window
 * toggles and the output resolution, and menus for setup files, stored setups, layouts, the
 * background and the property dialogs. The view controls sit at fixed positions. The constructor
 * wires every handler, then passes the view controls by ref to a DeviceController and calls Init,
 * so later clicks reach the device through that controller. Connect builds a Connection, routes
 * its replies to the controller, and swaps it in only once it opens. Each dialog is created fresh
 * with the connection and setup current at that moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using KComm.Connections;
using KMain;
using KMain.KControls;
using WindowsManager;

namespace MV5
{
    /// <summary>
    /// The main window. It creates the view parts, hands them to the DeviceController, and gives
    /// each job one menu or tool item that calls the controller or opens a dialog.
    /// </summary>
    public class MV6Main : Form
    {
        /// <summary>
        /// Null until the first successful Connect and replaced by each later one. It is closed on
        /// disconnect and when the form closes.
        /// </summary>
        internal Connection connection;
        internal DeviceController controller;
        /// <summary>
        /// The view fields are created at declaration because the constructor passes them by ref to
        /// the DeviceController once they are placed on the form.
        /// </summary>
        internal WindowsManager.WindowManager windowManager = new WindowsManager.WindowManager();
        internal LayerManager layerManager = new LayerManager();
        internal KPushLabelList inputList = new KPushLabelList();
        internal KPushLabelList windowList = new KPushLabelList();
        internal KToolStripButton freezeButton = new KToolStripButton("Freeze");
        internal KToolStripButton visibleButton = new KToolStripButton("Blank");
        internal KToolStripButton blankAllButton = new KToolStripButton("Blank all");
        internal Label status = new Label();
        internal ToolStripTextBox addressBox = new ToolStripTextBox();
        internal ToolStripComboBox resolutionBox = new ToolStripComboBox();
        internal MenuStrip menu = new MenuStrip();
        /// <summary>
        /// Kept as a field so Connect can enable it after a connection opens.
        /// </summary>
        private ToolStripMenuItem propertiesMenu;

        public MV6Main()
        {
            this.Text = "MV5 Controller";
            this.ClientSize = new Size(1000, 780);

            ToolStrip tools = new ToolStrip();
            addressBox.Text = "127.0.0.1:5000";
            addressBox.Width = 140;
            tools.Items.Add(addressBox);
            // Connect returns null on success, which ShowResult ignores, so only a failure text
            // produces a dialog.
            tools.Items.Add(new ToolStripButton("Connect", null, delegate { ShowResult(Connect(addressBox.Text)); }));
            tools.Items.Add(new ToolStripSeparator());
            foreach (KToolStripButton button in new KToolStripButton[] { freezeButton, visibleButton, blankAllButton })
            {
                // With CheckOnClick the button flips its Checked state before Click is raised, so
                // each handler below reads the new state.
                button.CheckOnClick = true;
                tools.Items.Add(button);
            }
            // The freeze button is checked while the window is not frozen, as LoadSetup shows it.
            freezeButton.Click += delegate { controller.freezeWindow(!freezeButton.Checked); };
            // The button reads "Blank", so checked means blank and the state is passed straight
            // through.
            visibleButton.Click += delegate { controller.blankWindow(visibleButton.Checked); };
            blankAllButton.Click += delegate { controller.UpdateAllWindowsBlank(blankAllButton.Checked); };
            tools.Items.Add(new ToolStripSeparator());
            List<string> resolutions = new List<string>();
            // The list is filled through the ref argument. The selected text is mapped back to an
            // index by GetIndexFromString rather than by the combo's SelectedIndex.
            ResolutionDictionary.GetListOfResolutions(ref resolutions);
            resolutionBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resolutionBox.Items.AddRange(resolutions.ToArray());
            resolutionBox.SelectedIndexChanged += delegate { controller.setOutputResolution(ResolutionDictionary.GetIndexFromString(resolutionBox.Text)); };
            tools.Items.Add(resolutionBox);

            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Open setup...", null, delegate { OpenSetupFile(); });
            file.DropDownItems.Add("Save setup...", null, delegate { SaveSetupFile(); });
            ToolStripMenuItem device = new ToolStripMenuItem("Device");
            device.DropDownItems.Add("Read from device", null, delegate { controller.RefreshView(); });
            ToolStripMenuItem store = new ToolStripMenuItem("Store setup");
            ToolStripMenuItem recall = new ToolStripMenuItem("Recall setup");
            // Ten stored setups, numbered 0 to 9, each with a store item and a recall item.
            for (int i = 0; i < 10; i++)
            {
                // The copy is needed because the delegates capture a variable and a for loop
                // shares one variable across its passes. Without the copy, every item would pass
                // the loop's final value, 10.
                int setup = i;
                store.DropDownItems.Add(i.ToString(), null, delegate { controller.StoreSetup(setup); });
                recall.DropDownItems.Add(i.ToString(), null, delegate { controller.RecallSetup(setup); });
            }
            device.DropDownItems.Add(store);
            device.DropDownItems.Add(recall);
            ToolStripMenuItem takeMode = new ToolStripMenuItem("Take mode");
            takeMode.CheckOnClick = true;
            // Take mode only sets a flag on the controller; the separate Take item below calls
            // UpdateView.
            takeMode.Click += delegate { controller.isInTakeMode = takeMode.Checked; };
            device.DropDownItems.Add(takeMode);
            device.DropDownItems.Add("Take", null, delegate { controller.UpdateView(); });
            ToolStripMenuItem layout = new ToolStripMenuItem("Layout");
            layout.DropDownItems.Add("Quad", null, delegate { controller.quadWindow(); });
            layout.DropDownItems.Add("Full", null, delegate { controller.fullWindow(); });
            layout.DropDownItems.Add("Two windows", null, delegate { controller.splitTwoWindow(); });
            ToolStripMenuItem background = new ToolStripMenuItem("Background");
            background.DropDownItems.Add("Colour...", null, delegate { ChooseBackgroundColor(); });
            ToolStripMenuItem dvi = new ToolStripMenuItem("DVI");
            dvi.CheckOnClick = true;
            dvi.Click += delegate { controller.setBackgroundDVI(dvi.Checked); };
            ToolStripMenuItem freeze = new ToolStripMenuItem("Freeze");
            freeze.CheckOnClick = true;
            freeze.Click += delegate { controller.setBackgroundFreeze(freeze.Checked); };
            ToolStripMenuItem crop = new ToolStripMenuItem("Crop preview");
            crop.CheckOnClick = true;
            // The crop setting is sent as 1 or 0 rather than as a bool.
            crop.Click += delegate { controller.setCropPreview(crop.Checked ? 1 : 0); };
            background.DropDownItems.AddRange(new ToolStripItem[] { dvi, freeze, crop });
            propertiesMenu = new ToolStripMenuItem("Properties");
            // Each click builds a new dialog, so it always gets the current connection and setup.
            propertiesMenu.DropDownItems.Add("Image properties...", null, delegate { CreateImageProps().ShowDialog(this); });
            propertiesMenu.DropDownItems.Add("Chroma key...", null, delegate { CreateChromaKey().ShowDialog(this); });
            propertiesMenu.DropDownItems.Add("Display effects...", null, delegate { CreateEffects().ShowDialog(this); });
            propertiesMenu.DropDownItems.Add("Advanced properties...", null, delegate { CreateOutputProps().ShowDialog(this); });
            // The dialogs send through the connection, so they open once there is one.
            propertiesMenu.Enabled = false;
            menu.Items.AddRange(new ToolStripItem[] { file, device, layout, background, propertiesMenu });

            // Fixed pixel layout inside the 1000 by 780 client area. The top 60 pixels are left
            // for the docked menu and tool strip.
            windowManager.Location = new Point(10, 60);
            windowList.Location = new Point(500, 60);
            windowList.Size = new Size(490, 80);
            layerManager.Location = new Point(500, 160);
            layerManager.Size = new Size(388, 150);
            inputList.Location = new Point(10, 520);
            inputList.Size = new Size(980, 220);
            // The active window is read from the controller's setup at click time, so the input
            // goes to whichever window is active then.
            inputList.inputClick += delegate(int input) { controller.UpdateInputChange(controller.GetSetup().ActiveWindow, input); };
            inputList.inputDoubleClick += delegate(int input) { OpenInputProperties(input); };
            status.Location = new Point(10, 750);
            status.Size = new Size(980, 20);
            // The menu is added last, so it docks topmost with the tool strip below it.
            this.Controls.AddRange(new Control[] { windowManager, windowList, layerManager, inputList, status, tools, menu });
            this.MainMenuStrip = menu;

            // Created after the handlers above are attached. The delegates read the controller
            // field only when they run, so this order holds as long as none of them fires before
            // this line.
            controller = new DeviceController(null, ref windowManager, ref layerManager, ref inputList, ref windowList,
                                              ref freezeButton, ref visibleButton, ref blankAllButton, ref status);
            // Subscribed before Init so a disconnect raised from then on is handled.
            controller.DeviceDisconnected += new EventHandler(controller_DeviceDisconnected);
            controller.Init();
        }

        /// <summary>
        /// Opens a connection to "host:port", hands it to the controller and reads the device.
        /// Returns null, or the message of the failure.
        /// </summary>
        internal string Connect(string address)
        {
            int colon = address.LastIndexOf(':');
            int port;
            if (colon < 0 || !int.TryParse(address.Substring(colon + 1), out port))
                return "Enter the device address as host:port";
            Connection next = new Connection(address.Substring(0, colon), port);
            // The controller's reply handler is attached before Open, so replies reach it from the
            // moment the connection opens.
            next.DataReceived += new Connection.DataReceivedHandler(controller.p3k_dataReceived);
            string error = next.Open();
            // On failure the previous connection stays in use and the new one is dropped. The old
            // one is closed only after the new one has opened.
            if (error != null)
                return error;
            if (connection != null)
                connection.Close();
            connection = next;
            controller.SetConnection(connection);
            // Enabled here because the property dialogs send through the connection.
            propertiesMenu.Enabled = true;
            status.Text = "Connected to " + address;
            // Reads the device so the view matches the newly connected device.
            controller.RefreshView();
            return null;
        }

        private void controller_DeviceDisconnected(object sender, EventArgs e)
        {
            // The closed connection is handed back to the controller rather than cleared.
            connection.Close();
            controller.SetConnection(connection);
            status.Text = "The device does not answer: disconnected";
        }

        internal string SaveSetup(string fileName)
        {
            // Returns CreateXml's text, which ShowResult treats as success when it is "OK".
            return DeviceSetup.CreateXml(fileName, controller.GetSetup());
        }

        internal string OpenSetup(string fileName)
        {
            DeviceSetup setup = controller.GetSetup();
            // The controller's current setup is passed by ref as the target of the read.
            string result = DeviceSetup.ReadXml(fileName, ref setup);
            // Only an "OK" result applies the read setup and asks the controller to refresh it.
            // Any other text is returned for ShowResult to display.
            if (result == "OK")
            {
                controller.SetSetup(setup);
                controller.setRefreshSetup(true);
            }
            return result;
        }

        private void SaveSetupFile()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Setup files (*.xml)|*.xml";
            if (dlg.ShowDialog(this) == DialogResult.OK)
                ShowResult(SaveSetup(dlg.FileName));
        }

        private void OpenSetupFile()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Setup files (*.xml)|*.xml";
            if (dlg.ShowDialog(this) == DialogResult.OK)
                ShowResult(OpenSetup(dlg.FileName));
        }

        private void ShowResult(string result)
        {
            // Null (from Connect) and "OK" (from the setup files) both mean success and show
            // nothing. Any other text is shown in a dialog.
            if (result != null && result != "OK")
                new MessageDialog("MV5", result, false).ShowDialog(this);
        }

        private void ChooseBackgroundColor()
        {
            ColorDialog dlg = new ColorDialog();
            // The dialog starts on the current background colour, so cancelling leaves it
            // unchanged.
            dlg.Color = controller.GetSetup().BckgColor;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                controller.setBckgColor(dlg.Color);
        }

        /// <summary>
        /// The window the dialogs open on: the active one, or the first when none is.
        /// </summary>
        private int DialogWindow()
        {
            // A negative active window is clamped to 0. For example, -1 gives window 0 and 2 stays
            // 2.
            return Math.Max(0, controller.GetSetup().ActiveWindow);
        }

        internal InputPropertiesForm CreateInputProperties(int input)
        {
            // The input must be a valid index into setup.Inputs. The dialog starts from that
            // input's stored label and icon file.
            DeviceSetup setup = controller.GetSetup();
            InputPropertiesForm dlg = new InputPropertiesForm();
            dlg.SetInput(input);
            dlg.SetConnection(connection);
            dlg.SetDeviceSetup(setup);
            dlg.InputLabel = setup.Inputs[input].Label;
            dlg.IconFileName = setup.Inputs[input].IconFileName;
            return dlg;
        }

        /// <summary>
        /// After OK the inputs list shows the new label and icon.
        /// </summary>
        internal void ApplyInputProperties(int input, InputPropertiesForm dlg)
        {
            // Reads the edited label and icon back from the dialog. It is called only after the
            // dialog returns OK.
            inputList.setLabel(input, dlg.InputLabel);
            inputList.setIcon(input, dlg._Icon);
        }

        private void OpenInputProperties(int input)
        {
            InputPropertiesForm dlg = CreateInputProperties(input);
            if (dlg.ShowDialog(this) == DialogResult.OK)
                ApplyInputProperties(input, dlg);
        }

        internal ImagePropsDlg CreateImageProps()
        {
            ImagePropsDlg dlg = new ImagePropsDlg();
            dlg.SetConnection(connection);
            dlg.SetSetup(controller.GetSetup());
            dlg.ActiveWindow = DialogWindow();
            return dlg;
        }

        internal ChromaKeyDlg CreateChromaKey()
        {
            ChromaKeyDlg dlg = new ChromaKeyDlg();
            dlg.SetConnection(connection);
            dlg.SetSetup(controller.GetSetup());
            dlg.ActiveWindow = DialogWindow();
            return dlg;
        }

        internal EffectsDlg CreateEffects()
        {
            // Unlike the other dialogs, the effects dialog gets only the connection, with no setup
            // or window.
            EffectsDlg dlg = new EffectsDlg();
            dlg.SetConnection(connection);
            return dlg;
        }

        internal OutputPropsDlg CreateOutputProps()
        {
            OutputPropsDlg dlg = new OutputPropsDlg();
            dlg.SetConnection(connection);
            dlg.SetSetup(controller.GetSetup());
            return dlg;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closes the device connection when the window closes, if one was opened.
            if (connection != null)
                connection.Close();
            base.OnFormClosed(e);
        }
    }
}
