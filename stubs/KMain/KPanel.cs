// Stand-in for the maker's KMain library (KMain.KControls.KPanel), written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace KMain.KControls
{
    /// <summary>A panel on BackgroundColor with a border and a shadow line under it.</summary>
    public class KPanel : Panel
    {
        public KPanel()
        {
            this.Padding = new Padding(1, 1, 1, 2);
        }

        public Color BackgroundColor { get { return BackColor; } set { BackColor = value; } }
        public Color ColorBorder { get; set; } = Color.Silver;
        public Color ColorShadowBorder { get; set; } = Color.Gainsboro;
        public bool ShowBorder { get; set; } = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowBorder) return;
            using (Pen border = new Pen(ColorBorder))
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 2);
            using (Pen shadow = new Pen(ColorShadowBorder))
                e.Graphics.DrawLine(shadow, 1, Height - 1, Width - 1, Height - 1);
        }
    }
}
