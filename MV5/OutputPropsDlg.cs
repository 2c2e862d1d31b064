/*
 * Shows five device settings (LCD brightness, sleep-mode brightness, no-signal mode and the analog
 * HD and SD output formats) and sends the user's changes back. SetConnection and SetSetup have to
 * be called before the form loads. Load then queues one round of read commands on the connection's
 * CycleSender. A timer copies the shared DeviceSetup values into the controls on each tick, and
 * every control handler both sends a command and writes the new value into that same DeviceSetup.
 * ignoreEvents marks the spans where the code itself is filling controls, so those changes are not
 * sent back to the device.
 */
namespace MV5
{
    using System;
    using System.Windows.Forms;
    using KComm;
    using KComm.Connections;
    using KMain;
    using KMain.KControls;
    using MV5.Properties;
    using System.Threading;



    public partial class OutputPropsDlg : KMain.KDialog
    {
        /// <summary>
        /// True while LoadValuesFromSetup or Load is running; SetValueToDevice sends nothing while
        /// it is set.
        /// </summary>
        bool ignoreEvents = false;

        /// <summary>
        /// Read on every refresh tick and written by each control handler, so a change the user
        /// makes stays shown until the device reports a different value.
        /// </summary>
        DeviceSetup setup = null;
        
        KComm.Connections.Connection connect;

        

        /// <summary>
        /// Must be called before the dialog is shown, because the refresh does nothing while this
        /// is null.
        /// </summary>
        public void SetSetup(DeviceSetup setu)
        {
            this.setup = setu;
        }

        /// <summary>
        /// Must be set before Load runs; with no connection, Load neither queries the device nor
        /// starts the refresh timer.
        /// </summary>
        public void SetConnection(KComm.Connections.Connection conn)
        {
            this.connect = conn;
        }

        /// <summary>
        /// A Forms timer fires on the UI thread, so its tick can set the controls directly.
        /// </summary>
        System.Windows.Forms.Timer refreshTimer = new System.Windows.Forms.Timer();

        public OutputPropsDlg():base()
        {
            InitializeComponent();
           this.kComboHDFormat.InitItems();
           this.kComboAnalogSDFormat.InitItems();
           this.kComboNoInputHandle.InitItems();
            // A new refresh every 150 ms, against the 200 ms gap the query sender uses between
            // commands.
            refreshTimer.Interval = 150;
            refreshTimer.Tick += new EventHandler(refreshTimer_Tick);
            // Stops refreshes once the form is gone, so no tick touches closed controls.
            this.FormClosed += delegate { refreshTimer.Stop(); };
            InitSandClock();
            // The busy indicator started here is ended in LoadValuesFromSetup once every value has
            // arrived.
            this.BeginSandClock(200,5000);
        }

        private void OutputPropsDlg_Load(object sender, EventArgs e)
        {
            if (this.connect == null)
            {
                return;
            }

            this.ignoreEvents = true;

            // This only queues the device queries; their results are displayed later by the timer
            // ticks.
            this.LoadValuesFromDevice();

            refreshTimer.Start();
             

            this.ignoreEvents = false;
        }

        private void LoadValuesFromDevice()
        {
            if (this.connect == null)
            {
                return;
            }

            try
            {
                // The sender is switched off while its queue is cleared and refilled, and switched
                // on again only after the new interval is set.
                this.connect.CycleSender.setEnable(false);

                this.connect.CycleSender.clearSendQueue();

                // Single-cycle mode sends the five queries once each instead of repeating them.
                this.connect.CycleSender.setSingleCycle(true);

                this.connect.CycleSender.addCommandToSendQueue("LCD_BRIGHTNESS", true);
                this.connect.CycleSender.addCommandToSendQueue("SLEEP_LCD_BRIGHTNESS", true);
                this.connect.CycleSender.addCommandToSendQueue("NO_INPUT_MODE", true);
                this.connect.CycleSender.addCommandToSendQueue("ANALOG_HD_OUTPUT", true);
                this.connect.CycleSender.addCommandToSendQueue("ANALOG_SD_OUTPUT", true);

                this.connect.CycleSender.setSendInterval(200);

                this.connect.CycleSender.setEnable(true);
            }
            catch (Exception ex) { };
        }

        void refreshTimer_Tick(object sender, EventArgs e)
        {
            LoadValuesFromSetup();
        }


