/*
 * Main window whose constructor only builds the controls laid out by the designer.
 */
using System.Windows.Forms;
using WindowsManager;

namespace WindowManager
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        public Form1() 
        {
            InitializeComponent();
        }
    }
}
