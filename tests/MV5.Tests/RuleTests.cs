/*
 * Checks the rules beneath the main window's actions without a device. Replies are passed straight
 * into the controller's p3k_dataReceived. Layer lists go through DeviceSetup's getters and
 * setters, files through ReadXml, resolutions through ResolutionDictionary lookups, and stored
 * thousandths and percent through LoadSetup into preview pixels.
 */
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace MV5.Tests
{
    /// <summary>
    /// The rules the main window's jobs rest on: reply parsing, layers, setup files, resolutions
    /// and the setup's units.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The tolerance is one preview pixel in x (4) and just over one in y (3), which covers
        /// rounding through the 470 by 450 preview.
        /// </summary>
        private static void Near(Point expected, Point actual)
        {
            Assert.InRange(actual.X, expected.X - 4, expected.X + 4);
            Assert.InRange(actual.Y, expected.Y - 3, expected.Y + 3);
        }

        [Fact]
        public void RepliesWithErrorsOrBadFieldsLeaveTheSetupAlone()
        {
            using (MV6Main main = new MV6Main())
            {
                DeviceSetup setup = main.controller.GetSetup();
                List<Point> positions = setup.Windows.ConvertAll(w => w.Position);
                // Each bad reply must be ignored: an error reply, a non-numeric value, window
                // index 9 beyond the four windows, and a reply with too few fields.
                main.controller.p3k_dataReceived(new[] { "ERR 003" }, "WINDOW_LABEL", 1);
                main.controller.p3k_dataReceived(new[] { "GET", "01", "abc", "1" }, "WIN_POS_X", 1);
                main.controller.p3k_dataReceived(new[] { "GET", "01", "500", "9" }, "WIN_POS_X", 1);
                main.controller.p3k_dataReceived(new[] { "GET", "01" }, "WIN_POS_Y", 1);
                Assert.Equal("Label 2", setup.Windows[1].Label);
                Assert.Equal(positions, setup.Windows.ConvertAll(w => w.Position));

                // A layer of 0 blanks window 2. Layer 1 for window 3 makes it the active window
                // and puts it at the top layer, 3 of four.
                main.controller.p3k_dataReceived(new[] { "GET", "01", "0", "2" }, "WINDOW_LAYER", 1);
                main.controller.p3k_dataReceived(new[] { "GET", "01", "1", "3" }, "WINDOW_LAYER", 1);
                Assert.True(setup.Windows[2].Blank);
                Assert.Equal(0, setup.Windows[2].Layer);
                Assert.Equal(3, setup.ActiveWindow);
                Assert.Equal(3, setup.Windows[3].Layer);
            }
        }

        [Fact]
        public void BlankWindowsTakeTheLowestLayers()
        {
            DeviceSetup setup = new DeviceSetup(4, 16);
            int[] layers = { 3, 0, 2, 1 };
            for (int i = 0; i < 4; i++)
                setup.Windows[i].Layer = layers[i];
            setup.Windows[3].Blank = true;
            // Window 3 is blank, so it drops from layer 1 to 0, and window 1 moves up from 0 to 1.
            // Windows 0 and 2 keep layers 3 and 2.
            Assert.Equal(new List<int> { 3, 1, 2, 0 }, setup.GetWindowsLayers());

            // Entry i names the window placed at layer i: window 2 gets layer 0, window 0 gets 1,
            // window 3 gets 2 and window 1 gets 3.
            setup.SetWindowsLayers(new List<int> { 2, 0, 3, 1 });
            Assert.Equal(new[] { 1, 3, 0, 2 }, setup.Windows.ConvertAll(w => w.Layer).ToArray());
        }

        [Fact]
        public void AFailedReadKeepsTheSetup()
        {
            DeviceSetup setup = new DeviceSetup(4, 16);
            DeviceSetup kept = setup;
            // setup is passed by ref, yet a failed read must not replace it.
            Assert.NotEqual("OK", DeviceSetup.ReadXml("/nonexistent/setup.xml", ref setup));
            Assert.Same(kept, setup);
        }

        [Fact]
        public void ResolutionsFindTheFirstMatchAndMinusOneForUnknownValues()
        {
            // Both strings share one size, so only the exact string tells them apart.
            Assert.Equal(47, ResolutionDictionary.GetIndexFromString("1440x900/60 reduced blanking"));
            Assert.Equal(48, ResolutionDictionary.GetIndexFromString("1440x900/60"));
            Assert.Equal(5, ResolutionDictionary.GetIndexFromSize(new Size(1920, 1080)));
            Assert.Equal(-1, ResolutionDictionary.GetIndexFromString("4096x2160/60"));
            Assert.Equal(-1, ResolutionDictionary.GetIndexFromSize(new Size(1, 1)));
            // An index with no entry gives an empty size rather than throwing.
            Assert.Equal(new Size(0, 0), ResolutionDictionary.GetSizeFromIndex(55));
        }

        [Fact]
        public void LoadSetupTurnsThousandthsAndPercentIntoPixels()
        {
            using (MV6Main main = new MV6Main())
            {
                DeviceSetup setup = main.controller.GetSetup();
                setup.OutputResolution = new Size(1920, 1080);
                setup.Windows[1].Position = new Point(500, 250);
                setup.Windows[1].Size = new Size(-50, -75);
                // With size 0 and the aspect lock on, the expected sizes fill the output's width
                // for a ratio of 25 and its height for -25.
                setup.Windows[2].AspectEnable = true;
                setup.Windows[2].Size = new Size(0, 0);
                setup.Windows[2].AspectRatio = 25;
                setup.Windows[3].AspectEnable = true;
                setup.Windows[3].Size = new Size(0, 0);
                setup.Windows[3].AspectRatio = -25;
                main.controller.LoadSetup();
                // The preview is 470 by 450 pixels, so a pixel of it is about 4 by 2.4 of the output.
                Near(new Point(960, 270), main.windowManager.getWindowsLocation(1));
                Near(new Point(960, 270), (Point)main.windowManager.getWindowsSize(1));
                Near(new Point(1920, 864), (Point)main.windowManager.getWindowsSize(2));
                Near(new Point(1440, 1080), (Point)main.windowManager.getWindowsSize(3));
            }
        }
    }
}
