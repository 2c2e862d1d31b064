using System.Drawing;
using System.Windows.Forms;


namespace WindowsManager
{

public class SemiTransparentPanel : Panel
    {
        /// <summary>
        /// The opacity given to every colour set on the panel, out of 255.
        /// </summary>
        private const int alpha = 160;

        public SemiTransparentPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// An opaque colour is stored at the panel's own opacity, so the windows and background
        /// under the panel show through it.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = Color.FromArgb(alpha, value); }
        }
    }
}
