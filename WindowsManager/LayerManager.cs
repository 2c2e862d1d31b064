using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsManager
{
    /// <summary>
    /// this is an implementation of a layerManager
    /// A channels window that contains :
    /// 1. channel name
    /// 2. a graphical representation of the window size and location
    /// 3. control operations
    /// </summary>
    public partial class LayerManager : UserControl
    {   // private members:
        private int maxNumOfPanels = 10;
        private Color windowColor = Color.FromArgb(255, 22,92,53);
        private Size windowSize;
        private TransparentPanel[] panels;//Panels that hold the channels
        private List<int> panelsOrder; //Panels order
        private TransparentPanel[] panelsWindow; //The actual windows
        private int panelCount;
        private Point[] panelsPermLocation;
        private Point PanelMouseDownLocation;
        private Image transparentImage;
        private float tangent;

        /// <summary>
        /// <para>the max number of windows for this control</para>
        /// </summary>
        [Category("Layer Manager")]
        [Description("Set the maximum number of windows for this control")]
        public int MaxNumOfPanels
        {
            get
            {
                return maxNumOfPanels;
            }
            set
            {
                maxNumOfPanels = value;
                // The arrays grow with the maximum.
                if (value > panels.Length)
                {
                    Array.Resize(ref panels, value);
                    Array.Resize(ref panelsWindow, value);
                    Array.Resize(ref panelsPermLocation, value);
                }
            }
        }

        /// <summary>
        /// <para>the transparent image for this control</para>
        /// </summary>
        [Category("Layer Manager")]
        [Description("Set the transparent image for this control")]
        public Image TransparentImage
        {
            get
            {
                return this.transparentImage;
            }
            set
            {
                this.transparentImage = value;
            }
        }

        /// <summary>
        /// <para>the color of the window for this control</para>
        /// </summary>
        [Category("Layer Manager")]
        [Description("Set the color of the window for this control")]
        public Color WindowColor
        {
            get
            {
                return windowColor;
            }
            set
            {
                windowColor = value;
            }
        }

        [Category("Layer Manager")]
        [Description("Set the tangent of the panels")]
        public float Tangent
        {
            get
            {
                return tangent;
            }
            set
            {
                tangent = value;
            }
        }

        public delegate void OrderChangedHandler();
        [Category("Layer Manager")]
        [Description("Fires when user changes channel order.")]
        public event OrderChangedHandler OrderChanged;
        public LayerManager()
        {
            DoubleBuffered = true;
            this.InitializeComponent();
         
            // The arrays are sized here from the field initializer. A larger MaxNumOfPanels value
            // assigned later makes them longer.
            panels = new TransparentPanel[maxNumOfPanels];
            panelsOrder = new List<int>(maxNumOfPanels);
            panelsWindow = new TransparentPanel[maxNumOfPanels];
            panelsPermLocation = new Point[maxNumOfPanels];
            // This is read after InitializeComponent, so it holds the designer size of 388 by 150.
            windowSize = new Size(this.Width, this.Height);
        }

        /// <summary>
        /// <para>used to add new panels for the layerManager controll,
        /// the new one will be added to the end of the chain</para>
        /// </summary>
        /// <param name="num">number of panel you would like to add.</param>
        public void addPanels(int num)
        {
            int w = this.Width;
            // num must be at least 1. Example: width 388 and num 4 give (388-50)/4 = 84 pixels
            // between thumbnail left edges.
            int space = (w - 50) / num;
            // TransparentImage must be set before this call, because every thumbnail takes the
            // image size.
            Size s = transparentImage.Size;
            Point p = new Point(15, 5);
            for (int i = 0; i < num; i++)
            {
                addPanel(s, p,false);
                p.X += space;
            }
            // The indexes count back from panelCount, so num must not exceed the remaining
            // capacity. Adding in reverse puts the last created panel first in Controls, which
            // WinForms draws in front.
            for (int j = 0; j < num; j++)
            {
                this.Controls.Add(panels[panelCount - j - 1]);
            }
        }

        /// <summary>
        /// <para>used to add a new panel for the layerManager controll,
        /// the new panel will be the last in the chain</para>
        /// </summary>
        /// <param name="size">The size of the new panel.</param>
        /// <param name="location">The channels location of the new panel.</param>
        public void addPanel(Size size, Point location, bool addToctrls = true)
        {

            // Calls beyond the capacity are ignored without error.
            if (panelCount < maxNumOfPanels)
            {
                //Regular Panel
                TransparentPanel panel = new TransparentPanel();
                panel.Size = size;
                panel.Location = location;
                panel.BackColor = Color.Transparent;
                panel.Name = "CH " + ((panelCount) + 1);
                
                panel.MouseDown += new MouseEventHandler(panel_MouseDown);
                panel.MouseMove += new MouseEventHandler(panel_MouseMove);
                panel.MouseUp += new MouseEventHandler(panel_MouseUp);
                panel.Paint += new PaintEventHandler(panel_Paint);
                // Changing a thumbnail's TabIndex only triggers a repaint.
                panel.TabIndexChanged += new EventHandler(panel_Order);
                panels[panelCount] = panel; //Adding to Array
                panelsPermLocation[panelCount] = location;
                // The order starts as the identity, so slot i shows window i.
                panelsOrder.Add(panelCount); //Adding to Order
                
                panelsWindow[panelCount] = new TransparentPanel();
                
                // The size stays zero until setPanelWindow runs, so the outline polygon is empty
                // until then.
                panelsWindow[panelCount].Size = new Size(0, 0);
                
                // addPanels passes false and adds the controls itself, in reverse order.
                if (addToctrls == true)
                {
                    this.Controls.Add(panel);
                }
                // Tag is the fixed slot index. Mouse handlers and painting use it to index
                // panelsOrder.
                panel.Tag = panelCount; //The order of the panel
                panelCount++; //Increase counter
            }
        }

        /// <summary>
        /// <para>used to start layerManger display.</para>
        /// </summary>
        public void OrderPanels()
        {
            this.Invalidate();
        }

        /// <summary>
        /// This returns the live list, so changes made by the caller act on this control directly.
        /// </summary>
        public List<int> GetLayersOrder()
        {
            return panelsOrder;
        }
        /// <summary>
        /// The contents are replaced in place without a repaint, so call OrderPanels afterwards.
        /// porder needs at least panelCount entries, because slots are read up to panelCount.
        /// </summary>
        public void SetLayersOrder(List<int> porder)
        {

            panelsOrder.Clear();
            panelsOrder.AddRange(porder);

        }

        /// <summary>
        /// <para>used to find the layer of an actual window.</para>
        /// </summary>
        /// <param name="index">The actual window index.</param>
        /// <returns>the window index in the layerManger, or -1 if not found.</returns>
        public int GetWindowLayer(int index)
        {
            for (int i = 0; i < panelCount; i++)
            {
                if (panelsOrder[i] == index)
                    return i;
            }
            return -1;
        }
       
        /// <summary>
        /// <para>used to find the actual window of a layer.</para>
        /// </summary>
        /// <param name="index">The channel window index on the layerManger.</param>
        /// <returns>the actual window index on the layerManger.</returns>
        public int GetLayerWindow(int index)
        {
            // An index outside the list throws ArgumentOutOfRangeException.
            return panelsOrder[index];
        }


        /// <summary>
        /// <para>used to order channel window with actual widnow size and location
        /// with the control size,operation and visablilty.</para>
        /// </summary>
        /// <param name="panelIndex">The actual widnow index</param>
        /// <param name="originalFrameSize">original frame size.</param>
        /// <param name="originalWindowSize">original window size.</param>
        /// <param name="originalWindowLocation">original window location.</param>
        /// <param name="visible">The visablity of the window.</param>
        public void setPanelWindow(int panelIndex, Size originalFrameSize, Size originalWindowSize, 
            Point originalWindowLocation, bool visible = true)
        {
            // Any exception, such as division by zero for a zero frame or thumbnail height, leaves
            // the previous outline unchanged.
            try
            {
                Size s = new Size(panels[panelIndex].Width, panels[panelIndex].Height);
                // A top strip of width*tangent is reserved for the slant. Example: a 100x80
                // thumbnail with tangent 0.2 leaves 80-20 = 60.
                s.Height -= (int)(s.Width*tangent);
                // Example: a 1920x1080 frame over 100x60 gives ratioW 19.2 and ratioH 18.
                decimal ratioW = (decimal)originalFrameSize.Width / s.Width;
                decimal ratioH = (decimal)originalFrameSize.Height / s.Height;
                // Example: a 960x540 window scales to 50x30.
                int w = (int)Math.Round(originalWindowSize.Width / ratioW, 0);
                int h = (int)Math.Round(originalWindowSize.Height / ratioH, 0);
                panelsWindow[panelIndex].Size = new Size(w, h);
                 
                 int panelX = (int)(Math.Round(originalWindowLocation.X / ratioW,0));
                 int panelY = (int)(Math.Round(originalWindowLocation.Y / ratioH, 0));
                 // This moves the outline down by the reserved strip, so the upward skew stays
                 // inside the thumbnail.
                 panelY += (int)(s.Width * tangent);
                 panelsWindow[panelIndex].Location = new Point(panelX, panelY);
                // Enabled carries visibility. A disabled window's thumbnail ignores drags.
                if (visible == true)
                    panelsWindow[panelIndex].Enabled = true;
                else
                    panelsWindow[panelIndex].Enabled = false;
            }
            catch (Exception)
            {
                return;
            }

        }

        /// <summary>
        /// panelIndex is a slot. The outline drawn belongs to the window that panelsOrder assigns
        /// to it, offset by the thumbnail position and the 5 pixel top margin.
        /// </summary>
        private PointF[] getPanelPolygonLS(int panelIndex, Panel actualPanel)
        {
            Panel panel = panelsWindow[panelsOrder[panelIndex]];

            Point actualLocation = actualPanel.Location;
            int newX = actualLocation.X + panel.Location.X;
            int newY = panel.Location.Y + 5;

            // Each corner is raised by tangent times its x. Example: tangent 0.2 at x 10 raises it
            // 2 pixels.
            PointF p1 = new PointF(newX + 1, newY - tangent * panel.Location.X);
            PointF p2 = new PointF(newX + panel.Width, newY - tangent * (panel.Location.X + panel.Width));
            PointF p3 = new PointF(newX + panel.Width, newY + panel.Height - tangent * (panel.Location.X + panel.Width));
            PointF p4 = new PointF(newX + 1, newY + panel.Height - tangent * panel.Location.X);
            return (new PointF[4] { p1, p2, p3, p4 });
        }
        private PointF[] getPanelPolygon(int panelIndex)
        {
            Panel panel = panelsWindow[panelsOrder[panelIndex]];

           
            PointF p1 = new PointF(panel.Location.X + 1 , panel.Location.Y - tangent * panel.Location.X);
            PointF p2 = new PointF(panel.Location.X + panel.Width, panel.Location.Y - tangent * (panel.Location.X + panel.Width));
            PointF p3 = new PointF(panel.Location.X + panel.Width, panel.Location.Y + panel.Height - tangent * (panel.Location.X + panel.Width));
            PointF p4 = new PointF(panel.Location.X + 1, panel.Location.Y + panel.Height - tangent * panel.Location.X);
            return (new PointF[4] { p1, p2, p3,p4 });
        }

        /// <summary>
        /// <para>used to start layerManger display when the order of diplay had changed.</para>
        /// </summary>
        private void panel_Order(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// <para>used to start the move when the mouse is down on the panel sended (drag...).</para>
        /// <param name="sender">The panel that call the Event.</param>
        /// <param name="e">The location of the mouse.</param>
        /// </summary>
        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            /*
             * Prepeare the location for while user move the panel
             */
            if (e.Button == MouseButtons.Left)
            {
                // This is the grab point inside the panel. Moves are measured from it.
                PanelMouseDownLocation = e.Location;
            }

        }
        

        /// <summary>
        /// <para>used to start move the Panel (object).</para>
        /// <param name="sender">The panel that want to start moving.</param>
        /// <param name="e">The location of the mouse.</param>
        /// </summary>
        private void panel_MouseMove(object sender, MouseEventArgs e)
        {
            /*
             * Checking the non-move limits and
             * then preapeare the ability to move
             */

            Panel senderPanel = (System.Windows.Forms.Panel)sender;
            // Tag is the slot, so the check uses the window currently shown in that slot.
            if (!panelsWindow[panelsOrder[(int)senderPanel.Tag]].Enabled)
            {
                return;
            }


            {
                senderPanel.Cursor = Cursors.SizeAll;
                if (e.Button == MouseButtons.Left)
                {
                    int oldPanelLeft = senderPanel.Left;
                    int oldPanelTop = senderPanel.Top;
                    senderPanel.Cursor = Cursors.SizeAll;

                    // e.X is relative to the panel, which moves with the cursor, so the offset
                    // from the grab point keeps the grabbed spot under the cursor. Only Left
                    // changes.
                    int panelLeft = senderPanel.Left + (e.X - PanelMouseDownLocation.X);

                    // This keeps the right edge inside the control.
                    if (panelLeft + senderPanel.Width > this.Width)
                        panelLeft = this.Width - senderPanel.Width;

                    // A panel already left of zero is held at its old position, clamped to zero.
                    if (senderPanel.Left < 0)
                        senderPanel.Left = Math.Max(oldPanelLeft, 0);
                    else
                        senderPanel.Left = Math.Max(panelLeft, 0);

                    // Refresh paints synchronously, so the outline follows the drag.
                    this.Refresh();
                }
            }
            
        }

        /// <summary>
        /// <para>used to drop the Panel (object).</para>
        /// <param name="sender">The panel that want to start moving.</param>
        /// <param name="e">The location of the mouse.</param>
        /// </summary>
        private void panel_MouseUp(object sender, MouseEventArgs e)
        {
            Panel sendePanel = (Panel)sender;
            /*When mouse button is up:
             * 1. find the place the panel was droped
             * 2. move the panel to the correct index 
             * 3. invalidate the control - (draw again) */

            int p = (int)sendePanel.Tag;
            // Only the left edge decides the drop slot.
            int x = sendePanel.Location.X;
            int j= 0;
            // j becomes the last home slot left of x. Before p it means insert after it, otherwise
            // take its place. Example: homes 15, 99, 183, 267: slot 0 dropped at 190 gives 2, slot
            // 3 dropped at 100 gives 2, and left of 15 gives 0.
            for (int i = 0; i < panelCount; i++)
            {
                if( panelsPermLocation[i].X <x)
                {
                    if (i < p)
                        j = i + 1;
                    else
                        j = i;
                }
              
            }
            movePanelToIndex(p,j);
            this.Refresh();
        }


        /// <summary>
        /// <para>used to move a panel to a new index in the layers order.</para>
        /// <param name="movedPanel">Old index of the dropped window.</param>
        /// <param name="newIndex">New index of the dropped window.</param>
        /// </summary>
        public void movePanelToIndex(int movedPanel, int newIndex)
        {
            // Thumbnails always return home. Only panelsOrder changes what each slot shows.
            panels[movedPanel].Location = panelsPermLocation[movedPanel]; //Return the panle to its place
          
            // Dropping onto its own slot raises no OrderChanged.
            if (newIndex == movedPanel)
                return;


            {
                // movedPanel is a position in panelsOrder, and the entries between the two
                // positions shift by one. Example: [0,1,2,3] with 0 moved to 2 becomes [1,2,0,3].
                int currentIndex = panelsOrder[movedPanel];
                panelsOrder.RemoveAt(movedPanel);
                panelsOrder.Insert(newIndex, currentIndex);
                OrderPanels();
                this.Invalidate();
                if (OrderChanged != null)
                    OrderChanged();
            }
        }

        /// <summary>
        /// <para>used to start draw the Panels (objects).</para>
        /// <param name="sender">The panel sended.</param>
        /// <param name="e">The draw event.</param>
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// <para>used to draw the color polygons over the image.</para>
        /// <param name="e">The draw event.</param>
        /// </summary>
        private Bitmap _backBuffer;
        private void LayerManager_Paint(object sender, PaintEventArgs e)
         {   
            /*
             * Control new BackgroundImage
             */
            if (_backBuffer == null || _backBuffer.Size != this.ClientSize)
            {
                // The buffer is created from the client size and made again when that changes.
                if (_backBuffer != null) _backBuffer.Dispose();
                _backBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            }


             // Draw in the back buffer
             Graphics graphics = Graphics.FromImage(_backBuffer);

             // Clearing removes thumbnail images left from earlier drag positions.
             graphics.Clear(Color.Transparent);

             // Unfilled slots are null and skipped.
             for (int i = 0; i < (panels.Length); i++)
            {
                Panel panel = panels[i];
                if (panel != null)
                {
                    int panelnumber = (int)panel.Tag;
                    // TransparentImage must be non-null once panels exist.
                    graphics.DrawImage(transparentImage, panel.Location);
                    using (SolidBrush imageBrush = new SolidBrush(windowColor))
                        graphics.FillPolygon(imageBrush, getPanelPolygonLS(panelnumber, panel));
                    // This draws the letter of the window shown in the slot: window 0 as A, 1 as
                    // B.
                    using (Font font = new Font("Tahoma",9f, FontStyle.Bold))
                    graphics.DrawString
                        (
                            Char.ConvertFromUtf32(65 + panelsOrder[panelnumber]),
                            font,
                            Brushes.Black,
                            new PointF(panel.Location.X + 5, panel.Height - 20)
                        );
                }
            }

            graphics.Dispose();
            // The finished frame is copied in one call, so the drag does not flicker.
            e.Graphics.DrawImageUnscaled(_backBuffer, 0, 0);
        }
    }
}
