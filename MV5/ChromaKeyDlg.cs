/*
 * Edits the chroma key thresholds (Y, U and V minimum and maximum, each 0 to 255) and the keyer
 * enable flag for one window of a connected device. On load it queues one-shot queries for that
 * window through the connection's cycle sender, and a 150 ms timer then copies the values held in
 * the DeviceSetup for that window into the sliders and checkbox. Slider and checkbox changes go
 * out as commands through SetValueToDevice, while ignoreEvents keeps the dialog's own writes to
 * those controls from being sent back. SetSetup and SetConnection must be called before the dialog
 * loads, or Load returns early and the refresh timer never starts.
 */
using System;
using System.Windows.Forms;
using KMain;
using KComm.Connections;
using KMain.KControls;



namespace MV5
{
    public partial class ChromaKeyDlg : KMain.KDialog
    {       
        /// <summary>
        /// Held true while the dialog writes controls itself (setLevel, Checked, nudChannel.Value),
        /// so the change handlers that fire from those writes send nothing to the device.
        /// </summary>
        bool                ignoreEvents      = false;
        /// <summary>
        /// Zero-based window index; nudChannel shows it one-based, so window 2 appears as 3 in a
        /// control limited to 1 through 4.
        /// </summary>
        int                 activeWindow      = 0;
        bool                singleWindow      = false;
        DeviceSetup         setup             = null;
        Connection          connect           = null;

        public int ActiveWindow
        {
            get { return activeWindow; }
            set { activeWindow = value; }
        }

        public bool SingleWindow
        {
            get { return singleWindow; }
            set { singleWindow = value; }
        }

        public void SetSetup(DeviceSetup setu)
        {
            setup = setu;
        }

        public void SetConnection(Connection conn)
        {
            connect = conn;
        }

        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread and can touch the controls
        /// directly.
        /// </summary>
        Timer refreshTimer = new Timer();

        public ChromaKeyDlg()
        {
            InitializeComponent();

            refreshTimer.Interval = 150;
            refreshTimer.Tick += new EventHandler(refreshTimer_Tick);
            // Stopping on close keeps ticks from reaching controls of a closed form.
            FormClosed += delegate { refreshTimer.Stop(); };

            // The wait cursor started here is ended by LoadValuesFromSetup once the device has
            // answered all six thresholds.
            InitSandClock();
            BeginSandClock(200, 5000);
        }

        private void ChromaKeyDlg_Load(object sender, EventArgs e)
        {
            if (connect == null)
                return;

            ignoreEvents = true;

            // For a nonzero activeWindow this differs from the designer default of 1, so
            // nudChannel_ValueChanged runs; it does not check ignoreEvents, so it restarts the
            // wait cursor and queues the queries before the next line queues them again.
            nudChannel.Value = activeWindow + 1;
            LoadValuesFromDevice();
            refreshTimer.Start();

            ignoreEvents = false;
        }

        /// <summary>
        /// Queries are sent with only the window index as parameter, unlike the set commands, which
        /// carry the value first.
        /// </summary>
        private void LoadValuesFromDevice()
        {
            if (connect == null)
                return;

            // Sending queries to get current window keyer values
            // ==================================================

            string[] strParams = { activeWindow.ToString() };

            try
            {
                // The sender is disabled before its queue is cleared and refilled, and enabled
                // again only after all seven queries and the 200 interval are in place.
                connect.CycleSender.setEnable(false);            
                connect.CycleSender.clearSendQueue();

                connect.CycleSender.setSingleCycle(true);
                connect.CycleSender.addCommandToSendQueue("KEYER_Y_MIN", strParams,  true);
                connect.CycleSender.addCommandToSendQueue("KEYER_U_MIN", strParams, true);
                connect.CycleSender.addCommandToSendQueue("KEYER_V_MIN", strParams, true);
                connect.CycleSender.addCommandToSendQueue("KEYER_Y_MAX", strParams, true);
                connect.CycleSender.addCommandToSendQueue("KEYER_U_MAX", strParams, true);
                connect.CycleSender.addCommandToSendQueue("KEYER_V_MAX", strParams, true);
                connect.CycleSender.addCommandToSendQueue("KEYER_ENABLE", strParams, true);
                connect.CycleSender.setSendInterval(200);
                connect.CycleSender.setEnable(true);
            }
            catch (Exception e)
            {
            }
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            LoadValuesFromSetup();
        }

