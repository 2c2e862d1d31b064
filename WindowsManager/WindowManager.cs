/*
 * Hosts a set of child panels that stand for windows on an output of outputSize pixels, drawn
 * scaled down inside this control. The user can select, drag and resize these panels with the
 * mouse. Each panel's Tag is its index into parallel per-panel arrays, and the mouse handlers
 * share actualPanel, actualPanelIndex and a group of resize flags: mouse down picks a resize zone
 * or a move and latches it, mouse move applies it, and mouse up raises ResizeChanged and
 * SettingsChanged and clears it. The public get and set methods convert between control pixels and
 * output pixels by the ratio of outputSize to the control size, while the layout methods place
 * panels in fixed arrangements and raise SettingsChanged once per panel. A zoom rectangle with an
 * enlarged view, a freeze overlay driven by a time-out timer, and control of the panel stacking
 * order complete the control.
 */
namespace WindowsManager
{
    using KMain.KControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Most public methods index panels directly, so they expect the panels to have been added
    /// first. ShowZoomPanel, ShowEnlargedZoomPanel and IsZoomed also need addZoomPanel to have run,
    /// because zoomPanel and enlargedZoomPanel are only created there.
    /// </summary>
    public class WindowManager : UserControl
    {
        /// <summary>
        /// Raised on every panel mouse release while neither frozen nor in zoom mode, by full(),
        /// and once per panel by the layout methods. The handlers take no arguments, so a
        /// subscriber reads getPanelIndex and the get methods to learn what changed.
        /// </summary>
        [Category("WindowManager"), Description("Fires when some settings was changed.")]
        public event SettingsChangedHandler SettingsChanged;

        /// <summary>
        /// Raised when a mouse down or double-click selects a panel other than the current one, and
        /// at the end of each layout method after actualPanelIndex is restored.
        /// </summary>
        [Category("WindowManager"), Description("Fires when user select another channel.")]
        public event ChannelChangedHandler ChannelChanged; 

        /// <summary>
        /// Raised from panel_MouseUp only when a resize flag was set during the press, and not
        /// while frozen or in zoom mode. A plain move raises SettingsChanged alone.
        /// </summary>
        [Category("WindowManager"), Description("Fires only when user resize the window (not position).")]
        public event ResizeChangedHandler ResizeChanged;

        /// <summary>
        /// Raised at the very start of panel_MouseDown, before the freeze and zoom checks, so it
        /// also fires for presses that change nothing.
        /// </summary>
        [Category("WindowManager"), Description("Fires when user TRY to select some window.")]
        public event PressWindowChangedHandler pressWindowChanged;

        /// <summary>
        /// Raised by a double-click on the zoom rectangle, by a double-click or close-corner click
        /// on the enlarged view, and by every mouse release on the enlarged view.
        /// </summary>
        [Category("WindowManager"), Description("Fires when user zooms.")]
        public event ZoomChangedHandler ZoomChanged;

        /// <summary>
        /// Control size at the previous SizeChanged. The handler divides the new size by it to get
        /// the factor applied to every panel, then stores the new size here.
        /// </summary>
        private Size windowSize;

        /// <summary>
        /// Size of the real output in its own pixels. Every conversion multiplies control pixels by
        /// outputSize divided by the control size to get output pixels, and divides to go back.
        /// </summary>
        private Size outputSize = new Size(1280, 720);
        /// <summary>
        /// Slots 0 to panelCount-1 hold the added panels, and each panel's Tag equals its slot.
        /// </summary>
        private Panel[] panels;
        /// <summary>
        /// Index highlighted through setActivePanelIndex; -1 means none. This index is kept apart
        /// from actualPanelIndex, which follows mouse selection.
        /// </summary>
        private int activePanelIndex = -1;
        /// <summary>
        /// Stacking order of panel indices, bottom first. The last entry is the top panel, and
        /// OrderPanels moves a chosen index to the end.
        /// </summary>
        private List<int> panelsOrder;
        /// <summary>
        /// Both zoom panels stay null until addZoomPanel creates them.
        /// </summary>
        private TransparentPanel zoomPanel;
        private Panel enlargedZoomPanel;
        /// <summary>
        /// Per-panel freeze marks from freezeWindow. These are separate from the control-wide
        /// freezed flag that blocks mouse editing.
        /// </summary>
        private bool[] isFreezed;
        /// <summary>
        /// Dirty flags that make getWindowsSize recompute realSize from the panel's current size.
        /// While a flag is false, the cached value is returned.
        /// </summary>
        private bool[] sizeChanged;
        private bool[] movable;
        private bool[] resizableH;
        /// <summary>
        /// Fractions of the control size that setMaxResizableH and setMinResizable turn into the
        /// panel's MaximumSize and MinimumSize.
        /// </summary>
        private float[] resizableHMaxSize;
        private float[] resizableMinSize;
        private bool[] resizableW;
        /// <summary>
        /// Dirty flags for getWindowsLocation, set whenever a panel is moved by code or by
        /// dragging.
        /// </summary>
        private bool[] locationChanged;
        /// <summary>
        /// Cached size and location of each panel in output pixels, filled by getWindowsSize and
        /// getWindowsLocation.
        /// </summary>
        private Size[] realSize;
        private Point[] realLocation;
        /// <summary>
        /// Per-panel zoom level, kept between 1 and MaxWindowZoomLevel by SetZoomLevel, and read by
        /// panel_Paint to draw the grid.
        /// </summary>
        private int[] zoomLevel;
        private Point[] zoomPosition;
        /// <summary>
        /// Palette addressed through colorListIndex. SetSelectedPanelColor can replace the
        /// SELECTED_PANEL entry at run time.
        /// </summary>
        private Color[] colorList = new Color[15]
        {
            Color.FromArgb(0xff, 0xea, 0xea, 0xea),
            Color.FromArgb(0xff, 0x16, 0x5c, 0x35),
            Color.FromArgb(0xff, 0x16, 0x5c, 0x35),
            Color.FromArgb(0xff, 0x44, 0x7c, 0x5d),
            Color.FromArgb(0xff, 0x73, 0x9d, 0x85),
            Color.FromArgb(0xff, 0xa1, 0xbd, 0xae),
            Color.White,
            Color.FromArgb(0xff, 0xa8, 0xa8, 0xa8),
            Color.White,
            Color.FromArgb(0xff, 0xa8, 0xa8, 0xa8),
            Color.FromArgb(0xff, 0x94, 0x95, 0x99),
            Color.FromArgb(0xff, 0x99, 0x99, 0x99),
            Color.FromArgb(0xff, 0x99, 0x99, 0x99),
            Color.Black,
            Color.Black
        };
        /// <summary>
        /// Per-panel picture. When an entry is set, panel_Paint draws nothing for that panel, and
        /// freeze(false) shows the picture stretched as the panel background.
        /// </summary>
        private Image[] image;
        private int panelCount;
        private int maxNumOfPanels = 10;
        /// <summary>
        /// Sender of the most recent panel, zoom or paint event. Handlers and helpers such as
        /// ResizeLeft and LocationMove act on whatever this holds.
        /// </summary>
        private Panel actualPanel;
        private int actualPanelIndex;
        /// <summary>
        /// Resize mode flags used when CanResizeAllDirections is false: corner, width only and
        /// height only.
        /// </summary>
        private bool resize;
        private bool resizeW;
        private bool resizeH;
        private bool isMoving;
        /// <summary>
        /// Resize mode flags used when CanResizeAllDirections is true, one per corner and per edge.
        /// At most one is set at a time.
        /// </summary>
        private bool resizeBR = false;
        private bool resizeBL = false;
        private bool resizeTR = false;
        private bool resizeTL = false;
        private bool resizeWidthLeft = false;
        private bool resizeWidthRight = false;
        private bool resizeHightTop = false;
        private bool resizeHightBottom = false;
        /// <summary>
        /// Latch set on a left press and cleared on release. While it is set, hover hit-testing in
        /// panel_MouseMove leaves the resize flags alone, so a drag keeps the mode chosen at the
        /// press.
        /// </summary>
        private bool buttonDownDoNotChangeResizeStatus = false;
        /// <summary>
        /// Grab point in the pressed panel's coordinates. LocationMove and zoomPanel_MouseMove
        /// subtract it so the grabbed spot stays under the cursor.
        /// </summary>
        private Point PanelMouseDownLocation;
        private Point PanelLocationAtMouseDown;
        /// <summary>
        /// Control-wide freeze set by freeze(); it blocks selection, moving and resizing in the
        /// panel mouse handlers.
        /// </summary>
        private bool freezed;
        /// <summary>
        /// Counts timer ticks since the last freeze call; timeOutTimer_Tick uses it to pick the
        /// first or last text.
        /// </summary>
        private int timeOutTimes;
        private string timeOutFirstText = "Device is not respondig...";
        private string timeOutLastText = "Please check the connection";
        private bool resizable = true;
        /// <summary>
        /// Chooses between the eight-flag resize scheme, which works from every edge and corner,
        /// and the three-flag scheme, which works from the bottom and right only. Mouse handlers
        /// and panel_Paint both branch on it.
        /// </summary>
        [Category("Window Manager"), Description("Enable or disable resize all directions (disable = bottom + right)")]
        public bool CanResizeAllDirections
        {
            get { return canResizeAllDirections; }
            set { canResizeAllDirections = value; }
        }
        private bool canResizeAllDirections = false;
        /// <summary>
        /// Read only by LocationMove. When false, dragged positions below zero are clamped to zero.
        /// </summary>
        [Category("Window Manager"), Description("Allow Negative Position Of Windows")]
        public bool AllowNegativePosition
        {
            get { return allowNegativePosition; }
            set { allowNegativePosition = value; }
        }
        private bool allowNegativePosition = false;

        [Category("Window Manager"), Description("Allow Out Of Screen Position Of Windows")]
        public bool AllowOutOfScreenPosition
        {
            get { return allowOutOfScreenPosition; }
            set { allowOutOfScreenPosition = value; }
        }
        private bool allowOutOfScreenPosition = false;

        /// <summary>
        /// When true, resizing from the bottom or right may push the panel past the control's edge,
        /// but its width and height still never exceed the control's.
        /// </summary>
        [Category("Window Manager"), Description("Allow Out Of Screen Resize Of Windows (right bottom)")]
        public bool CanResizeOutsideRightBottom
        {
            get { return canResizeOutsideRightBottom; }
            set { canResizeOutsideRightBottom = value; }
        }
        private bool canResizeOutsideRightBottom = false;
        /// <summary>
        /// LocationMove caps x and y at zero when this is set. Combined with AllowNegativePosition
        /// false, a dragged panel stays at the origin.
        /// </summary>
        [Category("Window Manager"), Description("Allow Out Of Screen Position Of Windows")]
        public bool AdjustToLeft
        {
            get { return adjustToLeft; }
            set { adjustToLeft = value; }
        }
        private bool adjustToLeft = false;

        /// <summary>
        /// Gates the double-click toggle between full() and quad(). Only panels added through
        /// addSemiTransparentPanel have a double-click handler.
        /// </summary>
        [Category("Window Manager"), Description("Enable or disable the Maximize capability")]
        public bool Maximizable
        {
            get { return maximizable;}
            set { maximizable = value;}
        }
        private bool maximizable = false;
        /// <summary>
        /// When set, a mouse press brings the pressed panel to the top through OrderPanels. When
        /// set without FullyOrdered, freezeWindow also shows freezing by background colour instead
        /// of a hatch.
        /// </summary>
        [Category("Window Manager"), Description("Enable or disable the Panels Order")]
        public bool Ordered
        {
            get { return ordered; }
            set { ordered = value; }
        }
        private bool ordered = false;

        /// <summary>
        /// When set, OrderPanels rebuilds the whole stack from panelsOrder, panel_Paint uses the
        /// selected frame and name colours for every panel, and a double-click always goes to
        /// full().
        /// </summary>
        [Category("Window Manager"), Description("Enable or disable the Panels Order")]
        public bool FullyOrdered
        {
            get { return fullyOrdered; }
            set { fullyOrdered = value; }
        }
        private bool fullyOrdered = false;
        /// <summary>
        /// While true, panel_Paint returns without drawing and panel mouse handlers ignore moves
        /// and resizes. ShowZoomPanel sets and clears it.
        /// </summary>
        [Category("Window Manager"), Description("Enable or disable the Zoom Mode")]

