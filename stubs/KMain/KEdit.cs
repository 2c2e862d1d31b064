// Stand-in for the maker's KMain library (KMain.KControls.KEdit), written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KMain.KControls
{
    /// <summary>
    /// A text box. TextWasChanged turns true when the user edits EditText; OldString keeps the
    /// text that code last gave it.
    /// </summary>
    public class KEdit : UserControl
    {
        private TextBox textBox = new TextBox();
        private bool settingText;

        public KEdit()
        {
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += new EventHandler(textBox_TextChanged);
            textBox.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
            this.Controls.Add(textBox);
            this.Size = new Size(232, 23);
        }

        public string EditText
        {
            get { return textBox.Text; }
            set
            {
                settingText = true;
                textBox.Text = value;
                OldString = value;
                TextWasChanged = false;
                textBox.BackColor = SystemColors.Window;
                settingText = false;
            }
        }

        public string OldString { get; set; } = string.Empty;
        public bool TextWasChanged { get; set; }
        /// <summary>Marks the box while its text differs from the text code gave it.</summary>
        public bool MarkOnEdit { get; set; }
        /// <summary>Accepts digits only.</summary>
        public bool NumericOnly { get; set; }
        public int MaxLength { get { return textBox.MaxLength; } set { textBox.MaxLength = value; } }
        public bool MultiLine { get { return textBox.Multiline; } set { textBox.Multiline = value; } }
        public bool ControlEnable { get { return textBox.Enabled; } set { textBox.Enabled = value; } }
        public HorizontalAlignment TextAligemet { get { return textBox.TextAlign; } set { textBox.TextAlign = value; } }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (settingText) return;
            TextWasChanged = textBox.Text != OldString;
            if (MarkOnEdit)
                textBox.BackColor = TextWasChanged ? Color.LightYellow : SystemColors.Window;
        }

        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (NumericOnly && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }
    }
}
