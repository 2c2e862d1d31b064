using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MV5.Tests
{
    /// <summary>
    /// The main window's jobs, driven through its items against the device stand-in.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Reads the window manager's private panel array, so a test can act on the preview panel
        /// that shows a given window.
        /// </summary>
        private static Panel WindowPanel(MV6Main main, int index)
        {
            return Ui.Field<Panel[]>(main.windowManager, "panels")[index];
        }

        /// <summary>
        /// Builds a single-click MouseEventArgs at x,y for the button and passes it to the named
        /// protected Control handler, such as OnMouseDown.
        /// </summary>
        private static void Mouse(Control control, string what, MouseButtons button, int x, int y)
        {
            Ui.Call(control, typeof(Control), what, new MouseEventArgs(button, 1, x, y, 0));
        }

        [Fact]
        public void ConnectingReadsTheDeviceLayoutLabelsAndResolution()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                DeviceSetup setup = main.controller.GetSetup();
                Assert.Equal(new Size(1920, 1080), setup.OutputResolution);
                Assert.Equal(new Point(500, 0), setup.Windows[1].Position);
                Assert.Equal(new Size(-50, -50), setup.Windows[3].Size);
                Assert.Equal("Window D", setup.Windows[3].Label);
                // Inputs are zero-based, so index 15 is the sixteenth input.
                Assert.Equal("Input 16", setup.Inputs[15].Label);
                Assert.Equal(new Size(1920, 1080), main.windowManager.getOutputSize());
                // (960,540) is half of 1920 by 1080, so window D's top-left corner sits at the
                // middle of the output.
                Assert.Equal(new Point(960, 540), main.windowManager.getWindowsLocation(3));
                Assert.Equal("Window D", main.windowList.Controls[3].Text);
                Assert.Equal("Input 16", main.inputList.Controls[15].Text);
            }
        }

        [Fact]
        public void MovingAndResizingAWindowReachesTheDevice()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                Panel panel = WindowPanel(main, 3);
                // Down, move and up share x = 100, so the panel moves only vertically and the sent
                // X position stays 500.
                Mouse(panel, "OnMouseDown", MouseButtons.Left, 100, 100);
                Mouse(panel, "OnMouseMove", MouseButtons.Left, 100, 159);
                Mouse(panel, "OnMouseUp", MouseButtons.Left, 100, 159);
                // 59 preview pixels of 450 are 131 of the output's 1000 thousandths.
                Assert.True(device.Got("#WIN_POS_X 500,3|WIN_POS_Y 631,3|WIN_SIZE_W -50,3|WIN_SIZE_H -50,3"));

                // Pressing 5 pixels inside the bottom-right corner grabs the resize corner rather
                // than the panel body.
                Mouse(panel, "OnMouseDown", MouseButtons.Left, panel.Width - 5, panel.Height - 5);
                Mouse(panel, "OnMouseMove", MouseButtons.Left, 470, 225);
                Mouse(panel, "OnMouseUp", MouseButtons.Left, 470, 225);
                // The resize first turns the aspect lock off for window 3, then sends the geometry
                // with width 0 while the height stays -50.
                Assert.True(device.Got("#ASPECT_ENABLE 0,3"));
                Assert.True(device.Got("#WIN_POS_X 500,3|WIN_POS_Y 631,3|WIN_SIZE_W 0,3|WIN_SIZE_H -50,3"));
            }
        }

        [Fact]
        public void SelectingAWindowRaisesItOnTheDeviceAndARefreshGoesOn()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                int before = device.Received.Count;
                // Starts a full read from the device and clicks window 1 while that read is still
                // running.
                Ui.Item(main, "Device", "Read from device").PerformClick();
                Panel panel = WindowPanel(main, 1);
                // A down and up with no move selects the panel without changing its geometry.
                Mouse(panel, "OnMouseDown", MouseButtons.Left, 100, 100);
                Mouse(panel, "OnMouseUp", MouseButtons.Left, 100, 100);
                Assert.True(device.Got("#WINDOW_LAYER 1,1"));
                // The refresh goes on to its last layer query even though the selection happened
                // in the middle of it.
                Assert.True(Ui.Until(() => device.Received.Skip(before).Contains("#WINDOW_LAYER? 3"), 20000));
                // Once the refresh has ended, window 1 is still the active window.
                Assert.Equal(1, main.controller.GetSetup().ActiveWindow);
            }
        }

        [Fact]
        public void LayoutsOfflineBlankTheWindowsTheyLeaveOut()
        {
            // Without a connection, layouts change only the local setup and the preview.
            using (MV6Main main = new MV6Main())
            {
                main.Show();
                DeviceSetup setup = main.controller.GetSetup();
                Ui.Item(main, "Layout", "Full").PerformClick();
                Assert.Equal(new[] { false, true, true, true }, setup.Windows.Select(w => w.Blank));
                Assert.Equal(main.windowManager.getOutputSize(), main.windowManager.getWindowsSize(0));
                Ui.Item(main, "Layout", "Two windows").PerformClick();
                Assert.Equal(new[] { false, false, true, true }, setup.Windows.Select(w => w.Blank));
                Ui.Item(main, "Layout", "Quad").PerformClick();
                Assert.Equal(new[] { false, false, false, false }, setup.Windows.Select(w => w.Blank));
                Assert.Equal(new Size(640, 360), main.windowManager.getWindowsSize(3));
            }
        }

        [Fact]
        public void LayoutsConnectedRecallTheDeviceSetups()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                DeviceSetup setup = main.controller.GetSetup();
                // When connected, a layout is not set locally but recalled from a device setup
                // slot. The setup changes only after the device's replies are read back, which is
                // why it is polled.
                Ui.Item(main, "Layout", "Full").PerformClick();
                Assert.True(device.Got("#RECALL_SETUP 3"));
                Assert.True(Ui.Until(() => setup.Windows.Select(w => w.Blank).SequenceEqual(new[] { false, true, true, true }), 15000));
                Ui.Item(main, "Layout", "Two windows").PerformClick();
                Assert.True(device.Got("#RECALL_SETUP 4"));
                // Setup 4 brings window 1 back, unblanked, at 500,500 thousandths.
                Assert.True(Ui.Until(() => setup.Windows[1].Position == new Point(500, 500) && !setup.Windows[1].Blank, 15000));
            }
        }

        [Fact]
        public void FreezeBlankAndBlankAllReachTheDevice()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                // The buttons act on the active window, which is 0 after connecting.
                main.freezeButton.PerformClick();
                Assert.True(device.Got("#FREEZE_WINDOW 1,0"));
                Assert.True(main.controller.GetSetup().Windows[0].Freeze);
                main.visibleButton.PerformClick();
                Assert.True(device.Got("#WINDOW_LAYER 0,0"));
                main.blankAllButton.PerformClick();
                Assert.True(device.Got("#BLANK *,0"));
            }
        }

        [Fact]
        public void ClickingAnInputSwitchesTheActiveWindow()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                Ui.Call(main.inputList.Controls[5], typeof(Control), "OnClick", EventArgs.Empty);
                Assert.True(device.Got("#WINDOW_SOURCE 5,0"));
            }
        }

        [Fact]
        public void ResolutionAndBackgroundReachTheDevice()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                // Setting SelectedItem is enough to send the resolution; no other click is needed.
                main.resolutionBox.SelectedItem = "720p/50";
                Assert.True(device.Got("#VIDEORESOLUTION 2"));
                // The colour is sent one channel at a time, and the test waits for the blue line
                // with its value of 30.
                main.controller.setBckgColor(Color.FromArgb(10, 20, 30));
                Assert.True(device.Got("#BACKGROUND_COLOR_BLUE 30"));
                Ui.Item(main, "Background", "DVI").PerformClick();
                Assert.True(device.Got("#BACKGROUND_DVI 1"));
                Ui.Item(main, "Background", "Freeze").PerformClick();
                Assert.True(device.Got("#BACKGROUND_FREEZE 1"));
                Ui.Item(main, "Background", "Crop preview").PerformClick();
                Assert.True(device.Got("#CROP_PREVIEW 1"));
            }
        }

        [Fact]
        public void AResolutionPickedOfflineKeepsThousandthsAndPercent()
        {
            using (MV6Main main = new MV6Main())
            {
                main.Show();
                // Offline, a new resolution resizes the output to 1280 by 720. Stored positions
                // stay in thousandths and sizes in negative percent, so they are not turned into
                // pixels.
                main.resolutionBox.SelectedItem = "720p/50";
                DeviceSetup.Window window = main.controller.GetSetup().Windows[1];
                Assert.Equal(new Size(1280, 720), main.windowManager.getOutputSize());
                Assert.Equal(new Point(500, 0), window.Position);
                Assert.Equal(new Size(-50, -50), window.Size);
            }
        }

        [Fact]
        public void AStoredSetupIsRecalled()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                DeviceSetup setup = main.controller.GetSetup();
                // Stores the current layout in slot 5, then changes it with Full (waiting until
                // window 3 is blanked), so the later recall can be seen to restore window 3.
                Ui.Item(main, "Device", "Store setup", "5").PerformClick();
                Assert.True(device.Got("#STORE_SETUP 5"));
                Ui.Item(main, "Layout", "Full").PerformClick();
                Assert.True(Ui.Until(() => setup.Windows[3].Blank, 15000));
                Ui.Item(main, "Device", "Recall setup", "5").PerformClick();
                Assert.True(device.Got("#RECALL_SETUP 5"));
                Assert.True(Ui.Until(() => !setup.Windows[3].Blank && setup.Windows[3].Position == new Point(500, 500), 15000));
            }
        }

        [Fact]
        public void TakeModeHoldsChangesUntilTakeSendsTheWholeSetup()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                Ui.Item(main, "Device", "Take mode").PerformClick();
                // Counts the lines so far, so that only lines sent while take mode holds changes
                // are checked.
                int before = device.Received.Count;
                Ui.Item(main, "Background", "DVI").PerformClick();
                main.blankAllButton.PerformClick();
                // Gives any change that was not held back a second to reach the device before the
                // check.
                Ui.Pump(1000);
                // Only handshake lines may arrive while changes are held.
                Assert.DoesNotContain(device.Received.Skip(before), l => !l.StartsWith("#HANDSHAKE"));
                Ui.Item(main, "Device", "Take").PerformClick();
                Assert.True(device.Got("#BACKGROUND_DVI 1"));
                // Take sends the whole setup, and the last input label is awaited with a longer
                // timeout because it comes late in that batch.
                Assert.True(device.Got("#INPUT_LABEL 15,Input 16", 20000));
            }
        }

        [Fact]
        public void SavedSetupOpensAgainAndAFailedOpenKeepsTheSetup()
        {
            // A GUID name keeps the file apart from other runs, and the finally block deletes it
            // even when an assert fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                using (MV6Main main = new MV6Main())
                {
                    main.Show();
                    main.controller.GetSetup().Windows[2].Label = "Stage";
                    Assert.Equal("OK", main.SaveSetup(file));
                    // Full and the new label change the setup after saving, so the open must
                    // restore both window 2's label and window 3's unblanked state.
                    Ui.Item(main, "Layout", "Full").PerformClick();
                    main.controller.GetSetup().Windows[2].Label = "Other";
                    Assert.Equal("OK", main.OpenSetup(file));
                    DeviceSetup opened = main.controller.GetSetup();
                    Assert.Equal("Stage", opened.Windows[2].Label);
                    Assert.False(opened.Windows[3].Blank);
                    Assert.True(Ui.Until(() => main.windowList.Controls[2].Text == "Stage", 3000));

                    Assert.NotEqual("OK", main.OpenSetup(file + ".missing"));
                    // A failed open leaves the same setup object in place, not an empty or partly
                    // read one.
                    Assert.Same(opened, main.controller.GetSetup());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AStoppedDeviceIsReportedDisconnected()
        {
            DeviceProcess device = new DeviceProcess();
            using (MV6Main main = Ui.Connected(device))
            {
                bool raised = false;
                main.controller.DeviceDisconnected += delegate { raised = true; };
                device.Dispose();
                Assert.True(Ui.Until(() => raised, 15000));
                Assert.False(main.connection.isConnected());
                Assert.Contains("disconnected", main.status.Text);
            }
        }
    }
}