        public bool ZoomMode
        {
            get { return zoomMode; }
            set { zoomMode = value; }
        }
        private bool zoomMode = false;
        /// <summary>
        /// When set, panels whose zoom level is above 1 draw the grid from GetZoomGridCoordinates.
        /// </summary>
        [Category("Window Manager"), Description("Enable or disable the single WindowZoom Mode")]

        public bool SingleWindowZoomMode
        {
            get { return singleWindowZoomMode; }
            set { singleWindowZoomMode = value; }
        }
        private bool singleWindowZoomMode = false;

        /// <summary>
        /// Upper bound for SetZoomLevel and for the grid. With the default of 1, no level above 1
        /// can be stored, so no grid is drawn.
        /// </summary>
        [Category("Window Manager"), Description("Set/Get Zoom Level")]
        public int MaxWindowZoomLevel
        {
            get { return maxWindowZoomLevel; }
            set { maxWindowZoomLevel = value; }
        }
        private int maxWindowZoomLevel = 1;


        /// <summary>
        /// All five event types take no arguments; subscribers query the control for details.
        /// </summary>
        public delegate void SettingsChangedHandler();
        public delegate void ChannelChangedHandler();
        public delegate void ResizeChangedHandler();
        public delegate void PressWindowChangedHandler();
        public delegate void ZoomChangedHandler();


        /// <summary>
        /// Lazily created bitmaps of the control's client size, released in
        /// WindowManager_SizeChanged. _backBuffer is shared by all panels, and each paint redraws
        /// it fully before copying.
        /// </summary>
        private Bitmap _enlargedZoomBackBuffer;
        private Bitmap _zoomBackBuffer;
        private Bitmap _backBuffer;

        /// <summary>
        /// Positions in colorList. PANEL_1 to PANEL_4 start a run of colours that
        /// addPanelChangingColor and freezeWindow pick by panel index.
        /// </summary>
        private enum colorListIndex : int
        {
            PANEL = 0,
            SELECTED_PANEL = 1,
            PANEL_1 = 2,
            PANEL_2 = 3,
            PANEL_3 = 4,
            PANEL_4 = 5,
            PANEL_FRAME = 6,
            SELECTED_PANEL_FRAME = 7,
            PANEL_NAME = 8,
            SELECTED_PANEL_NAME = 9,
            FREEZE_BACKGROUND = 10,
            FREEZE_FRAME = 11,
            FREEZE_NAME = 12,
            ACTIVE_WINDOW_FRAME = 13,
            BLANK_BACKGROUND = 14
        }

        /// <summary>
        /// Upper limit on panels that addPanel and addSemiTransparentPanel will create.
        /// </summary>
        [Category("Window Manager"), Description("Set the maximum number of windows for this control")]
        public int MaxNumOfPanels
        {
            get
            {
                return maxNumOfPanels;
            }

            set
            {
                // Lowering the value keeps the arrays at their length. Adding panels stops at the
                // new limit, and panels already added stay.
                maxNumOfPanels = value;
                // The per-panel arrays grow with the maximum, and the new slots start with the
                // values the constructor gives.
                if (value > panels.Length)
                {
                    panels = Grow(panels, value, null);
                    sizeChanged = Grow(sizeChanged, value, true);
                    movable = Grow(movable, value, true);
                    resizableH = Grow(resizableH, value, true);
                    resizableHMaxSize = Grow(resizableHMaxSize, value, 1);
                    resizableMinSize = Grow(resizableMinSize, value, 0);
                    resizableW = Grow(resizableW, value, true);
                    isFreezed = Grow(isFreezed, value, false);
                    zoomLevel = Grow(zoomLevel, value, 1);
                    zoomPosition = Grow(zoomPosition, value, new Point(0, 0));
                    locationChanged = Grow(locationChanged, value, true);
                    realSize = Grow(realSize, value, new Size(50, 50));
                    realLocation = Grow(realLocation, value, new Point(10, 10));
                    image = Grow(image, value, null);
                }
            }
        }

        /// <summary>
        /// Array.Resize keeps the existing entries and allocates the new length. The loop then
        /// fills only the new slots with value, for example growing 10 entries to 12 sets entries
        /// 10 and 11.
        /// </summary>
        private static T[] Grow<T>(T[] array, int length, T value)
        {
            int oldLength = array.Length;
            Array.Resize(ref array, length);
            for (int i = oldLength; i < length; i++)
            {
                array[i] = value;
            }
            return array;
        }

        /// <summary>
        /// Reset to 0 by freeze and raised to 1 by the first timer tick. Setting it here changes
        /// which text the next tick shows.
        /// </summary>
        [Category("Window Manager"), Description("Set the number of times that execute the time out function")]
        public int TimeOutTimes
        {
            get
            {
                return timeOutTimes;
            }

            set
            {
                timeOutTimes = value;
            }
        }

        [Category("Window Manager"), Description("Set the text for the first time out")]
        public string TimeOutFirstText
        {
            get
            {
                return timeOutFirstText;
            }

            set
            {
                timeOutFirstText = value;
            }
        }

        [Category("Window Manager"), Description("Set the text for time out")]
        public string TimeOutLastText
        {
            get
            {
                return timeOutLastText;
            }

            set
            {
                timeOutLastText = value;
            }
        }

        /// <summary>
        /// Forwards to the control's BackColor, so it also sets the colour seen around and behind
        /// the panels.
        /// </summary>
        [Category("Window Manager"), Description("set background color")]
        public Color BackgroundColor
        {
            get
            {
                return this.BackColor;
            }

            set
            {
                this.BackColor = value;
            }
        }

        /// <summary>
        /// When false, panel_MouseDown and panel_MouseMove skip hit-testing, no resize icons are
        /// drawn, and panels can only be moved.
        /// </summary>
        [Category("Window Manager"), Description("Enable or disable the Resize capability")]
        public bool Resizable
        {
            get { return resizable; }
            set { resizable = value;}
        }


        /// <summary>
        /// Default dimensions come from InitializeComponent, where the control is 470 by 450.
        /// </summary>
        public WindowManager()
        {
            InitializeComponent();
            // All per-panel arrays get their length here, from maxNumOfPanels (10 by default).
            // Setting MaxNumOfPanels to more afterwards makes them longer.
            panels = new Panel[maxNumOfPanels];
            sizeChanged = new bool[maxNumOfPanels];
            movable = new bool[maxNumOfPanels];
            resizableH = new bool[maxNumOfPanels];
            resizableHMaxSize = new float[maxNumOfPanels];
            resizableMinSize = new float[maxNumOfPanels];
            resizableW = new bool[maxNumOfPanels];
            isFreezed = new bool[maxNumOfPanels];
            zoomLevel = new int[maxNumOfPanels];
            zoomPosition = new Point[maxNumOfPanels];
            locationChanged = new bool[maxNumOfPanels];
            realSize = new Size[maxNumOfPanels];
            realLocation = new Point[maxNumOfPanels];
            image = new Image[maxNumOfPanels];
            // Starting control size, the first "previous size" that WindowManager_SizeChanged
            // divides by.
            windowSize = new Size(this.Width, this.Height);
            panelsOrder = new List<int>(maxNumOfPanels);

            // The dirty flags start true so that the first getWindowsSize or getWindowsLocation
            // call computes a value instead of returning the placeholder 50 by 50 or (10, 10).
            for (int i = 0; i < maxNumOfPanels; i++)
            {
                isFreezed[i] = false;
                zoomLevel[i] = 1;
                sizeChanged[i] = true;
                locationChanged[i] = true;
                movable[i] = true;
                resizableH[i] = true;
                resizableHMaxSize[i] = 1;
                resizableMinSize[i] = 0;
                resizableW[i] = true;
                realSize[i] = new Size(50, 50);
                zoomPosition[i] = new Point(0, 0);
                realLocation[i] = new Point(10, 10);
            }
        }

        /// <summary>
        /// Affects panels coloured after the call, through setActivePanelIndex or setPanelBlank;
        /// panels already coloured keep their colour.
        /// </summary>
        public void SetSelectedPanelColor(Color color)
        {
            colorList[(int)colorListIndex.SELECTED_PANEL] = color;
        }

        /// <summary>
        /// Levels outside the range are ignored. With MaxWindowZoomLevel 3, levels 1 to 3 are kept
        /// and 0 or 4 leave the old level. The Invalidate makes panel_Paint redraw the grid.
        /// </summary>
        public void SetZoomLevel(int panel, int level)
        {
            // A level is stored only if 1 <= level <= MaxWindowZoomLevel.
            if (level > 0 && level <= maxWindowZoomLevel)
            {
                zoomLevel[panel] = level;
                panels[panel].Invalidate();
            }
        }

        /// <summary>
        /// Stored per panel but not read anywhere else in this class.
        /// </summary>
        public void SetZoomPosition(int panel, Point pos)
        {
            zoomPosition[panel] = pos;
        }

        /// <summary>
        /// Read by panel_MouseMove: a panel that is not movable can still be resized but is not
        /// dragged by LocationMove.
        /// </summary>
        public void SetMovable(int panel, bool move)
        {
            movable[panel] = move;
        }

        /// <summary>
        /// Checked by the hit tests: a panel that is not height-resizable gets no top or bottom
        /// zone, no corner zone and no icons for them.
        /// </summary>
        public void SetResizableH(int panel, bool resize)
        {
            resizableH[panel] = resize;
        }

        public void SetResizableW(int panel, bool resize)
        {
            resizableW[panel] = resize;
        }

        public void showWindows(int index, bool show)
        {
            if (show) panels[index].Show();
            else panels[index].Hide();
        }

        /// <summary>
        /// Only the per-panel mark changes here, not the control-wide freeze. In Ordered mode
        /// without FullyOrdered, the background colour shows the state, and unfreezing picks the
        /// colour at PANEL_1 plus the index; otherwise panel_Paint draws a hatch.
        /// </summary>
        public void freezeWindow(int index, bool freeze)
        {
            isFreezed[index] = freeze;
            if (ordered == true && fullyOrdered == false)
            {
                if (freeze)
                {
                    panels[index].BackColor = colorList[(int)colorListIndex.FREEZE_BACKGROUND];
                }

                else
                {
                    panels[index].BackColor = colorList[(int)colorListIndex.PANEL_1 + index];
                }
            }
            panels[index].Invalidate();
        }

        /// <summary>
        /// Uses the PANEL colour, the same colour setActivePanelIndex restores when a panel loses
        /// its highlight.
        /// </summary>
        public void addPanel()
        {
           addPanel(colorList[(int)colorListIndex.PANEL]);
        }

        /// <summary>
        /// Colour comes from the PANEL_1 run by position: the first panel gets PANEL_1, the third
        /// gets PANEL_3.
        /// </summary>
        public void addPanelChangingColor()
        {
            addPanel(colorList[(int)colorListIndex.PANEL_1 + panelCount]);
        }

        /// <summary>
        /// Does nothing once panelCount reaches maxNumOfPanels. Each new panel starts at 50 by 50
        /// at (10, 10) and is named "CH n" from 1.
        /// </summary>
        public void addPanel(Color color)
        {
            if (panelCount < maxNumOfPanels)
            {
                Panel panel = new Panel();
                panel.Size = new Size(50, 50);
                panel.Location = new Point(10, 10);
                panel.BackColor = color;
                panel.Name = "CH " + (panelCount + 1);
                panel.MouseDown += new MouseEventHandler(panel_MouseDown);
                panel.MouseMove += new MouseEventHandler(panel_MouseMove);
                panel.MouseUp += new MouseEventHandler(panel_MouseUp);
                panel.Paint += new PaintEventHandler(panel_Paint);
                // Slot, order entry and Tag all use panelCount before it is incremented, so the
                // three stay equal for each panel.
                panels[panelCount] = panel;
                panelsOrder.Add(panelCount);
                this.Controls.Add(panel);
                // A new panel goes above every other child, including earlier panels.
                panel.BringToFront();
                panel.Tag = panelCount;
                panelCount++;
            }
        }