        private void LoadValuesFromSetup()
        {
            if (setup == null)
                return;           

            ignoreEvents = true;

            bool bAllReady = true;

            // An ActiveWindow outside the range of setup.Windows throws here; the catch swallows
            // it and ignoreEvents is still reset below.
            try
            {
                // UNINITIALIZED means the device has not yet answered for this field, so the wait
                // cursor stays up; ERROR means the value is unavailable and the slider is disabled
                // instead of set.
                if (setup.Windows[ActiveWindow].Keyer_YMin == (int)ParamValue.UNINITIALIZED)
                {
                    bAllReady = false;
                }
                else if (setup.Windows[ActiveWindow].Keyer_YMin == (int)ParamValue.ERROR)
                {
                    kSliderYMin.IsEnabled = false;
                }
                else
                {
                    kSliderYMin.IsEnabled = true;
                    kSliderYMin.setLevel(setup.Windows[ActiveWindow].Keyer_YMin);
                }

                if (setup.Windows[ActiveWindow].Keyer_UMin == (int)ParamValue.UNINITIALIZED)
                {
                    bAllReady = false;
                }
                else if (setup.Windows[ActiveWindow].Keyer_UMin == (int)ParamValue.ERROR)
                {
                    kSliderUMin.IsEnabled = false;
                }
                else
                {
                    kSliderUMin.IsEnabled = true;
                    kSliderUMin.setLevel(setup.Windows[ActiveWindow].Keyer_UMin);
                }

                if (setup.Windows[ActiveWindow].Keyer_VMin == (int)ParamValue.UNINITIALIZED)
                {
                    bAllReady = false;
                }
                else if (setup.Windows[ActiveWindow].Keyer_VMin == (int)ParamValue.ERROR)
                {
                    kSliderVMin.IsEnabled = false;
                }
                else
                {
                    kSliderVMin.IsEnabled = true;
                    kSliderVMin.setLevel(setup.Windows[ActiveWindow].Keyer_VMin);
                }

                // The enable flag is copied on every tick with no UNINITIALIZED or ERROR check;
                // ignoreEvents keeps its CheckedChanged from sending it back.
                cbKeyerEnable.Checked = setup.Windows[ActiveWindow].Keyer_enable;

                if (setup.Windows[ActiveWindow].Keyer_YMax == (int)ParamValue.UNINITIALIZED)
                {
                    bAllReady = false;
                }
                else if (setup.Windows[ActiveWindow].Keyer_YMax == (int)ParamValue.ERROR)
                {
                    kSliderYMax.IsEnabled = false;
                }
                else
                {
                    kSliderYMax.IsEnabled = true;
                    kSliderYMax.setLevel(setup.Windows[ActiveWindow].Keyer_YMax);
                }

                if (setup.Windows[ActiveWindow].Keyer_UMax == (int)ParamValue.UNINITIALIZED)
                {
                    bAllReady = false;
                }
                else if (setup.Windows[ActiveWindow].Keyer_UMax == (int)ParamValue.ERROR)
                {
                    kSliderUMax.IsEnabled = false;
                }
                else
                {
                    kSliderUMax.IsEnabled = true;
                    kSliderUMax.setLevel(setup.Windows[ActiveWindow].Keyer_UMax);
                }

                if (setup.Windows[ActiveWindow].Keyer_VMax == (int)ParamValue.UNINITIALIZED)
                {
                    bAllReady = false;
                }
                else if (setup.Windows[ActiveWindow].Keyer_VMax == (int)ParamValue.ERROR)
                {
                    kSliderVMax.IsEnabled = false;
                }
                else
                {
                    kSliderVMax.IsEnabled = true;
                    kSliderVMax.setLevel(setup.Windows[ActiveWindow].Keyer_VMax);
                }

                // The wait cursor ends only once none of the six thresholds is still
                // UNINITIALIZED; the enable flag is not checked here.
                if(bAllReady == true)
                    EndSandClock();
            }
            catch(Exception e)
            {            
            }

            // Reset after the try so that an exception cannot leave every handler muted.
            ignoreEvents = false;
        }

        private void SetValueToDevice(string commandName, string value)
        {
            if (ignoreEvents == true || connect == null)
                return;

            // The refresh is paused around the send so that a tick cannot overwrite the control
            // with a stale stored value while the change is going out. It is started again only
            // if it was running, so a pause held by a slider drag lasts until the mouse is up.
            bool refreshing = refreshTimer.Enabled;
            refreshTimer.Stop();

            // For example, dragging the Y minimum slider to 40 on window 1 sends KEYER_Y_MIN with
            // parameters "40" and "1".
            string[] strParams = new string[] { value, activeWindow.ToString() };
            connect.SendCommand(commandName, strParams, false);

            if (refreshing)
                refreshTimer.Start();
        }

        /// <summary>
        /// Each slider handler maps its slider to one command name; the level is sent as a decimal
        /// string.
        /// </summary>
        private void kSliderYMin_levelValueChange(int level)
        {
            SetValueToDevice("KEYER_Y_MIN", level.ToString());
        }

        private void kSliderUMin_levelValueChange(int level)
        {
            SetValueToDevice("KEYER_U_MIN", level.ToString());
        }

        private void kSliderVMin_levelValueChange(int level)
        {
            SetValueToDevice("KEYER_V_MIN", level.ToString());
        }

        private void kSliderYMaxl_levelValueChange(int level)
        {
            SetValueToDevice("KEYER_Y_MAX", level.ToString());
        }

        private void kSliderUMax_levelValueChange(int level)
        {
            SetValueToDevice("KEYER_U_MAX", level.ToString());
        }

        private void kSliderVMax_levelValueChange(int level)
        {
            SetValueToDevice("KEYER_V_MAX", level.ToString());
        }

        /// <summary>
        /// Closing raises FormClosed, which stops the refresh timer.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void nudChannel_ValueChanged(object sender, EventArgs e)
        {
            // Maps the 1 to 4 control value back to a zero-based index, e.g. 3 becomes window 2.
            activeWindow = (int)nudChannel.Value - 1;

            // The wait cursor is restarted because the new window's values come in only through
            // later timer ticks.
            InitSandClock();
            BeginSandClock(200,5000);

            LoadValuesFromDevice();
        }

        private void checkBoxKeyerEnable_CheckedChanged(object sender, EventArgs e)
        {
            // The device takes the flag as "1" or "0".
            SetValueToDevice("KEYER_ENABLE", cbKeyerEnable.Checked == true ? "1" : "0");
        }

        private void kSliderAll_MouseDown(object sender, MouseEventArgs e)
        {
            // Shared by all six sliders: ticks are held off during a drag so stored values do not
            // pull the slider back while the user moves it.
            refreshTimer.Stop();
        }

        private void kSliderAll_MouseUp(object sender, MouseEventArgs e)
        {
            // Restarts the timer whatever its state before the press.
            refreshTimer.Start();
        }
    }
}
