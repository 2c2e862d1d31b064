using System.Windows.Forms;

namespace WindowsManager
{
    /// <summary>
    /// The demo's zoom area: a plain panel that the form sizes and colours.
    /// </summary>
    public class ZoomManager : UserControl
    {
    }
}