        /// <summary>
        /// Same as addPanel, but the panel is a SemiTransparentPanel coloured by position, and it
        /// also gets the double-click handler used for maximize.
        /// </summary>
        public void addSemiTransparentPanel()
        {
            Color color = colorList[(int)colorListIndex.PANEL_1 + panelCount];
            if (panelCount < maxNumOfPanels)
            {
                SemiTransparentPanel panel = new SemiTransparentPanel();
                panel.Size = new Size(50, 50);
                panel.Location = new Point(10, 10);
                panel.BackColor = color;
                panel.Name = "CH " + (panelCount + 1);
                panel.MouseDown += new MouseEventHandler(panel_MouseDown);
                panel.MouseMove += new MouseEventHandler(panel_MouseMove);
                panel.MouseUp += new MouseEventHandler(panel_MouseUp);
                panel.MouseDoubleClick += new MouseEventHandler(panel_MouseDoubleClick);
                panel.Paint += new PaintEventHandler(panel_Paint);
                panels[panelCount] = panel;
                panelsOrder.Add(panelCount);
                this.Controls.Add(panel);
                panel.BringToFront();
                panel.Tag = panelCount;
                panelCount++;
            }
        }
        /// <summary>
        /// Reuses the double-click handler, which never reads its event argument, so passing null
        /// is harmless. It needs addZoomPanel to have run.
        /// </summary>
        public void ShowEnlargedZoomPanel()
        {
            zoomPanel_MouseDoubleClick(zoomPanel, null);
        }
        /// <summary>
        /// Switching zoom on blocks panel painting and mouse editing through ZoomMode. Switching it
        /// off also hides the enlarged view.
        /// </summary>
        public void ShowZoomPanel(bool show)
        {
            if(show==true)
            {
                ZoomMode = true;
                zoomPanel.BringToFront();
                zoomPanel.Show();
            }
            else
            {
                ZoomMode = false;
                zoomPanel.Hide();
                enlargedZoomPanel.Hide();

            }
        }
        /// <summary>
        /// The rectangle covers half the control in each direction and starts centred. For 470 by
        /// 450, it is 235 by 225 at (117, 112).
        /// </summary>
        public void addZoomPanel()
        {
            zoomPanel = new TransparentPanel();
            zoomPanel.Size = new Size(this.Width / 2, this.Height / 2);
            zoomPanel.Location = new Point(this.Width / 4, this.Height / 4);

            zoomPanel.MouseDoubleClick += new MouseEventHandler(zoomPanel_MouseDoubleClick);
            zoomPanel.MouseClick += new MouseEventHandler(zoomPanel_MouseClick);
            zoomPanel.MouseDown += new MouseEventHandler(zoomPanel_MouseDown);
            zoomPanel.MouseMove += new MouseEventHandler(zoomPanel_MouseMove);
            zoomPanel.MouseUp += new MouseEventHandler(zoomPanel_MouseUp);
            zoomPanel.Paint += new PaintEventHandler(zoomPanel_Paint);

            this.Controls.Add(zoomPanel);
            zoomPanel.Hide();

            // The enlarged view covers the whole control at twice the rectangle's scale, which is
            // why enlargedZoomPanel_Paint doubles coordinates.
            enlargedZoomPanel = new Panel();
            enlargedZoomPanel.Size = new Size(this.Width, this.Height);
            enlargedZoomPanel.Location = new Point(0, 0);
            enlargedZoomPanel.MouseDoubleClick += new MouseEventHandler(enlargedZoomPanel_MouseDoubleClick);
            enlargedZoomPanel.Paint += new PaintEventHandler(enlargedZoomPanel_Paint);
            enlargedZoomPanel.MouseClick += new MouseEventHandler(enlargedZoomPanel_MouseClick);
            enlargedZoomPanel.MouseDown += new MouseEventHandler(enlargedZoomPanel_MouseDown);
            enlargedZoomPanel.MouseUp += new MouseEventHandler(enlargedZoomPanel_MouseUp);
            enlargedZoomPanel.MouseMove += new MouseEventHandler(enlargedZoomPanel_MouseMove);

            this.Controls.Add(enlargedZoomPanel);
            enlargedZoomPanel.Hide();
        }

        /// <summary>
        /// The name is what panel_Paint writes at the panel's top-left corner.
        /// </summary>
        public void setPanelName(int index, string name)
        {
            panels[index].Name = name;
        }

        public void backColor(int index, Color color)
        {
            panels[index].BackColor = color;
        }

        /// <summary>
        /// Redraws, at double scale, the panels under the zoom rectangle, then adds a frame and a
        /// close mark.
        /// </summary>
        private void enlargedZoomPanel_Paint(object sender, PaintEventArgs e)
        {
            // The buffer is created at the control's client size and reused until a control resize
            // discards it.
            if (_enlargedZoomBackBuffer == null) _enlargedZoomBackBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            Graphics backBufferGrapchis = Graphics.FromImage(_enlargedZoomBackBuffer);

            actualPanel = (Panel)sender;
            backBufferGrapchis.Clear(actualPanel.BackColor);
            // Draws panels 3, 2, 1 and 0, skipping the current one. On the fifth pass j becomes -1
            // and is replaced by actualPanelIndex, so the current panel is drawn last, on top.
            // This reads panels 0 to 3, so it expects at least four panels.
            for (int i = 0; i < 5; i++)
            {
                int j = 3 - i;
                if (j != actualPanelIndex)
                {
                    if (j < 0) j = actualPanelIndex;
                    // A hidden panel is not on the output, so it is not drawn.
                    Rectangle r = panels[j].Visible ? Rectangle.Intersect(panels[j].Bounds, zoomPanel.Bounds) : Rectangle.Empty;
                    if (!r.IsEmpty)
                    {
                        // Moves the overlap into zoom-rectangle coordinates, then doubles it. For
                        // example, an overlap at (150, 120) with the rectangle at (100, 100) lands
                        // at (100, 40) in the enlarged view.
                        r.X -= zoomPanel.Location.X;
                        r.Y -= zoomPanel.Location.Y;
                        r.X *= 2;
                        r.Y *= 2;
                        r.Width *= 2;
                        r.Height *= 2;
                    }

                    // An empty rectangle fills nothing, so panels outside the zoom area leave only
                    // the cleared background.
                    SolidBrush sb = new SolidBrush(panels[j].BackColor);
                    backBufferGrapchis.FillRectangle(sb, r);
                }
            }

            // Each two-point polygon is a single diagonal line. Together they draw an X in the
            // square 10 to 30 pixels from the bottom-right corner, inside the 30-pixel zone that
            // the click handler treats as close.
            Pen p = new Pen(Color.White, 3);
            backBufferGrapchis.DrawRectangle(p, 2, 2, actualPanel.Size.Width - 5, actualPanel.Size.Height - 5);
            Point b, bb;
            Point[] pb, pbb;
            b = new Point(actualPanel.Size.Width - 10, actualPanel.Size.Height - 30);
            bb = new Point(actualPanel.Size.Width - 30, actualPanel.Size.Height - 10);
            pb = new Point[] { b, bb };
            backBufferGrapchis.DrawPolygon(p, pb);
            b = new Point(actualPanel.Size.Width - 30, actualPanel.Size.Height - 30);
            bb = new Point(actualPanel.Size.Width - 10, actualPanel.Size.Height - 10);
            pbb = new Point[] { b, bb };
            backBufferGrapchis.DrawPolygon(p, pbb);

            backBufferGrapchis.Dispose();
            e.Graphics.DrawImageUnscaled(_enlargedZoomBackBuffer, 0, 0);
        }
        /// <summary>
        /// Draws only the frame and the close X into its buffer. The rectangle itself is a
        /// TransparentPanel, and the panels behind it are not drawn here.
        /// </summary>
        private void zoomPanel_Paint(object sender, PaintEventArgs e)
        {
            if (_zoomBackBuffer == null) _zoomBackBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            Graphics backBufferGrapchis = Graphics.FromImage(_zoomBackBuffer);

            actualPanel = (Panel)sender;

            Pen p = new Pen(Color.White, 3);
            backBufferGrapchis.DrawRectangle(p, 2, 2, actualPanel.Size.Width - 5, actualPanel.Size.Height - 5);
            Point b, bb;
            Point[] pb, pbb;
            b = new Point(actualPanel.Size.Width - 10, actualPanel.Size.Height - 30);
            bb = new Point(actualPanel.Size.Width - 30, actualPanel.Size.Height - 10);
            pb = new Point[] { b, bb };
            backBufferGrapchis.DrawPolygon(p, pb);
            b = new Point(actualPanel.Size.Width - 30, actualPanel.Size.Height - 30);
            bb = new Point(actualPanel.Size.Width - 10, actualPanel.Size.Height - 10);
            pbb = new Point[] { b, bb };
            backBufferGrapchis.DrawPolygon(p, pbb);

            backBufferGrapchis.Dispose();
            e.Graphics.DrawImageUnscaled(_zoomBackBuffer, 0, 0);
            actualPanel.Invalidate();
        }
        /// <summary>
        /// Shared paint handler for all panels. Panels with an image, or any panel while ZoomMode
        /// is set, draw nothing here.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            if(ZoomMode)
            {
                return;
            }
            // The buffer is as big as the control, so it can hold any panel. Only the panel-sized
            // top-left part is drawn on and copied.
            if (_backBuffer == null) _backBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            Graphics backBufferGrapchis = Graphics.FromImage(_backBuffer);

            actualPanel = (Panel)sender; 
            // The Tag set when the panel was added selects this panel's entries in the per-panel
            // arrays.
            int i = (int)actualPanel.Tag;
            if(image[i] == null)
            {
                Color color = colorList[(int)colorListIndex.PANEL_FRAME];
                Color color2 = colorList[(int)colorListIndex.PANEL_NAME];
                // FullyOrdered switches every panel to the selected frame and name colours.
                if (fullyOrdered)
                {
                    color = colorList[(int)colorListIndex.SELECTED_PANEL_FRAME];
                    color2 = colorList[(int)colorListIndex.SELECTED_PANEL_NAME];
                }
                SolidBrush s = new SolidBrush(color2);
                backBufferGrapchis.Clear(actualPanel.BackColor);
                if (isFreezed[i])
                {
                    // The hatch marks a frozen panel unless Ordered without FullyOrdered is in
                    // effect; in that case freezeWindow has already changed the background colour.
                    if(fullyOrdered || !ordered)
                    {
                        HatchBrush hb = new HatchBrush(HatchStyle.BackwardDiagonal, colorList[(int)colorListIndex.PANEL_FRAME], actualPanel.BackColor);
                        backBufferGrapchis.FillRectangle(hb, 1, 1, actualPanel.Size.Width - 2, actualPanel.Size.Height - 2);
                        hb.Dispose();
                    }
                }

                // The grid shows only when single-window zoom is on and this panel is zoomed past
                // level 1.
                if(singleWindowZoomMode && (zoomLevel[i] > 1))
                {
                    List<PointF[]> lines = new List<PointF[]>();
                    GetZoomGridCoordinates(actualPanel.Size, zoomLevel[i], ref lines);
                    for (int j = 0; j < lines.Count; j++)
                    {
                        backBufferGrapchis.DrawLine(Pens.Silver, lines[j][0], lines[j][1]);
                    }
                }
                
                using (Font font = new System.Drawing.Font("Tahoma", 15, FontStyle.Bold))
                    backBufferGrapchis.DrawString(actualPanel.Name, font, s, new PointF(5, 5));
                // The frame is a one-pixel outline inset by one pixel on each side.
                Pen p = new Pen(color, 1);
                PointF[] points =
                {
                                 new PointF(1, 1),
                                 new PointF(actualPanel.Size.Width - 2, 1),
                                 new PointF(actualPanel.Size.Width - 2, actualPanel.Size.Height - 2),
                                 new PointF(1, actualPanel.Size.Height - 2),
                                 new PointF(1, 1)
                };

                backBufferGrapchis.DrawLines(p, points);
                p.Dispose();
                s.Dispose();

                // windows resize icon
                if (resizable == true)
                {
                    if (canResizeAllDirections)
                    {
                        Bitmap newImage;
                        newImage = global::WindowManager.Properties.Resources.reziseIcon;
                        if (resizableH[i] && resizableW[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, actualPanel.Size.Width - newImage.Width - 5, actualPanel.Size.Height - newImage.Height - 5, newImage.Width, newImage.Height);
                        }
                        // The rotated copies give the other three corners: 90 degrees for
                        // bottom-left, 180 for top-left and 270 for top-right.
                        newImage = RotateImg(global::WindowManager.Properties.Resources.reziseIcon, 90); //Rotate 90 degrees
                        if (resizableH[i] && resizableW[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, newImage.Width - 5, actualPanel.Size.Height - newImage.Height - 5, newImage.Width, newImage.Height);
                        }
                        newImage = RotateImg(global::WindowManager.Properties.Resources.reziseIcon, 180); //Rotate 180 degrees
                        if (resizableH[i] && resizableW[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, newImage.Width - 5, newImage.Height - 5, newImage.Width, newImage.Height);
                        }
                        newImage = RotateImg(global::WindowManager.Properties.Resources.reziseIcon, 270); //Rotate 270 degrees
                        if (resizableH[i] && resizableW[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, actualPanel.Size.Width - newImage.Width - 5, newImage.Height - 5, newImage.Width, newImage.Height);
                        }

                        newImage = global::WindowManager.Properties.Resources.reziseIconH;
                        // Resize horizontal right line
                        if (resizableW[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, actualPanel.Size.Width - newImage.Width - 3, actualPanel.Size.Height / 2 - newImage.Height / 2, newImage.Width, newImage.Height);
                        }
                        newImage = global::WindowManager.Properties.Resources.reziseIconH;
                        // Resize horizontal left line
                        if (resizableW[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, newImage.Width - 6, actualPanel.Size.Height / 2 - newImage.Height / 2, newImage.Width, newImage.Height);
                        }

                        newImage = global::WindowManager.Properties.Resources.reziseIconV;
                        if (resizableH[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, actualPanel.Size.Width / 2 - newImage.Width / 2, actualPanel.Size.Height - newImage.Height - 3, newImage.Width, newImage.Height);
                        }

                        newImage = global::WindowManager.Properties.Resources.reziseIconV;
                        if (resizableH[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, actualPanel.Size.Width / 2 - newImage.Width / 2, newImage.Height - 6, newImage.Width, newImage.Height);
                        }
                    }
                    else
                    {
                        // Without all-direction resizing, only the bottom-right corner, right edge
                        // and bottom edge icons are drawn, matching the three-flag hit zones.
                        Bitmap newImage;
                        newImage = global::WindowManager.Properties.Resources.reziseIcon;
                        if (resizableH[i] && resizableW[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, actualPanel.Size.Width - newImage.Width - 5, actualPanel.Size.Height - newImage.Height - 5, newImage.Width, newImage.Height);
                        }

                        newImage = global::WindowManager.Properties.Resources.reziseIconH;
                        if (resizableW[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, actualPanel.Size.Width - newImage.Width - 3, actualPanel.Size.Height / 2 - newImage.Height / 2, newImage.Width, newImage.Height);
                        }

                        newImage = global::WindowManager.Properties.Resources.reziseIconV;
                        if (resizableH[i])
                        {
                            backBufferGrapchis.DrawImage(newImage, actualPanel.Size.Width / 2 - newImage.Width / 2, actualPanel.Size.Height - newImage.Height - 3, newImage.Width, newImage.Height);
                        }

                    }
                }
            }
            backBufferGrapchis.Dispose();

