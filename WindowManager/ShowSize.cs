/*
 * Shows a width and a height as two white, auto-sized labels, "Width: n" above "Height: n".
 * Setting WidthText or HeightText stores the number and rewrites its label at once. The
 * constructor sets both to 0 through the properties, so the labels show text before any size is
 * given.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WindowsManager
{
    /// <summary>
    /// Shows the width and the height it is given.
    /// </summary>
    public class ShowSize : UserControl
    {
        private Label widthLabel = new Label();
        private Label heightLabel = new Label();
        private int widthText;
        private int heightText;

        public ShowSize()
        {
            widthLabel.Location = new Point(10, 10);
            heightLabel.Location = new Point(10, 40);
            widthLabel.AutoSize = true;
            heightLabel.AutoSize = true;
            widthLabel.ForeColor = Color.White;
            heightLabel.ForeColor = Color.White;
            this.Controls.Add(widthLabel);
            this.Controls.Add(heightLabel);
            WidthText = 0;
            HeightText = 0;
        }

        public int WidthText
        {
            get { return widthText; }
            set { widthText = value; widthLabel.Text = "Width: " + value; }
        }

        public int HeightText
        {
            get { return heightText; }
            set { heightText = value; heightLabel.Text = "Height: " + value; }
        }
    }
}