        private void LoadValuesFromSetup()
        {
            if (this.setup == null)
            {
                return;
            }

            this.ignoreEvents = true;

            Boolean goodInfo = true;

            try
            {
                // UNINITIALIZED means the device has not yet answered for this value: the dialog
                // stays busy and the next tick reads it again. ERROR disables the control instead,
                // and anything else is shown.
                if (this.setup.LCD_Brightness == (int)ParamValue.UNINITIALIZED)
                {
                    goodInfo = false;
                }
                else if (this.setup.LCD_Brightness == (int)ParamValue.ERROR)
                {
                    this.kSliderBrightness.IsEnabled = false;
                }
                else
                {
                    this.kSliderBrightness.IsEnabled = true;
                    // The slider runs 0..100, while the device value is 100 lower. For example, a
                    // stored brightness of -40 gives slider level 60; the level handler subtracts
                    // the 100 again.
                    this.kSliderBrightness.setLevel(this.setup.LCD_Brightness + 100);
                }
                if (this.setup.Sleep_LCD_Brightness == (int)ParamValue.UNINITIALIZED)
                {
                    goodInfo = false;
                }
                else if (this.setup.Sleep_LCD_Brightness == (int)ParamValue.ERROR)
                {
                    this.kSliderSleepBrightness.IsEnabled = false;
                }
                else
                {
                    this.kSliderSleepBrightness.IsEnabled = true;
                    this.kSliderSleepBrightness.setLevel(this.setup.Sleep_LCD_Brightness + 100);
                }
                if (this.setup.NoInputHandleMode == (int)ParamValue.UNINITIALIZED)
                {
                    goodInfo = false;
                }
                else if (this.setup.NoInputHandleMode == (int)ParamValue.ERROR)
                {
                    this.kComboNoInputHandle.IsEnabled = false;
                }
                else
                {
                    this.kComboNoInputHandle.IsEnabled = true;
                    // The value is used as a list index in the order the items were added, so 3
                    // selects "Freeze last picture".
                    this.kComboNoInputHandle.setSelectedItem(this.setup.NoInputHandleMode, false);
                }
                if (this.setup.AnalogSDOutputformat == (int)ParamValue.UNINITIALIZED)
                {
                    goodInfo = false;
                }
                else if (this.setup.AnalogSDOutputformat == (int)ParamValue.ERROR)
                {
                    this.kComboAnalogSDFormat.IsEnabled = false;
                }
                else
                {
                    this.kComboAnalogSDFormat.IsEnabled = true;
                    // Index 1 selects "Three outputs CVBS".
                    this.kComboAnalogSDFormat.setSelectedItem(this.setup.AnalogSDOutputformat, false);
                }
                if (this.setup.AnalogHDOutputformat == (int)ParamValue.UNINITIALIZED)
                {
                    goodInfo = false;
                }
                else if (this.setup.AnalogHDOutputformat == (int)ParamValue.ERROR)
                {
                    this.kComboHDFormat.IsEnabled = false;
                }
                else
                {
                    this.kComboHDFormat.IsEnabled = true;
                    // Index 4 selects "YUV tri-sync".
                    this.kComboHDFormat.setSelectedItem(this.setup.AnalogHDOutputformat, false);
                }
                // The busy indicator ends only once all five values have arrived; a single
                // UNINITIALIZED keeps it running.
                if (goodInfo)
                {
                    this.EndSandClock();
                }
            }
            catch (Exception ex) { };

            this.ignoreEvents = false;
        }

        /// <summary>
        /// Sends one named command with a single argument, unless the code is filling controls or
        /// there is no connection.
        /// </summary>
        private void SetValueToDevice(string commandName, string value)
        {
            if (this.ignoreEvents == true || this.connect == null)
            {
                return;
            }

            // Stopping the timer around the send keeps a tick from putting the old device value
            // back into the control being changed. It is started again only if it was running, so
            // a pause held by a slider drag lasts until the mouse is up.
            bool refreshing = this.refreshTimer.Enabled;
            this.refreshTimer.Stop();
            
            this.connect.SendCommand(commandName, new string[] { value }, false);

            if (refreshing)
            {
                this.refreshTimer.Start();
            }
        }

        /// <summary>
        /// Closing the form also stops the refresh timer, through the FormClosed handler set up in
        /// the constructor.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

      
        

        private void kSliderBrightness_levelValueChange_1(int level)
        {
            // Converts back from slider scale to the device value, so level 60 sends "-40". The
            // setup copy is updated as well, so the next tick shows the same value.
            this.SetValueToDevice("LCD_BRIGHTNESS", (level - 100).ToString());
            this.setup.LCD_Brightness = level - 100;
        }

        private void kSliderSleepBrightness_levelValueChange(int level)
        {
            // Uses the same 100 offset as the main brightness slider.
            this.SetValueToDevice("SLEEP_LCD_BRIGHTNESS", (level - 100).ToString());
            this.setup.Sleep_LCD_Brightness = level - 100;
        }

        private void kComboHDFormat_SelectionChanged(object sender, string itemText)
        {
            // The selected index is sent as the value, which is the inverse of the index lookup
            // used in LoadValuesFromSetup.
            this.SetValueToDevice("ANALOG_HD_OUTPUT", this.kComboHDFormat.SelectedIndex.ToString());
            this.setup.AnalogHDOutputformat = this.kComboHDFormat.SelectedIndex;
            // Restarts the refresh that was stopped when the list opened; SetValueToDevice does
            // not restart it, because it was not running.
            this.refreshTimer.Start();
        }

        private void kComboAnalogSDFormat_SelectionChanged(object sender, string itemText)
        {
            this.SetValueToDevice("ANALOG_SD_OUTPUT", this.kComboAnalogSDFormat.SelectedIndex.ToString());
            this.setup.AnalogSDOutputformat = this.kComboAnalogSDFormat.SelectedIndex;
            this.refreshTimer.Start();
        }

        private void kComboNoInputHandle_SelectionChanged(object sender, string itemText)
        {
            this.SetValueToDevice("NO_INPUT_MODE", this.kComboNoInputHandle.SelectedIndex.ToString());
            this.setup.NoInputHandleMode = this.kComboNoInputHandle.SelectedIndex;
            this.refreshTimer.Start();
        }

        private void kSliderAll_MouseDown(object sender, MouseEventArgs e)
        {
            // While a slider is being dragged, ticks would reset its thumb to the stored value, so
            // refreshing pauses until the mouse is released.
            refreshTimer.Stop();
        }

        private void kSliderAll_MouseUp(object sender, MouseEventArgs e)
        {
            refreshTimer.Start();
        }

        /// <summary>
        /// Pausing while the list is open keeps a tick from replacing the selection the user is
        /// making.
        /// </summary>
        private void kComboAll_comboBoxpopdown()
        {
            refreshTimer.Stop();
        }
    }
}
