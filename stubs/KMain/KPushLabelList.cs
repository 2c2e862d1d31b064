// Stand-in for the maker's KMain library (KMain.KControls.KPushLabelList), written from its
// callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KMain.KControls
{
    /// <summary>
    /// A row of Count push buttons, each showing an index, a label, an info line and an icon.
    /// A click marks the button and raises inputClick with its index; a double-click raises
    /// inputDoubleClick.
    /// </summary>
    public class KPushLabelList : UserControl
    {
        public delegate void inputClickHandler(int index);
        public event inputClickHandler inputClick;
        public event inputClickHandler inputDoubleClick;

        private PushLabel[] items = new PushLabel[0];
        private const int minItemWidth = 90;

        /// <summary>The number of buttons that createInputs builds.</summary>
        public int Count { get; set; }
        /// <summary>The gap between two buttons, in pixels.</summary>
        public int WidthSpace { get; set; } = 4;

        public void createInputs()
        {
            this.Controls.Clear();
            items = new PushLabel[Count];
            for (int i = 0; i < Count; i++)
            {
                PushLabel item = new PushLabel();
                item.Tag = i;
                item.Click += new EventHandler(item_Click);
                item.DoubleClick += new EventHandler(item_DoubleClick);
                items[i] = item;
                this.Controls.Add(item);
            }
            LayoutItems();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutItems();
        }

        /// <summary>
        /// Lays the buttons out in as many rows as their minimum width needs.
        /// </summary>
        private void LayoutItems()
        {
            if (items.Length == 0) return;
            int columns = Math.Max(1, Math.Min(items.Length, (Width + WidthSpace) / (minItemWidth + WidthSpace)));
            int rows = (items.Length + columns - 1) / columns;
            int width = (Width - WidthSpace * (columns - 1)) / columns;
            int height = Height / rows;
            for (int i = 0; i < items.Length; i++)
                items[i].Bounds = new Rectangle((i % columns) * (width + WidthSpace), (i / columns) * height, width, height - 2);
        }

        public void setIndex(int index, string text) { items[index].IndexText = text; items[index].Invalidate(); }
        public void setLabel(int index, string text) { items[index].Text = text; }
        public void setInfo(int index, string text) { items[index].Info = text; items[index].Invalidate(); }
        public void setIcon(int index, Image icon) { items[index].Icon = icon; items[index].Invalidate(); }

        /// <summary>Marks button index; -1 (or any index outside the row) marks none.</summary>
        public void selectInput(int index)
        {
            for (int i = 0; i < items.Length; i++)
            {
                items[i].Marked = i == index;
                items[i].Invalidate();
            }
        }

        private void item_Click(object sender, EventArgs e)
        {
            int index = (int)((Control)sender).Tag;
            selectInput(index);
            if (inputClick != null) inputClick(index);
        }

        private void item_DoubleClick(object sender, EventArgs e)
        {
            if (inputDoubleClick != null) inputDoubleClick((int)((Control)sender).Tag);
        }

        private class PushLabel : Control
        {
            public string IndexText = string.Empty;
            public string Info = string.Empty;
            public Image Icon;
            public bool Marked;

            public PushLabel()
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnTextChanged(EventArgs e)
            {
                base.OnTextChanged(e);
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(Marked ? Color.FromArgb(22, 92, 53) : Color.FromArgb(234, 234, 234));
                Brush text = Marked ? Brushes.White : Brushes.Black;
                g.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
                using (Font bold = new Font(Font, FontStyle.Bold))
                    g.DrawString(IndexText, bold, text, 3, 3);
                if (Icon != null)
                    g.DrawImage(Icon, Width - 27, 3, 24, 24);
                g.DrawString(Text, Font, text, new RectangleF(3, Height - 32, Width - 6, 15));
                g.DrawString(Info, Font, text, new RectangleF(3, Height - 17, Width - 6, 15));
            }
        }
    }
}
