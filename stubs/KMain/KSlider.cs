// Stand-in for the maker's KMain library (KMain.KControls.KSlider), written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KMain.KControls
{
    /// <summary>
    /// A horizontal slider from Min to Max. Code sets it with Level or setLevel and no event is
    /// raised; a change by the user (mouse, keys, or the linked NudLevel box) raises levelChange
    /// while it moves and levelValueChange once the value is taken.
    /// </summary>
    public class KSlider : Control
    {
        public delegate void levelChangeHandler(int level);
        public delegate void levelValueChangeHandler(int level);
        public event levelChangeHandler levelChange;
        public event levelValueChangeHandler levelValueChange;

        private int min = 0;
        private int max = 100;
        private int level = 0;
        private int levelAtMouseDown;
        private bool dragging;
        private bool updatingNud;
        private NumericUpDown nudLevel;

        public KSlider()
        {
            this.SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Size = new Size(125, 20);
        }

        public Color BackgroundColor { get { return BackColor; } set { BackColor = value; } }
        public Color PathColor { get; set; } = Color.Silver;
        public int PathThickness { get; set; } = 1;
        public Size SliderSize { get; set; } = new Size(20, 10);
        public Image SliderImage { get; set; }
        /// <summary>Draws the thumb as a thick bar instead of a frame.</summary>
        public bool ThickStyle { get; set; }
        /// <summary>Max at the left and Min at the right.</summary>
        public bool Inverted { get; set; }
        public bool Vertical { get; set; }
        /// <summary>An edit box that shows the level, as NudLevel does.</summary>
        public KEdit KEditLevel { get; set; }
        /// <summary>A label that shows the level.</summary>
        public Label LblLevel { get; set; }

        public int Min { get { return min; } set { min = value; Level = level; } }
        public int Max { get { return max; } set { max = value; Level = level; } }

        public bool IsEnabled
        {
            get { return Enabled; }
            set { Enabled = value; if (nudLevel != null) nudLevel.Enabled = value; Invalidate(); }
        }

        public int Level
        {
            get { return level; }
            set
            {
                level = Math.Max(min, Math.Min(max, value));
                ShowLevel();
                Invalidate();
            }
        }

        public void setLevel(int value)
        {
            Level = value;
        }

        public NumericUpDown NudLevel
        {
            get { return nudLevel; }
            set
            {
                if (nudLevel != null) nudLevel.ValueChanged -= nudLevel_ValueChanged;
                nudLevel = value;
                if (nudLevel != null) nudLevel.ValueChanged += nudLevel_ValueChanged;
                ShowLevel();
            }
        }

        private void ShowLevel()
        {
            if (nudLevel != null)
            {
                updatingNud = true;
                nudLevel.Value = Math.Max(nudLevel.Minimum, Math.Min(nudLevel.Maximum, level));
                updatingNud = false;
            }
            if (KEditLevel != null) KEditLevel.EditText = level.ToString();
            if (LblLevel != null) LblLevel.Text = level.ToString();
        }

        /// <summary>
        /// A value typed into the box once the slider is on screen is the user's change; values
        /// the box takes while the dialog is being built are not.
        /// </summary>
        private void nudLevel_ValueChanged(object sender, EventArgs e)
        {
            if (updatingNud || !IsEnabled || !Created) return;
            UserChange((int)nudLevel.Value, true);
        }

        /// <summary>A change made by the user: raises levelChange, and levelValueChange when
        /// commit is true.</summary>
        private void UserChange(int value, bool commit)
        {
            int old = level;
            Level = value;
            if (level != old && levelChange != null) levelChange(level);
            if (commit && levelValueChange != null) levelValueChange(level);
        }

        private int LevelFromX(int x)
        {
            int track = Math.Max(1, Width - SliderSize.Width);
            int pos = Math.Max(0, Math.Min(track, x - SliderSize.Width / 2));
            int value = min + (int)Math.Round((double)pos * (max - min) / track);
            return Inverted ? max - (value - min) : value;
        }

        private int XFromLevel()
        {
            int track = Math.Max(1, Width - SliderSize.Width);
            int value = Inverted ? max - (level - min) : level;
            return max == min ? 0 : (int)((long)(value - min) * track / (max - min));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            Focus();
            dragging = true;
            levelAtMouseDown = level;
            UserChange(LevelFromX(e.X), false);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging) UserChange(LevelFromX(e.X), false);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging)
            {
                dragging = false;
                UserChange(LevelFromX(e.X), false);
                if (level != levelAtMouseDown && levelValueChange != null) levelValueChange(level);
            }
            base.OnMouseUp(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int step = Inverted ? -1 : 1;
            int page = Math.Max(1, (max - min) / 10) * step;
            switch (e.KeyCode)
            {
                case Keys.Right: case Keys.Up: UserChange(level + step, true); break;
                case Keys.Left: case Keys.Down: UserChange(level - step, true); break;
                case Keys.PageUp: UserChange(level + page, true); break;
                case Keys.PageDown: UserChange(level - page, true); break;
                case Keys.Home: UserChange(min, true); break;
                case Keys.End: UserChange(max, true); break;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int y = Height / 2;
            using (Pen path = new Pen(Enabled ? PathColor : Color.Gainsboro, PathThickness))
                g.DrawLine(path, SliderSize.Width / 2, y, Width - SliderSize.Width / 2, y);
            Rectangle thumb = new Rectangle(XFromLevel(), y - SliderSize.Height / 2, SliderSize.Width - 1, SliderSize.Height - 1);
            if (SliderImage != null)
                g.DrawImage(SliderImage, thumb);
            else if (ThickStyle)
                g.FillRectangle(Enabled ? Brushes.DimGray : Brushes.Gainsboro, thumb);
            else
            {
                g.FillRectangle(Enabled ? Brushes.WhiteSmoke : Brushes.Gainsboro, thumb);
                g.DrawRectangle(Enabled ? Pens.DimGray : Pens.Silver, thumb);
            }
        }
    }
}
