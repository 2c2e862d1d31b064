/*
 * A Panel whose window is created with the transparent extended style, so content painted beneath
 * it shows through.
 */
using System.Windows.Forms;


namespace WindowsManager 
{

public class TransparentPanel : Panel
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;  // Turn on WS_EX_TRANSPARENT
                return cp;
            }
        }
        /// <summary>
        /// Leaving out the base call means the background is never erased, so underlying drawing
        /// stays visible.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing
        }
    }
}