            // A panel with an image shows it as its background, so the shared buffer, which holds
            // another panel's drawing, is not copied over it.
            if (image[i] == null)
                e.Graphics.DrawImageUnscaled(_backBuffer, 0, 0);
        }

        /// <summary>
        /// Expects at least four panels, since splitWindows(4) sets panels 0 to 3. Panels past the
        /// fourth are hidden.
        /// </summary>
        public void quad()
        {
            showAllPanels();
            splitWindows(4);

            for (int i = 4; i < panelCount; i++)
            {
                panels[i].Visible = false;
            }

            int aux = actualPanelIndex;

            // actualPanelIndex is pointed at each panel in turn before SettingsChanged is raised,
            // so a handler reading getPanelIndex sees panels 0 to 3 one by one, 80 milliseconds
            // apart.
            for (int i = 0; i < 4; i++)
            {
                System.Threading.Thread.Sleep(80);
                actualPanelIndex = i;
                if (SettingsChanged != null) SettingsChanged();
            }
            // The index selected before the layout is restored, and ChannelChanged reports it.
            actualPanelIndex = aux;
            if (ChannelChanged != null) ChannelChanged();
        }

        /// <summary>
        /// Panel 0 fills the control and panel 1 is a quarter-size panel in the bottom-right
        /// quadrant. Other panels are hidden, and settings are reported for the first two.
        /// </summary>
        public void split()
        {
            showAllPanels();
            splitWindows(2);

            for (int i = 2; i < panelCount; i++)
            {
                panels[i].Visible = false;
            }

            int aux = actualPanelIndex;

            for (int i = 0; i < 2; i++)
            {
                actualPanelIndex = i;
                if (SettingsChanged != null) SettingsChanged();
            }

            actualPanelIndex = aux;
            if (ChannelChanged != null) ChannelChanged();
        }

        /// <summary>
        /// Panels 0 and 1 each take half the width and the full height, side by side. Other panels
        /// are hidden.
        /// </summary>
        public void splitEqually()
        {
            showAllPanels();
            splitWindows(8); // this is equally

            for (int i = 2; i < panelCount; i++)
            {
                panels[i].Visible = false;
            }

            int aux = actualPanelIndex;

            for (int i = 0; i < 2; i++)
            {
                actualPanelIndex = i;
                if (SettingsChanged != null) SettingsChanged();
            }
            actualPanelIndex = aux;
            if (ChannelChanged != null) ChannelChanged();
        }

        /// <summary>
        /// Main panel at three quarters of the width and a quarter-size panel to its right. For a
        /// 470 by 450 control, panel 1 is 117 by 112 at (352, 168).
        /// </summary>
        public void picturePlusPicture()
        {
            showAllPanels();
            splitWindows(7);

            for (int i = 2; i < panelCount; i++)
            {
                panels[i].Visible = false;
            }

            int aux = actualPanelIndex;

            for (int i = 0; i < 2; i++)
            {
                actualPanelIndex = i;
                if (SettingsChanged != null) SettingsChanged();
            }
            actualPanelIndex = aux;
            if (ChannelChanged != null) ChannelChanged();
        }

        /// <summary>
        /// Needs at least six panels, because splitWindows(6) places panels 0 to 5. Unlike the
        /// other layouts, nothing is hidden after it.
        /// </summary>
        public void six()
        {
            showAllPanels();
            splitWindows(6);

            int aux = actualPanelIndex;
            for (int i = 0; i < 6; i++)
            {
                actualPanelIndex = i;
                if (SettingsChanged != null) SettingsChanged();
            }
            actualPanelIndex = aux;
            if (ChannelChanged != null) ChannelChanged();
        }

        /// <summary>
        /// The position and size are given in output pixels, so setWindowSize turns outputSize back
        /// into the full control size. Both setters do nothing while a drag is in progress.
        /// </summary>
        public void full()
        {
            showPanel(true, actualPanelIndex);
            setWindowLocation(actualPanelIndex, 0, 0);
            setWindowSize(actualPanelIndex, outputSize.Width, outputSize.Height);
            if (SettingsChanged != null) SettingsChanged();
        }

        /// <summary>
        /// Toggles between full() and quad(). With outputSize 1280 by 720, a panel that reports
        /// exactly 1280 by 720 goes back to quad() unless FullyOrdered is set; any other size goes
        /// full.
        /// </summary>
        private void panel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (maximizable == false)
            {
                return;
            }

