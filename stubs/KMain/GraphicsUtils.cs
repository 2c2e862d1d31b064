// Stand-in for the maker's KMain library (KMain.KControls.GraphicsUtils), written from its callers.
using System.Windows.Forms;

namespace KMain.KControls
{
    public static class GraphicsUtils
    {
        /// <summary>
        /// Holds the control's layout and drawing while its children are re-added (suspend true),
        /// then lays it out and repaints it once (suspend false).
        /// </summary>
        public static void SuspendDrawing(Control control, bool suspend)
        {
            if (suspend)
            {
                control.SuspendLayout();
            }
            else
            {
                control.ResumeLayout(true);
                control.Refresh();
            }
        }
    }
}
