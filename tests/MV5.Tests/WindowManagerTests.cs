/*
 * Tests the preview control WindowManager and the layer strip LayerManager on their own, without a
 * main window or device. The preview is 470 by 450 pixels, and panel positions are read from its
 * private panel array. Mouse and paint handlers are invoked by reflection. The tests cover
 * layouts, scaling between output and preview, drag limits, painting, panel order, the freeze
 * overlay, zoom and reordering in the layer strip.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using WindowsManager;
using Xunit;

namespace MV5.Tests
{
    public class WindowManagerTests
    {
        /// <summary>
        /// Adds the given number of ordinary panels; index i is the i-th panel added.
        /// </summary>
        private static WindowsManager.WindowManager Manager(int panels)
        {
            WindowsManager.WindowManager manager = new WindowsManager.WindowManager();
            for (int i = 0; i < panels; i++)
                manager.addPanel();
            return manager;
        }

        private static Rectangle Bounds(WindowsManager.WindowManager manager, int index)
        {
            return Ui.Field<Panel[]>(manager, "panels")[index].Bounds;
        }

        private static void Mouse(Control control, string what, int x, int y)
        {
            Ui.Call(control, typeof(Control), what, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void LayoutsPlaceThePanelsTheyName()
        {
            WindowsManager.WindowManager manager = Manager(6);
            manager.quad();
            // Quad puts panel 3 in the bottom-right quarter of the 470 by 450 preview.
            Assert.Equal(new Rectangle(235, 225, 235, 225), Bounds(manager, 3));
            manager.split();
            Assert.Equal(new Rectangle(0, 0, 470, 450), Bounds(manager, 0));
            Assert.Equal(new Rectangle(235, 225, 235, 225), Bounds(manager, 1));
            manager.splitEqually();
            Assert.Equal(new Rectangle(235, 0, 235, 450), Bounds(manager, 1));
            manager.picturePlusPicture();
            Assert.Equal(new Rectangle(0, 0, 352, 450), Bounds(manager, 0));
            Assert.Equal(new Rectangle(352, 168, 117, 112), Bounds(manager, 1));
            manager.six();
            Assert.Equal(new Rectangle(0, 0, 313, 300), Bounds(manager, 0));
            Assert.Equal(new Rectangle(312, 300, 156, 150), Bounds(manager, 5));
            // Full maximizes the selected panel, so the index is set first.
            manager.setPanelIndex(2);
            manager.full();
            Assert.Equal(new Rectangle(0, 0, 470, 450), Bounds(manager, 2));
        }

        [Fact]
        public void AHigherPanelMaximumTakesMorePanels()
        {
            WindowsManager.WindowManager manager = new WindowsManager.WindowManager();
            // The maximum is raised before adding panels, so all twelve are taken.
            manager.MaxNumOfPanels = 12;
            for (int i = 0; i < 12; i++)
                manager.addPanel();
            manager.setWindowSize(11, 640, 360);
            Assert.Equal(new Size(640, 360), manager.getWindowsSize(11));

            LayerManager layers = new LayerManager();
            layers.MaxNumOfPanels = 12;
            layers.TransparentImage = new Bitmap(20, 40);
            layers.addPanels(12);
            Assert.Equal(11, layers.GetWindowLayer(11));
        }

        [Fact]
        public void AResizeDraggedPastTheEdgeStopsAtTheEdge()
        {
            WindowsManager.WindowManager manager = Manager(1);
            Panel panel = Ui.Field<Panel[]>(manager, "panels")[0];
            // The panel is placed 300 pixels in from each edge, leaving 170 by 150 before the
            // preview's edge.
            panel.Bounds = new Rectangle(300, 300, 100, 100);
            // Grabbing 5 pixels from the corner and moving 155 pixels past it would reach 250 by
            // 250, but the size is held to the space left.
            Mouse(panel, "OnMouseDown", 95, 95);
            Mouse(panel, "OnMouseMove", 250, 250);
            Assert.Equal(new Rectangle(300, 300, 170, 150), panel.Bounds);
        }

        [Fact]
        public void APanelWithAnImageIsNotPaintedOverWithAnotherPanel()
        {
            WindowsManager.WindowManager manager = Manager(2);
            Panel[] panels = Ui.Field<Panel[]>(manager, "panels");
            // Only panel 1 has an image. Panel 0 paints first, then the target is cleared to red
            // before panel 1 paints.
            manager.setImage(1, new Bitmap(8, 8));
            using (Bitmap target = new Bitmap(50, 50))
            using (Graphics g = Graphics.FromImage(target))
            {
                PaintEventArgs paint = new PaintEventArgs(g, new Rectangle(0, 0, 50, 50));
                Ui.Call(panels[0], typeof(Control), "OnPaint", paint);
                // The red stands for the image that panel 1 shows as its background.
                g.Clear(Color.Red);
                Ui.Call(panels[1], typeof(Control), "OnPaint", paint);
                // The centre pixel stays red, so panel 1's paint did not cover it with panel 0's
                // look.
                Assert.Equal(Color.Red.ToArgb(), target.GetPixel(25, 25).ToArgb());
            }
        }

        [Fact]
        public void SizesAndLocationsScaleBetweenOutputAndPreview()
        {
            WindowsManager.WindowManager manager = Manager(4);
            manager.setOutputSize(1280, 720);
            manager.setWindowSize(0, 640, 360);
            manager.setWindowLocation(0, 640, 360);
            // 640 of 1280 is half of 470, which is 235, and 360 of 720 is half of 450, which is
            // 225. The getters then scale back to output pixels.
            Assert.Equal(new Rectangle(235, 225, 235, 225), Bounds(manager, 0));
            Assert.Equal(new Size(640, 360), manager.getWindowsSize(0));
            Assert.Equal(new Point(640, 360), manager.getWindowsLocation(0));
            // Indexes outside the four panels give zero rather than throwing.
            Assert.Equal(new Size(0, 0), manager.getWindowsSize(7));
            Assert.Equal(new Point(0, 0), manager.getWindowsLocation(-1));
        }

        [Fact]
        public void FullyOrderedPanelsPutTheLastEntryOnTopAndSelectIt()
        {
            WindowsManager.WindowManager manager = Manager(4);
            manager.addZoomPanel();
            manager.FullyOrdered = true;
            // With full ordering, panels are stacked front to back in the reverse of the list, 2,
            // 1, 0, 3, and the last entry becomes selected.
            manager.OrderPanels(new List<int> { 3, 0, 1, 2 });
            Assert.Equal(2, manager.getPanelIndex());
            Panel[] panels = Ui.Field<Panel[]>(manager, "panels");
            Assert.Equal(new[] { panels[2], panels[1], panels[0], panels[3] }, manager.Controls.OfType<Panel>().Where(p => panels.Contains(p)));
            // The loading overlay and the zoom panels stay in the control, and a freeze shows the
            // overlay over the panels.
            Assert.Equal(7, manager.Controls.Count);
            manager.freeze(true, "Reading");
            // Freezing brings the loading overlay to index 0, the front of the control order.
            Assert.Same(Ui.Field<Panel>(manager, "pn_loading"), manager.Controls[0]);
        }

        [Fact]
        public void SemiTransparentPanelShowsItsTableColourAndMaximizes()
        {
            // Starts with no panels, so the semi-transparent panel becomes panel 0.
            WindowsManager.WindowManager manager = Manager(0);
            manager.Maximizable = true;
            manager.addSemiTransparentPanel();
            Panel panel = Ui.Field<Panel[]>(manager, "panels")[0];
            Assert.IsType<SemiTransparentPanel>(panel);
            Assert.Contains(panel, manager.Controls.Cast<Control>());
            Assert.True(panel.BackColor.A < 255);
            Assert.Equal(Color.FromArgb(0x16, 0x5c, 0x35).ToArgb() & 0xFFFFFF, panel.BackColor.ToArgb() & 0xFFFFFF);
            // With Maximizable set, a double click sizes the panel to the whole output.
            Ui.Call(panel, typeof(Control), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
            Assert.Equal(manager.getOutputSize(), manager.getWindowsSize(0));
        }

        [Fact]
        public void FreezeShowsTheOverlayTextAndAnEmptyTitleHidesIt()
        {
            // The manager is hosted in a shown form, since a control's Visible reports false while
            // its parent is not shown.
            using (Form form = new Form())
            {
                WindowsManager.WindowManager manager = Manager(1);
                form.Controls.Add(manager);
                form.Show();
                manager.freeze(true, "Reading");
                Assert.True(Ui.Field<Panel>(manager, "pn_loading").Visible);
                Assert.Equal("Reading", Ui.Field<Label>(manager, "label1").Text);
                manager.setTitle("");
                Assert.False(Ui.Field<Panel>(manager, "pn_loading").Visible);
            }
        }

        [Fact]
        public void ZoomLocationRoundTripsThroughTheOutputScale()
        {
            WindowsManager.WindowManager manager = Manager(4);
            manager.addZoomPanel();
            manager.SetZoomLocation(320, 180);
            Point zoom = manager.GetZoomLocation();
            // A margin of 2 allows for rounding through the preview scale and back.
            Assert.InRange(zoom.X, 318, 322);
            Assert.InRange(zoom.Y, 178, 182);
        }

        [Fact]
        public void LayerStripReportsAMoveAndIgnoresADropOnItsOwnSlot()
        {
            LayerManager layers = new LayerManager();
            layers.TransparentImage = new Bitmap(76, 120);
            layers.addPanels(4);
            int raised = 0;
            List<int> seen = null;
            layers.OrderChanged += delegate { raised++; seen = new List<int>(layers.GetLayersOrder()); };
            // Moving entry 0 to slot 2 turns 0,1,2,3 into 1,2,0,3 and raises OrderChanged once.
            layers.movePanelToIndex(0, 2);
            Assert.Equal(1, raised);
            Assert.Equal(new List<int> { 1, 2, 0, 3 }, seen);
            // Dropping entry 1 on its own slot raises no event, so the count stays at 1.
            layers.movePanelToIndex(1, 1);
            Assert.Equal(1, raised);
        }
    }
}