            if (freezed == false)
            {
                if (ZoomMode == false)
                {
                    actualPanel = (Panel)sender;

                    if (getActualPanel() != actualPanelIndex)
                    {
                        actualPanelIndex = getActualPanel();
                        if (ChannelChanged != null) ChannelChanged();
                    }

                    if (fullyOrdered == false && outputSize.Equals(getWindowsSize(actualPanelIndex)))
                    {
                        quad();
                    }
                    else {
                        full();
                    }
                }
            }

        }
        /// <summary>
        /// Closes zoom mode when the click lands in the bottom-right 30 by 30 pixels, where
        /// zoomPanel_Paint draws the X.
        /// </summary>
        private void zoomPanel_MouseClick(object sender, MouseEventArgs e)
        {
            actualPanel = (Panel)sender;

            if(e.Location.X > actualPanel.Width - 30)
            {
                if(e.Location.Y > actualPanel.Height - 30)
                {
                    ShowZoomPanel(false);
                }
            }
        }
        /// <summary>
        /// Same close zone as the zoom rectangle. Here both views are hidden and ZoomChanged is
        /// raised.
        /// </summary>
        private void enlargedZoomPanel_MouseClick(object sender, MouseEventArgs e)
        {
            actualPanel = (Panel)sender;

            if (e.Location.X > actualPanel.Width - 30)
            {
                if (e.Location.Y > actualPanel.Height - 30)
                {
                    enlargedZoomPanel.Hide();
                    ShowZoomPanel(false);

                    if (ZoomChanged != null) ZoomChanged.Invoke();
                }
            }
        }

        /// <summary>
        /// Tells whether the enlarged view is showing; the zoom rectangle alone does not count.
        /// </summary>
        public bool IsZoomed()
        {
            return enlargedZoomPanel.Visible;
        }
        /// <summary>
        /// Converts the zoom rectangle's position to output pixels. With a 640 by 360 control and
        /// output 1280 by 720, a rectangle at (160, 90) reports (320, 180). Any exception,
        /// including a missing zoom panel or a zero-size control, yields (0, 0).
        /// </summary>
        public Point GetZoomLocation()
        {
            try
            {
                Size panelSize = new Size(this.Width, this.Height);
                Point location = zoomPanel.Location;
                decimal widthProportion = (decimal)outputSize.Width / panelSize.Width;
                decimal heightProportion = (decimal)outputSize.Height / panelSize.Height;

                Point newPoint = new Point((int)System.Math.Round(location.X * widthProportion), (int)System.Math.Round(location.Y * heightProportion));
                return newPoint;

            }
            catch (System.Exception e)
            {
                return new Point(0, 0);
            }
        }

        /// <summary>
        /// Inverse of GetZoomLocation: output pixels are divided by the ratio and rounded. Failures
        /// leave the rectangle where it was.
        /// </summary>
        public void SetZoomLocation(int X,int Y)
        {
            try
            {
                Size panelSize = new Size(this.Width, this.Height);
                decimal widthProportion = (decimal)outputSize.Width / panelSize.Width;
                decimal heightProportion = (decimal)outputSize.Height / panelSize.Height;

                int Xout = (int)(Math.Round(X / widthProportion, 0));
                int Yout = (int)(Math.Round(Y / heightProportion, 0));

                zoomPanel.Location = new Point(Xout,Yout);

            }
            catch (System.Exception e)
            {
            }
        }
        private void enlargedZoomPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            enlargedZoomPanel.Hide();
            if (ZoomChanged != null) ZoomChanged();

        }

        /// <summary>
        /// Opens the enlarged view on top of everything and forces it to repaint the area under the
        /// rectangle.
        /// </summary>
        private void zoomPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            actualPanel = (Panel)sender;
            enlargedZoomPanel.BringToFront();
            enlargedZoomPanel.Show();
            enlargedZoomPanel.Invalidate();
            if (ZoomChanged != null) ZoomChanged();
        }

        /// <summary>
        /// Records the grab point that zoomPanel_MouseMove subtracts while dragging the rectangle.
        /// </summary>
        private void zoomPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            PanelMouseDownLocation = e.Location;
            PanelLocationAtMouseDown = actualPanel.Location;
        }
        /// <summary>
        /// Records the press point that enlargedZoomPanel_MouseUp compares with the release point
        /// to pan the rectangle.
        /// </summary>
        private void enlargedZoomPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            PanelMouseDownLocation = e.Location;
            PanelLocationAtMouseDown = actualPanel.Location;
        }
        /// <summary>
        /// Selects the pressed panel and, for the left button, decides from where the press landed
        /// whether the drag will resize or move it.
        /// </summary>
        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            if(pressWindowChanged!=null)
            {
                pressWindowChanged();
            }

            if (freezed == false)
            {
                if(ZoomMode==false)
                {
                    actualPanel = (Panel)sender;
                    if (getActualPanel() != actualPanelIndex)
                    {
                        // The previous index is reset to 0 when out of range, so that the
                        // Invalidate below has a panel to repaint.
                        if (actualPanelIndex < 0 || actualPanelIndex >= panelCount)
                            actualPanelIndex = 0;
                        int prevPanelIndex = actualPanelIndex;
                        actualPanelIndex = getActualPanel();
                        panels[prevPanelIndex].Invalidate();
                        if (ChannelChanged != null) ChannelChanged();
                    }

                    if (e.Button == MouseButtons.Left)
                    {
                        if (resizable && !buttonDownDoNotChangeResizeStatus)
                        {
                            // Hit zones are 20 pixels deep. Corners are tested first, so they win
                            // where they overlap an edge band. Edge bands cover 20 pixels either
                            // side of the middle. On a 200 by 100 panel, a press at (190, 50)
                            // selects the right edge, and one at (190, 95) selects the
                            // bottom-right corner.
                            if (canResizeAllDirections)
                            {
                                if (e.Location.X > actualPanel.Width - 20 && e.Location.Y > actualPanel.Height - 20 && resizableW[actualPanelIndex] && resizableH[actualPanelIndex])
                                {
                                    resizeBR = true;
                                    resizeBL = false;
                                    resizeTR = false;
                                    resizeTL = false;
                                    resizeWidthLeft = false;
                                    resizeWidthRight = false;
                                    resizeHightTop = false;
                                    resizeHightBottom = false;
                                }
                                else if (e.Location.X < 20 && e.Location.Y > actualPanel.Height - 20 && resizableW[actualPanelIndex] && resizableH[actualPanelIndex])
                                {
                                    resizeBR = false;
                                    resizeBL = true;
                                    resizeTR = false;
                                    resizeTL = false;
                                    resizeWidthLeft = false;
                                    resizeWidthRight = false;
                                    resizeHightTop = false;
                                    resizeHightBottom = false;
                                }
                                else if (e.Location.X > actualPanel.Width - 20 && e.Location.Y < 20 && resizableW[actualPanelIndex] && resizableH[actualPanelIndex])
                                {
                                    resizeBR = false;
                                    resizeBL = false;
                                    resizeTR = true;
                                    resizeTL = false;
                                    resizeWidthLeft = false;
                                    resizeWidthRight = false;
                                    resizeHightTop = false;
                                    resizeHightBottom = false;
                                }
                                else if (e.Location.X < 20 && e.Location.Y < 20 && resizableW[actualPanelIndex] && resizableH[actualPanelIndex])
                                {
                                    resizeBR = false;
                                    resizeBL = false;
                                    resizeTR = false;
                                    resizeTL = true;
                                    resizeWidthLeft = false;
                                    resizeWidthRight = false;
                                    resizeHightTop = false;
                                    resizeHightBottom = false;
                                }

                                else if (e.Location.X < 20 && e.Location.Y > actualPanel.Height / 2 - 20 && e.Location.Y < actualPanel.Height / 2 + 20 && resizableW[actualPanelIndex])
                                {
                                    resizeBR = false;
                                    resizeBL = false;
                                    resizeTR = false;
                                    resizeTL = false;
                                    resizeWidthLeft = true;
                                    resizeWidthRight = false;
                                    resizeHightTop = false;
                                    resizeHightBottom = false;
                                }
                                else if (e.Location.X > actualPanel.Width - 20 && e.Location.Y > actualPanel.Height / 2 - 20 && e.Location.Y < actualPanel.Height / 2 + 20 && resizableW[actualPanelIndex])
                                {
                                    resizeBR = false;
                                    resizeBL = false;
                                    resizeTR = false;
                                    resizeTL = false;
                                    resizeWidthLeft = false;
                                    resizeWidthRight = true;
                                    resizeHightTop = false;
                                    resizeHightBottom = false;
                                }
                                else if (e.Location.X > actualPanel.Width / 2 - 20 && e.Location.X < actualPanel.Width / 2 + 20 && e.Location.Y < 20 && resizableH[actualPanelIndex])
                                {
                                    resizeBR = false;
                                    resizeBL = false;
                                    resizeTR = false;
                                    resizeTL = false;
                                    resizeWidthLeft = false;
                                    resizeWidthRight = false;
                                    resizeHightTop = true;
                                    resizeHightBottom = false;
                                }
                                else if (e.Location.X > actualPanel.Width / 2 - 20 && e.Location.X < actualPanel.Width / 2 + 20 && e.Location.Y > actualPanel.Height - 20 && resizableH[actualPanelIndex])
                                {
                                    resizeBR = false;
                                    resizeBL = false;
                                    resizeTR = false;
                                    resizeTL = false;
                                    resizeWidthLeft = false;
                                    resizeWidthRight = false;
                                    resizeHightTop = false;
                                    resizeHightBottom = true;
                                }
                                else
                                {
                                    resizeBR = false;
                                    resizeBL = false;
                                    resizeTR = false;
                                    resizeTL = false;
                                    resizeWidthLeft = false;
                                    resizeWidthRight = false;
                                    resizeHightTop = false;
                                    resizeHightBottom = false;
                                }
                            }
                            else
                            {
                                // Only the bottom-right corner, the middle of the right edge and
                                // the middle of the bottom edge can start a resize in this scheme.
                                if (e.Location.X > actualPanel.Width - 20 && e.Location.Y > actualPanel.Height - 20 && resizableW[actualPanelIndex] && resizableH[actualPanelIndex])
                                {
                                    resize = true;
                                    resizeW = false;
                                    resizeH = false;
                                }
                                else if (e.Location.X > actualPanel.Width - 20
                                    && e.Location.Y > actualPanel.Height / 2 - 20
                                    && e.Location.Y < actualPanel.Height / 2 + 20 && resizableW[actualPanelIndex])
                                {
                                    resizeW = true;
                                    resize = false;
                                    resizeH = false;
                                }
                                else if (e.Location.X > actualPanel.Width / 2 - 20
                                    && e.Location.X < actualPanel.Width / 2 + 20
                                    && e.Location.Y > actualPanel.Height - 20 && resizableH[actualPanelIndex])
                                {
                                    resizeH = true;
                                    resize = false;
                                    resizeW = false;
                                }
                                else
                                {
                                    resize = false;
                                    resizeW = false;
                                    resizeH = false;
                                }
                            }
                        }
                        // Latched even when resizing is off, so hover code in panel_MouseMove
                        // cannot change the mode until the button is released.
                        buttonDownDoNotChangeResizeStatus = true;
                        if (ordered)
                        {
                            OrderPanels(actualPanelIndex);
                        }

                        // This is the grab point in panel coordinates, which LocationMove uses to
                        // keep it under the cursor.
                        PanelMouseDownLocation = e.Location;
                        PanelLocationAtMouseDown = actualPanel.Location;
                    }
                }
            }
        }

        /// <summary>
        /// Drags the zoom rectangle and keeps it inside the control. The right edge is capped at
        /// the control's width, and the left edge is then held at zero or more, with the same rules
        /// for vertical movement.
        /// </summary>
        private void zoomPanel_MouseMove(object sender, MouseEventArgs e)
        {
            actualPanel = (Panel)sender;
            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeAll;

            if (e.Button == MouseButtons.Left)
            {
                int left = actualPanel.Left;
                int top = actualPanel.Top;
                actualPanel.Cursor = System.Windows.Forms.Cursors.SizeAll;
                int x = actualPanel.Left + e.X - PanelMouseDownLocation.X;
                int y = actualPanel.Top + e.Y - PanelMouseDownLocation.Y;

                // For a 470-wide control and a 235-wide rectangle, any x above 235 becomes 235.
                if (x + actualPanel.Width > this.Width)
                {
                    x = this.Width - actualPanel.Width;
                }
                if (actualPanel.Left < 0)
                {
                    actualPanel.Left = Math.Max(left, 0);
                }
                else
                {
                    actualPanel.Left = Math.Max(x, 0);
                }

                if (y + actualPanel.Height > this.Height)
                {
                    y = this.Height - actualPanel.Height;
                }
                if (actualPanel.Top < 0)
                {
                    actualPanel.Top = Math.Max(top, 0);
                }
                else
                {
                    actualPanel.Top = Math.Max(y, 0);
                }

                locationChanged[actualPanelIndex] = true;
            }
        }
        private void enlargedZoomPanel_MouseMove(object sender, MouseEventArgs e)
        {
            actualPanel = (Panel)sender;
            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeAll;
        }
        /// <summary>
        /// While the left button is down, applies the latched resize or move. Otherwise it updates
        /// the hover cursor and the resize flags that the next press may reuse.
        /// </summary>
        private void panel_MouseMove(object sender, MouseEventArgs e)
        {
            actualPanel = (Panel)sender;
            int i = (int)actualPanel.Tag;

            if (freezed == false && ZoomMode == false)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Marks a drag in progress, which makes setWindowSize and setWindowLocation
                    // ignore calls until panel_MouseUp clears it.
                    isMoving = true;
                    if (canResizeAllDirections)
                    {
                        if (resizeBR || resizeBL || resizeTR || resizeTL || resizeWidthLeft || resizeWidthRight || resizeHightTop || resizeHightBottom)
                        {
                            // Corner modes combine one vertical and one horizontal edge helper.
                            // Each helper reads the cursor from the event in panel coordinates.
                            if (resizeBR)
                            {
                                ResizeBottom(e);
                                ResizeRight(e);
                            }
                            else if (resizeBL)
                            {
                                ResizeBottom(e);
                                ResizeLeft(e);
                            }
                            else if (resizeTR)
                            {
                                ResizeTop(e);
                                ResizeRight(e);
                            }
                            else if (resizeTL)
                            {
                                ResizeTop(e);
                                ResizeLeft(e);
                            }

                            else if (resizeWidthLeft)
                            {
                                ResizeLeft(e);
                            }
                            else if (resizeWidthRight)
                            {
                                ResizeRight(e);
                            }
                            else if (resizeHightTop)
                            {
                                ResizeTop(e);
                            }
                            else if (resizeHightBottom)
                            {
                                ResizeBottom(e);
                            }
                            sizeChanged[actualPanelIndex] = true;
                        }
                        else if (movable[i])
                        {
                            LocationMove(e);
                        }
                    }
                    else
                    {
                        if (resize || resizeH || resizeW)
                        {
                            // The new size follows the cursor with a 10-pixel margin. A
                            // height-only drag keeps the width and a width-only drag keeps the
                            // height.
                            int W = actualPanel.Width;
                            int H = actualPanel.Height;
                            int width = e.X + 10;
                            if (resizeH)
                            {
                                width = W;
                            }
                            int height = e.Y + 10;
                            if (resizeW)
                            {
                                height = H;
                            }
                            // Left and Location.X are the same value, as are Top and Location.Y,
                            // so this branch only caps width and height at the control's. A panel
                            // at Left 100 in a 470-wide control may grow to 410 and stick out past
                            // the edge.
                            if (canResizeOutsideRightBottom)
                            {
                                if (actualPanel.Left + width - actualPanel.Location.X > this.Width)
                                {
                                    actualPanel.Width = this.Width - actualPanel.Left + actualPanel.Location.X;
                                }
                                else
                                {
                                    actualPanel.Width = width;
                                }

                                if (actualPanel.Top + height - actualPanel.Location.Y > this.Height)
                                {
                                    actualPanel.Height = this.Height - actualPanel.Top + actualPanel.Location.Y;
                                }
                                else
                                {
                                    actualPanel.Height = height;
                                }
                            }
                            else
                            {
                                // Here the panel stays inside the control. At Left 100 in a
                                // 470-wide control, dragging to e.X 400 asks for 410 but gets 370.
                                if (actualPanel.Left + width > this.Width)
                                {
                                    actualPanel.Width = this.Width - actualPanel.Left;
                                }
                                else
                                {
                                    actualPanel.Width = width;
                                }

                                if (actualPanel.Top + height > this.Height)
                                {
                                    actualPanel.Height = this.Height - actualPanel.Top;
                                }
                                else
                                {
                                    actualPanel.Height = height;
                                }
                            }
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                            if (resizeH)
                            {
                                actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNS;
                            }
                            if (resizeW)
                            {
                                actualPanel.Cursor = System.Windows.Forms.Cursors.SizeWE;
                            }
                            sizeChanged[actualPanelIndex] = true;
                        }
                        else if (movable[i])
                        {
                            LocationMove(e);
                        }
                    }
                }
                // Hover hit-testing uses the same zones as panel_MouseDown. It also runs during a
                // drag, but does nothing then because the latch is set on every left press.
                if (resizable && !buttonDownDoNotChangeResizeStatus)
                {
                    if (canResizeAllDirections)
                    {
                        if (e.Location.X > actualPanel.Width - 20 && e.Location.Y > actualPanel.Height - 20 && resizableW[actualPanelIndex] && resizableH[actualPanelIndex])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                            resizeBR = true;
                            resizeBL = false;
                            resizeTR = false;
                            resizeTL = false;
                            resizeWidthLeft = false;
                            resizeWidthRight = false;
                            resizeHightTop = false;
                            resizeHightBottom = false;
                        }
                        else if (e.Location.X < 20 && e.Location.Y > actualPanel.Height - 20 && resizableW[actualPanelIndex] && resizableH[actualPanelIndex])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNESW;
                            resizeBR = false;
                            resizeBL = true;
                            resizeTR = false;
                            resizeTL = false;
                            resizeWidthLeft = false;
                            resizeWidthRight = false;
                            resizeHightTop = false;
                            resizeHightBottom = false;
                        }
                        else if (e.Location.X > actualPanel.Width - 20 && e.Location.Y < 20 && resizableW[actualPanelIndex] && resizableH[actualPanelIndex])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNESW;
                            resizeBR = false;
                            resizeBL = false;
                            resizeTR = true;
                            resizeTL = false;
                            resizeWidthLeft = false;
                            resizeWidthRight = false;
                            resizeHightTop = false;
                            resizeHightBottom = false;
                        }
                        else if (e.Location.X < 20 && e.Location.Y < 20 && resizableW[actualPanelIndex] && resizableH[actualPanelIndex])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                            resizeBR = false;
                            resizeBL = false;
                            resizeTR = false;
                            resizeTL = true;
                            resizeWidthLeft = false;
                            resizeWidthRight = false;
                            resizeHightTop = false;
                            resizeHightBottom = false;
                        }

                        else if (e.Location.X < 20 && e.Location.Y > actualPanel.Height / 2 - 20 && e.Location.Y < actualPanel.Height / 2 + 20 && resizableW[actualPanelIndex])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeWE;
                            resizeBR = false;
                            resizeBL = false;
                            resizeTR = false;
                            resizeTL = false;
                            resizeWidthLeft = true;
                            resizeWidthRight = false;
                            resizeHightTop = false;
                            resizeHightBottom = false;
                        }
                        else if (e.Location.X > actualPanel.Width - 20 && e.Location.Y > actualPanel.Height / 2 - 20 && e.Location.Y < actualPanel.Height / 2 + 20 && resizableW[actualPanelIndex])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeWE;
                            resizeBR = false;
                            resizeBL = false;
                            resizeTR = false;
                            resizeTL = false;
                            resizeWidthLeft = false;
                            resizeWidthRight = true;
                            resizeHightTop = false;
                            resizeHightBottom = false;
                        }
                        else if (e.Location.X > actualPanel.Width / 2 - 20
                        && e.Location.X < actualPanel.Width / 2 + 20
                        && e.Location.Y < 20 && resizableH[actualPanelIndex])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNS;
                            resizeBR = false;
                            resizeBL = false;
                            resizeTR = false;
                            resizeTL = false;
                            resizeWidthLeft = false;
                            resizeWidthRight = false;
                            resizeHightTop = true;
                            resizeHightBottom = false;
                        }
                        else if (e.Location.X > actualPanel.Width / 2 - 20
                            && e.Location.X < actualPanel.Width / 2 + 20
                            && e.Location.Y > actualPanel.Height - 20 && resizableH[actualPanelIndex])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNS;
                            resizeBR = false;
                            resizeBL = false;
                            resizeTR = false;
                            resizeTL = false;
                            resizeWidthLeft = false;
                            resizeWidthRight = false;
                            resizeHightTop = false;
                            resizeHightBottom = true;
                        }
                        else if (movable[i])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeAll;
                            resizeBR = false;
                            resizeBL = false;
                            resizeTR = false;
                            resizeTL = false;
                            resizeWidthLeft = false;
                            resizeWidthRight = false;
                            resizeHightTop = false;
                            resizeHightBottom = false;
                        }
                    }
                    else
                    {
                        // This branch sets resize but leaves resizeW and resizeH as they were; the
                        // other branches set all three flags.
                        if (e.Location.X > actualPanel.Width - 20 && e.Location.Y > actualPanel.Height - 20 && resizableH[i] && resizableW[i])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                            resize = true;
                        }
                        else if (e.Location.X > actualPanel.Width - 20
                            && e.Location.Y > actualPanel.Height / 2 - 20
                            && e.Location.Y < actualPanel.Height / 2 + 20 && resizableW[i])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeWE;
                            resize = false;
                            resizeH = false;
                            resizeW = true;
                        }
                        else if (e.Location.X > actualPanel.Width / 2 - 20
                            && e.Location.X < actualPanel.Width / 2 + 20
                            && e.Location.Y > actualPanel.Height - 20 && resizableH[i])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeNS;
                            resize = false;
                            resizeH = true;
                            resizeW = false;
                        }
                        else if (movable[i])
                        {
                            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeAll;
                            resize = false;
                            resizeH = false;
                            resizeW = false;
                        }
                    }
                }
                else if ((movable[i]) && !buttonDownDoNotChangeResizeStatus)
                {
                    if (canResizeAllDirections)
                    {
                        actualPanel.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        resizeBR = false;
                        resizeBL = false;
                        resizeTR = false;
                        resizeTL = false;
                        resizeWidthLeft = false;
                        resizeWidthRight = false;
                        resizeHightTop = false;
                        resizeHightBottom = false;
                    }
                    else
                    {
                        actualPanel.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        resize = false;
                        resizeH = false;
                        resizeW = false;
                    }
                }
                // Update paints right away instead of waiting, so the panel follows the mouse
                // without lag.
                actualPanel.Invalidate();
                actualPanel.Update();
            }
            else
            {
                // While frozen or in zoom mode the panel only shows a wait cursor.
                actualPanel.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            }
        }

        private void zoomPanel_MouseUp(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// A drag on the enlarged view moves the rectangle the other way at half the distance,
        /// because the view is at double scale. Dragging 100 pixels left moves the rectangle 50
        /// pixels right.
        /// </summary>
        private void enlargedZoomPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int deltaX = (PanelMouseDownLocation.X - e.X)/2;
                int deltaY = (PanelMouseDownLocation.Y - e.Y)/2;

                zoomPanel.Left = zoomPanel.Left + deltaX;
                zoomPanel.Top = zoomPanel.Top + deltaY;
            }
            if (ZoomChanged != null)
            {
                ZoomChanged();
            }
        }

        /// <summary>
        /// ResizeChanged is raised before the flags are cleared, because the flags are what show a
        /// resize took place. SettingsChanged follows for any release while not frozen and not in
        /// zoom mode.
        /// </summary>
        private void panel_MouseUp(object sender, MouseEventArgs e)
        {
            buttonDownDoNotChangeResizeStatus = false;

            if (canResizeAllDirections)
            {
                if (resizeBR || resizeBL || resizeTR || resizeTL || resizeWidthLeft || resizeWidthRight || resizeHightTop || resizeHightBottom)
                {
                    if (!freezed && !ZoomMode && ResizeChanged != null)
                    {
                        ResizeChanged();
                    }
                }
            }
            else
            {
                if (resizeW || resizeH || resize)
                {
                    if (!freezed && !ZoomMode && ResizeChanged != null)
                    {
                        ResizeChanged();
                    }
                }
            }
            isMoving = false;
            if (canResizeAllDirections)
            {
                resizeBR = false;
                resizeBL = false;
                resizeTR = false;
                resizeTL = false;
                resizeWidthLeft = false;
                resizeWidthRight = false;
                resizeHightTop = false;
                resizeHightBottom = false;
            }
            else
            {
                resizeW = false;
                resizeH = false;
                resize = false;
            }
            if (!freezed && !ZoomMode && SettingsChanged != null)
            {
                SettingsChanged();
            }
        }

        public int getPanelIndex()
        {
            return actualPanelIndex;
        }

        /// <summary>
        /// Out-of-range values are ignored. In Ordered mode the chosen panel is also brought to the
        /// top.
        /// </summary>
        public void setPanelIndex(int index)
        {
            if (index < 0 || index >= panelCount)
            {
                return;
            }
            actualPanelIndex = index;
            if (ordered == true)
            {
                OrderPanels(actualPanelIndex);                
            }
        }
        /// <summary>
        /// Recolours the previous active panel to PANEL and the new one to SELECTED_PANEL. An
        /// out-of-range index, such as -1, only removes the old highlight.
        /// </summary>
        public void setActivePanelIndex(int index)
        {
            int prevIndex = activePanelIndex;
            activePanelIndex = index;
            if (prevIndex >= 0 && prevIndex < panelCount)
            {
                panels[prevIndex].BackColor = colorList[(int)colorListIndex.PANEL];
                panels[prevIndex].Invalidate();
            }
            if (activePanelIndex >= 0 && activePanelIndex < panelCount)
            {
                panels[activePanelIndex].BackColor = colorList[(int)colorListIndex.SELECTED_PANEL];
                panels[activePanelIndex].Invalidate();
            }
        }
        public int getActivePanelIndex()
        {
            return activePanelIndex;
        }
        /// <summary>
        /// Finds actualPanel by reference among the added panels. If it is not one of them, the
        /// loop runs out and panelCount is returned.
        /// </summary>
        private int getActualPanel()
        {
            int i = 0;
            for (i = 0; i < panelCount; i++)
            {
                if (actualPanel == this.panels[i])
                {
                    break;
                }
            }
            return i;
        }
        
        /// <summary>
        /// A null or empty title hides the overlay; otherwise the overlay is shown above all
        /// children with the given text.
        /// </summary>
        public void setTitle(string title)
        {
            if (String.IsNullOrEmpty(title))
            {
                pn_loading.Hide();
            }
            else
            {
                label1.Text = title;
                pn_loading.Show();
                pn_loading.BringToFront();
            }
        }

        /// <summary>
        /// Sets the control-wide freeze and shows or hides the overlay with the time-out timer. The
        /// timer and overlay calls sit inside the panel loop, so with no panels they are not
        /// touched.
        /// </summary>
        public void freeze(bool f,string title)
        {
            freezed = f;
            pn_loading.BringToFront();
            label1.Text = title;
            timeOutTimes = 0;
            for (int i = 0; i < panelCount; i++)
            {
                if (f)
                {
                    timeOutTimer.Start();
                    pn_loading.Show();
                    panels[i].BackColor = colorList[(int)colorListIndex.FREEZE_BACKGROUND];
                }
                else
                {
                    timeOutTimer.Stop();
                    pn_loading.Hide();
                    // Panels with a picture get it stretched as the background on a white base.
                    // The others go back to the plain PANEL colour, which also drops any highlight
                    // from setActivePanelIndex.
                    if (image[i] != null)
                    {
                        panels[i].BackColor = Color.White;
                        panels[i].BackgroundImage = image[i];
                        panels[i].BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    else panels[i].BackColor = colorList[(int)colorListIndex.PANEL];

                }
            }
        }

        /// <summary>
        /// Later conversions use the new ratio. Cached sizes and locations are refreshed only when
        /// their dirty flags are set.
        /// </summary>
        public void setOutputSize(int width, int height)
        {
            outputSize = new Size(width, height);
        }

        /// <summary>
        /// The fraction limits the panel's width relative to the control, and the height limit is
        /// the control height. With 0.5 on a 470 by 450 control, the maximum is 235 by 450.
        /// </summary>
        public void setMaxResizableH(int index,float max)
        {
            resizableHMaxSize[index] = max;
            panels[index].MaximumSize = new Size((int)(this.Width * resizableHMaxSize[index]), this.Height);
        }

        /// <summary>
        /// The same fraction applies to both dimensions. 0.1 on a 470 by 450 control gives a
        /// minimum of 47 by 45, which ResizeLeft and ResizeTop also respect.
        /// </summary>
        public void setMinResizable(int index, float min)
        {
            resizableMinSize[index] = min;
            panels[index].MinimumSize = new Size((int)(this.Width * resizableMinSize[index]), (int)(this.Height * resizableMinSize[index]));
        }

        public Size getOutputSize()
        {
            return outputSize;
        }

        /// <summary>
        /// Converts an output size to control pixels. With output 1280 by 720 on a 640 by 360
        /// control, the ratio is 2, so 640 by 360 becomes 320 by 180. Decimal keeps the ratio exact
        /// before rounding, and a zero-size control makes the division throw, which is caught and
        /// ignored.
        /// </summary>
        public void setWindowSize(int index, int width, int height)
        {
            if (isMoving)
            {
                return;
            }
            try
            {
                Size panelSize = new Size(this.Width, this.Height);
                decimal widthProportion = (decimal)outputSize.Width / panelSize.Width;
                decimal heightProportion = (decimal)outputSize.Height / panelSize.Height;
                int newWidth = (int)(Math.Round(width / widthProportion, 0));
                int newHeight = (int)(Math.Round(height / heightProportion, 0));
                panels[index].Size = new Size(newWidth, newHeight);
                sizeChanged[index] = true;
                if (actualPanel != null)
                {
                    if (fullyOrdered == true || ordered == true)
                    {
                        actualPanel.Invalidate();
                        actualPanel.Update();
                    }
                }
                
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Scales a panel's position and size by the given factors and rounds each to whole pixels.
        /// A factor of 2 turns a panel at x 100 and 50 wide into one at x 200 and 100 wide.
        /// </summary>
        public void resizeWindowSize(int index, decimal width_enlarge, decimal height_enlarge){
            int newWidth, newHeigh, newX, newY;
            newWidth = (int)(Math.Round(panels[index].Size.Width * width_enlarge, 0));
            newHeigh = (int)(Math.Round(panels[index].Size.Height * height_enlarge, 0));

            newX = (int)(Math.Round(panels[index].Location.X * width_enlarge, 0));
            newY = (int)(Math.Round(panels[index].Location.Y * height_enlarge, 0));
            panels[index].Location = new Point(newX, newY);
            panels[index].Size = new Size(newWidth, newHeigh);

            if (actualPanel != null)
            {
                actualPanel.Invalidate();
                actualPanel.Update();
            }
        }

        /// <summary>
        /// Puts topPanelIndex last in panelsOrder and on top of the stack. Without FullyOrdered,
        /// the other panels are stacked by index with panel 0 highest, and only the chosen panel is
        /// placed above them.
        /// </summary>
        public void OrderPanels(int topPanelIndex)
        {
            if (topPanelIndex < 0 || topPanelIndex >= panelCount)
            {
                return;
            }
            panelsOrder.Remove(topPanelIndex);
            panelsOrder.Add(topPanelIndex);
            if (fullyOrdered == true)
            {
                rearrangePanelsInOrder();
            }
            else
            {
                for (int i = panelCount - 1; i >= 0; i--)
                {
                    panels[i].BringToFront();
                }
                panels[topPanelIndex].BringToFront();
            }
            actualPanelIndex = topPanelIndex;
        }

        /// <summary>
        /// Replaces the stack order as a whole. The list needs at least panelCount entries, because
        /// rearrangePanelsInOrder reads that many.
        /// </summary>
        public void OrderPanels(List<int> orderedPanelIndex)
        {
            panelsOrder.Clear();
            panelsOrder.AddRange(orderedPanelIndex);
            rearrangePanelsInOrder();
        }

        private void rearrangePanelsInOrder()
        {
            GraphicsUtils.SuspendDrawing(this, true);
            // Only the panels are taken out, so the loading overlay and the zoom panels stay. The
            // overlay stays shown only while frozen; freeze and setTitle show it again.
            for (int i = 0; i < panelCount; i++)
            {
                this.Controls.Remove(panels[i]);
            }
            if (!freezed)
            {
                pn_loading.Hide();
            }
            // Controls.Add appends to the collection, and in Windows Forms the first child in the
            // collection is topmost. Adding from the end of panelsOrder therefore puts the last
            // entry on top of the panels.
            for (int i = panelCount - 1; i >= 0; i--)
            {
                this.Controls.Add(panels[panelsOrder[i]]);
            }
            // The top entry of the order becomes the current panel.
            actualPanelIndex = panelsOrder[panelCount - 1];
            actualPanel = panels[actualPanelIndex];
            if (actualPanelIndex < 0 || actualPanelIndex >= panelCount)
            {
                actualPanelIndex = 0;
            }
            this.Invalidate();
            GraphicsUtils.SuspendDrawing(this, false);
            actualPanel = panels[actualPanelIndex];
        }

        /// <summary>
        /// Only stores the picture. freeze(false) later puts it on screen, and panel_Paint stops
        /// drawing that panel.
        /// </summary>
        public void setImage(int index, Image image)
        {
            this.image[index] = image;
        }

        /// <summary>
        /// Indices at or above panelCount are ignored.
        /// </summary>
        public void setPanelVisible(int index, bool visible)
        {
            if (index < panelCount)
            {
                panels[index].Visible = visible;
            }
        }

        /// <summary>
        /// Blanking uses BLANK_BACKGROUND. Unblanking restores the selected colour if the panel is
        /// the active one, and the plain PANEL colour otherwise.
        /// </summary>
        public void setPanelBlank(int index, bool blank)
        {
            if (index < panelCount)
            {
                if (blank)
                {
                    panels[index].BackColor = colorList[(int)colorListIndex.BLANK_BACKGROUND];
                }
                else
                {
                    if (activePanelIndex == index)
                    {
                        panels[index].BackColor = colorList[(int)colorListIndex.SELECTED_PANEL];
                    }
                    else panels[index].BackColor = colorList[(int)colorListIndex.PANEL];
                }
                panels[index].Invalidate();
            }
        }

        /// <summary>
        /// Converts a panel's size to output pixels and caches it. A 320 by 180 panel on a 640 by
        /// 360 control with output 1280 by 720 reports 640 by 360. Indices at or above panelCount,
        /// and failures such as a negative index, give 0 by 0.
        /// </summary>
        public Size getWindowsSize(int index)
        {
            try
            {
                if (index < panelCount)
                {
                    if (sizeChanged[index] == true)
                    {
                        Size panelSize = new Size(this.Width, this.Height);
                        Size windowSize = new Size(panels[index].Width, panels[index].Height);
                        decimal widthProportion = (decimal)outputSize.Width / panelSize.Width;
                        decimal heightProportion = (decimal)outputSize.Height / panelSize.Height;
                        realSize[index] = new Size((int)Math.Round(windowSize.Width * widthProportion), (int)Math.Round(windowSize.Height * heightProportion));
                    }

                    return realSize[index];
                }
            }
            catch (System.Exception e)
            {
                return new Size(0, 0);
            }
            return new Size(0, 0);
        }

        /// <summary>
        /// Uncached form for any panel, whether or not it is managed here.
        /// </summary>
        public Size getWindowsSize(Panel panel)
        {
            try
            {
                Size panelSize = new Size(this.Width, this.Height);
                Size windowSize = new Size(panel.Width, panel.Height);
                decimal widthProportion = (decimal)outputSize.Width / panelSize.Width;
                decimal heightProportion = (decimal)outputSize.Height / panelSize.Height;

                return new Size((int)Math.Round(windowSize.Width * widthProportion), (int)Math.Round(windowSize.Height * heightProportion));
            }
            catch (System.Exception e)
            {
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// Inverse of getWindowsLocation: output pixels are divided by the ratio and rounded. Calls
        /// during a drag are ignored, and failures leave the panel where it is.
        /// </summary>
        public void setWindowLocation(int index, int X, int Y)
        {
            if (isMoving)
            {
                return;
            }
            try
            {
                Size panelSize = new Size(this.Width, this.Height);
                decimal widthProportion = (decimal)outputSize.Width / panelSize.Width;
                decimal heightProportion = (decimal)outputSize.Height / panelSize.Height;

                int Xout = (int)(Math.Round(X / widthProportion, 0));
                int Yout = (int)(Math.Round(Y / heightProportion, 0));

                panels[index].Location = new Point(Xout, Yout);
                locationChanged[index] = true;
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Converts a panel's position to output pixels and caches it while locationChanged is set.
        /// The test index + 1 &lt;= panelCount is the same as index &lt; panelCount.
        /// </summary>
        public Point getWindowsLocation(int index)
        {
            try
            {
                if (index + 1 <= panelCount)
                {
                    if (locationChanged[index] == true)
                    {
                        Size panelSize = new Size(this.Width, this.Height);
                        Point location = new Point(panels[index].Location.X, panels[index].Location.Y);
                        decimal widthProportion = (decimal)outputSize.Width / panelSize.Width;
                        decimal heightProportion = (decimal)outputSize.Height / panelSize.Height;
                        Point newPoint = new Point((int)System.Math.Round(location.X * widthProportion), (int)System.Math.Round(location.Y * heightProportion));
                        realLocation[index] = newPoint;
                    }
                    return realLocation[index];
                }
                else return new Point(0, 0);
            }
            catch (System.Exception e )
            {
                return new Point(0, 0);
            }
        }

        /// <summary>
        /// With hideOthers false, only the named panel is shown and the others keep their
        /// visibility.
        /// </summary>
        public void showPanel(bool hideOthers, int panelIndex)
        {
            if (hideOthers)
            {
                for (int i = 0; i < panelCount; i++)
                {
                    if (i != panelIndex)
                    {
                        panels[i].Hide();
                    }
                }
            }
            panels[panelIndex].Show();
        }

        public void showAllPanels()
        {
            for (int i = 0; i < panelCount; i++)
            {
                panels[i].Show();
            }
        }

        /// <summary>
        /// Arranges the first panels in a fixed layout based on the control size. Codes 1, 2, 3, 4,
        /// 6, 7 and 8 are known; any other code changes only visibility. Every panel after the
        /// first is shown except in layout 1, and the chosen layout must not address more panels
        /// than exist.
        /// </summary>
        public void splitWindows(int num)
        {
            for (int i = 1; i < panelCount; i++)
            {
                if (num == 1) panels[i].Hide();
                else panels[i].Show();
            }
            switch (num)
            {
                case 1:
                    panels[0].Size = new Size(this.Width, this.Height);
                    panels[0].Location = new Point(0, 0);
                    break;
                case 2:
                    panels[0].Size = new Size(this.Width, this.Height);
                    panels[0].Location = new Point(0, 0);

                    panels[1].Size = new Size(this.Width / 2, this.Height / 2);
                    panels[1].Location = new Point(this.Width / 2, this.Height / 2);

                    break;
                case 3:
                    panels[0].Size = new Size(this.Width / 2, this.Height);
                    panels[0].Location = new Point(0, 0);

                    panels[1].Size = new Size(this.Width / 2, this.Height / 2);
                    panels[1].Location = new Point(this.Width / 2, 0);

                    panels[2].Size = new Size(this.Width / 2, this.Height / 2);
                    panels[2].Location = new Point(this.Width / 2, this.Height / 2);
                    break;
                case 4:
                    panels[0].Size = new Size(this.Width / 2, this.Height / 2);
                    panels[0].Location = new Point(0, 0);

                    panels[1].Size = new Size(this.Width / 2, this.Height / 2);
                    panels[1].Location = new Point(this.Width / 2, 0);

                    panels[2].Size = new Size(this.Width / 2, this.Height / 2);
                    panels[2].Location = new Point(0, this.Height / 2);

                    panels[3].Size = new Size(this.Width / 2, this.Height / 2);
                    panels[3].Location = new Point(this.Width / 2, this.Height / 2);
                    break;
                case 6: // 2 upper right and 3 lower
                    // Panel 0 takes two thirds of each dimension. Panels 1 and 2 fill the right
                    // column, and panels 3 to 5 fill the bottom row, each a third of the control
                    // in size.
                    panels[0].Size = new Size(this.Width * 2 / 3, this.Height * 2 / 3);
                    panels[0].Location = new Point(0, 0);

                    panels[1].Size = new Size(this.Width / 3, this.Height / 3);
                    panels[1].Location = new Point(this.Width * 2 / 3, 0);

                    panels[2].Size = new Size(this.Width / 3, this.Height / 3);
                    panels[2].Location = new Point(this.Width * 2 / 3, this.Height / 3);

                    panels[3].Size = new Size(this.Width / 3, this.Height / 3);
                    panels[3].Location = new Point(0, this.Height * 2 / 3);

                    panels[4].Size = new Size(this.Width / 3, this.Height / 3);
                    panels[4].Location = new Point(this.Width / 3, this.Height * 2 / 3);

                    panels[5].Size = new Size(this.Width / 3, this.Height / 3);
                    panels[5].Location = new Point(2 * (this.Width / 3), 2 * (this.Height / 3));
                    break;
                case 7: // PauP
                    panels[0].Size = new Size(this.Width * 3 / 4, this.Height);
                    panels[0].Location = new Point(0, 0);

                    panels[1].Size = new Size(this.Width / 4, this.Height / 4);
                    panels[1].Location = new Point(this.Width * 3 / 4, this.Height * 3 / 8);
                    break;
                case 8: // equally
                    panels[0].Size = new Size(this.Width / 2, this.Height);
                    panels[0].Location = new Point(0, 0);

                    panels[1].Size = new Size(this.Width / 2, this.Height);
                    panels[1].Location = new Point(this.Width / 2, 0);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// freeze resets the count, so the first tick after a freeze shows the first text and every
        /// later tick shows the last text. With the 20-second interval, these appear at 20 seconds
        /// and from 40 seconds on.
        /// </summary>
        private void timeOutTimer_Tick(object sender, EventArgs e)
        {
            if (timeOutTimes == 0)
            {
                label1.Text = timeOutFirstText;
                timeOutTimes++;
            }
            else label1.Text = timeOutLastText;
        }


        private void WindowManager_SizeChanged(object sender, EventArgs e)
        {
            // The back buffers are sized to the control, so they are released here and rebuilt at
            // the new size on the next paint.
            if (_backBuffer != null) _backBuffer.Dispose();
            if (_zoomBackBuffer != null) _zoomBackBuffer.Dispose();
            if (_enlargedZoomBackBuffer != null) _enlargedZoomBackBuffer.Dispose();
            _backBuffer = null;
            _zoomBackBuffer = null;
            _enlargedZoomBackBuffer = null;

            // Every panel is scaled by new size over previous size, keeping the layout in
            // proportion. Going from 470 to 940 wide doubles every x and width.
            Size panelSize = new Size(this.Width, this.Height);

            try
            {
                // formula for the new width
                decimal widthProportion = (decimal)panelSize.Width / windowSize.Width;
                // formula for the new height
                decimal heightProportion = (decimal)panelSize.Height / windowSize.Height;
                for (int i = 0; i < panelCount; i++)
                {
                    this.resizeWindowSize(i, widthProportion, heightProportion);
                }

                // The zoom views are resized but not moved, so the rectangle keeps its old
                // position.
                if(zoomPanel!=null){
                    zoomPanel.Size = new Size(this.Width / 2, this.Height / 2);
                    enlargedZoomPanel.Size = new Size(this.Width, this.Height);
                }
            }
            catch (System.Exception ex)
            {

            }
            // Updated outside the try, so even after a failed rescale the next resize measures
            // against the current size.
            windowSize = new Size(this.Width, this.Height);
        }
        /// <summary>
        /// Builds grid lines for a zoomed panel and returns false, leaving lines untouched, when
        /// the level is 1 or less or above the maximum. Higher levels give fewer, larger cells.
        /// With a maximum of 4, level 2 on a 200 by 100 panel has 4 cells across the short side,
        /// each 25 pixels, and 8 along the long side.
        /// </summary>
        private bool GetZoomGridCoordinates(Size panelSize, int zoomLevel, ref List<PointF[]> lines)
        {
            if (zoomLevel <= 1 || zoomLevel > maxWindowZoomLevel)
                return false;
            int grid_size = maxWindowZoomLevel - zoomLevel + 2;
            float gridSize_px = (float)Math.Min(panelSize.Width, panelSize.Height) / grid_size;
            int wanted = (int)(Math.Max(panelSize.Width, panelSize.Height) / gridSize_px);
            int howManyHorizontal = grid_size, howManyVertical = grid_size;
            if (panelSize.Width > panelSize.Height)
            {
                howManyHorizontal = wanted;
            }
            else
            {
                howManyVertical = wanted;
            }

            // The caller's list is replaced, not added to.
            lines = new List<PointF[]>();

            // Lines start 5 pixels in and repeat every cell. In the example, horizontal lines fall
            // at y 5, 30, 55 and 80, and vertical lines at x 5 to 180.
            for (int i = 0; i < howManyVertical; i++)
            {
                PointF[] lineCoord = new PointF[2];
                lineCoord[0] = new PointF(0, 5 + gridSize_px * i);
                lineCoord[1] = new PointF(panelSize.Width, 5 + gridSize_px * i);
                lines.Add(lineCoord);
            }
            for (int i = 0; i < howManyHorizontal; i++)
            {
                PointF[] lineCoord = new PointF[2];
                lineCoord[0] = new PointF(5 + gridSize_px * i, 0);
                lineCoord[1] = new PointF(5 + gridSize_px * i, panelSize.Height);
                lines.Add(lineCoord);
            }
            return true;
        }


        /// <summary>
        /// Returns a new bitmap large enough for the rotated image. For 90 or 270 degrees, a w by h
        /// input gives an h by w result. The input is left as is, and the caller owns the result.
        /// </summary>
        public static Bitmap RotateImg(Bitmap bmp, float angle)
        {
            int w = bmp.Width;
            int h = bmp.Height;

            Bitmap tempImg = new Bitmap(w, h);
            Graphics g = Graphics.FromImage(tempImg);
            g.DrawImageUnscaled(bmp, 1, 1);
            g.Dispose();
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new RectangleF(0f, 0f, w, h));
            Matrix mtrx = new Matrix();
            mtrx.Rotate(angle);
            // The bounds of the rotated rectangle give the output size, and their negative offset
            // shifts the drawing back to the origin.
            RectangleF rct = path.GetBounds(mtrx);

            Bitmap newImg = new Bitmap(Convert.ToInt32(rct.Width), Convert.ToInt32(rct.Height));
            g = Graphics.FromImage(newImg);
            g.TranslateTransform(-rct.X, -rct.Y);
            g.RotateTransform(angle);
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
            g.DrawImageUnscaled(tempImg, 0, 0);

            g.Dispose();
            tempImg.Dispose();

            return newImg;
        }

        /// <summary>
        /// Puts the right edge at the cursor, since e.X is measured from the panel's left edge. The
        /// clamps match those in the three-flag branch of panel_MouseMove.
        /// </summary>
        private void ResizeRight(MouseEventArgs e)
        {
            int width = e.X;
            if (canResizeOutsideRightBottom)
            {
                if (actualPanel.Left + width - actualPanel.Location.X > this.Width)
                {
                    actualPanel.Width = this.Width - actualPanel.Left + actualPanel.Location.X;
                }
                else
                {
                    actualPanel.Width = width;
                }
            }
            else
            {
                if (actualPanel.Left + width > this.Width)
                {
                    actualPanel.Width = this.Width - actualPanel.Left;
                }
                else
                {
                    actualPanel.Width = width;
                }
            }
        }
        /// <summary>
        /// Puts the bottom edge at the cursor, with the same right and bottom limits as
        /// ResizeRight.
        /// </summary>
        private void ResizeBottom(MouseEventArgs e)
        {
            if (canResizeOutsideRightBottom)
            {
                if (actualPanel.Top + e.Y - actualPanel.Location.Y > this.Height)
                {
                    actualPanel.Height = this.Height - actualPanel.Top + actualPanel.Location.Y;
                }
                else
                {
                    actualPanel.Height = e.Y;
                }
            }
            else
            {
                if (actualPanel.Top + e.Y > this.Height)
                {
                    actualPanel.Height = this.Height - actualPanel.Top;
                }
                else
                {
                    actualPanel.Height = e.Y;
                }
            }
        }
        /// <summary>
        /// Moves the left edge to the cursor while the right edge stays put, because width and
        /// position change by the same amount. A 200-wide panel with minimum 50, dragged to e.X
        /// 170, shrinks by 150 to 50. At Left 10, dragging to e.X -30 grows it by only 10, to Left
        /// 0.
        /// </summary>
        private void ResizeLeft(MouseEventArgs e)
        {
            int reduceWidthValue = 0;
            if (e.X > 0) // shrink from left
            {
                if (actualPanel.Width > actualPanel.MinimumSize.Width)
                {
                    if (actualPanel.Width - e.X < actualPanel.MinimumSize.Width)
                    {
                        reduceWidthValue = actualPanel.Width - actualPanel.MinimumSize.Width;
                    }
                    else
                    {
                        reduceWidthValue = e.X;
                    }
                }
            }
            else if (e.X < 0 && actualPanel.Left >= 0)  // expand to left
            {
                if (actualPanel.Left + e.X < 0)
                {
                    reduceWidthValue = -actualPanel.Left;
                }
                else
                {
                    reduceWidthValue = e.X;
                }
            }

            actualPanel.Width -= reduceWidthValue;
            actualPanel.Location = new Point(actualPanel.Location.X + reduceWidthValue, actualPanel.Location.Y);
        }
        /// <summary>
        /// Vertical counterpart of ResizeLeft. A cursor exactly on the top edge gives a change of
        /// zero.
        /// </summary>
        private void ResizeTop(MouseEventArgs e)
        {
            int reduceHeightValue = 0;
            if (e.Y >= 0)  // shrink from top
            {
                if (actualPanel.Height > actualPanel.MinimumSize.Height)
                {
                    if (actualPanel.Height - e.Y < actualPanel.MinimumSize.Height)
                    {
                        reduceHeightValue = actualPanel.Height - actualPanel.MinimumSize.Height;
                    }
                    else
                    {
                        reduceHeightValue = e.Y;
                    }
                }
            }
            else if (e.Y <= 0 && actualPanel.Top >= 0)
            {
                if (actualPanel.Top + e.Y < 0)
                {
                    reduceHeightValue = -actualPanel.Top;
                }
                else
                {
                    reduceHeightValue = e.Y;
                }

            }

            actualPanel.Height -= reduceHeightValue;
            actualPanel.Location = new Point(actualPanel.Location.X, actualPanel.Location.Y + reduceHeightValue);
        }
        /// <summary>
        /// Moves the panel so the grab point stays under the cursor. Grabbed at (20, 10) with the
        /// panel at (100, 50), a cursor at (35, 12) moves it to (115, 52). The final clamp lets the
        /// left and top edges reach the control's right and bottom edges but not go past them.
        /// </summary>
        private void LocationMove(MouseEventArgs e)
        {
            int left = actualPanel.Left;
            int top = actualPanel.Top;
            actualPanel.Cursor = System.Windows.Forms.Cursors.SizeAll;
            int x = actualPanel.Left + e.X - PanelMouseDownLocation.X;
            int y = actualPanel.Top + e.Y - PanelMouseDownLocation.Y;
            if (adjustToLeft)
            {
                if (x > 0)
                {
                    x = 0;
                }
                if (y > 0)
                {
                    y = 0;
                }
            }
            if (!allowNegativePosition)
            {
                if (x < 0)
                {
                    x = 0;
                }
                else
                {
                    x = Math.Max(x, 0);
                }
                if (y < 0)
                {
                    y = 0;
                }
                else
                {
                    y = Math.Max(y, 0);
                }
            }

            if (left == x && top == y) // to reduce resizeChanged event call when dbl click
            {
                return;
            }
            // The upper clamp applies in every mode, even when negative positions are allowed.
            actualPanel.Left = x > this.Width ? this.Width : x;
            actualPanel.Top = y > this.Height ? this.Height : y;
            locationChanged[actualPanelIndex] = true;
        }
        /// <summary>
        /// Disposing components also disposes the time-out timer, which was created with that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Owns the time-out timer so that Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Overlay with its label, shown by freeze and setTitle. rearrangePanelsInOrder hides it
        /// again unless the control is frozen.
        /// </summary>
        private System.Windows.Forms.Panel pn_loading;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Ticks every 20 seconds while running, and is started and stopped by freeze.
        /// </summary>
        private System.Windows.Forms.Timer timeOutTimer;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pn_loading = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.timeOutTimer = new System.Windows.Forms.Timer(this.components);
            this.pn_loading.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_loading
            // 
            this.pn_loading.BackColor = System.Drawing.Color.Silver;
            this.pn_loading.Controls.Add(this.label1);
            this.pn_loading.Location = new System.Drawing.Point(3, 3);
            this.pn_loading.Name = "pn_loading";
            this.pn_loading.Size = new System.Drawing.Size(257, 34);
            this.pn_loading.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Loading . . .";
            // 
            // timeOutTimer
            // 
            this.timeOutTimer.Interval = 20000;
            this.timeOutTimer.Tick += new System.EventHandler(this.timeOutTimer_Tick);
            // 
            // WindowManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
            this.Controls.Add(this.pn_loading);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WindowManager";
            this.Size = new System.Drawing.Size(470, 450);
            this.SizeChanged += new System.EventHandler(this.WindowManager_SizeChanged);
            this.pn_loading.ResumeLayout(false);
            this.pn_loading.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
