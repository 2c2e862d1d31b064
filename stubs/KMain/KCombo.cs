// Stand-in for the maker's KMain library (KMain.KControls.KCombo), written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace KMain.KControls
{
    /// <summary>
    /// A drop-down list of ListItems, filled by InitItems. A pick by the user raises
    /// SelectionChanged; opening the list raises comboBoxpopdown. Selecting from code raises
    /// nothing.
    /// </summary>
    public class KCombo : UserControl
    {
        public delegate void SelectionChangedHandler(object sender, string itemText);
        public delegate void popDownHandler();
        public event SelectionChangedHandler SelectionChanged;
        public event popDownHandler comboBoxpopdown;

        private ComboBox combo = new ComboBox();
        private List<string> listItems = new List<string>();

        public KCombo()
        {
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Dock = DockStyle.Fill;
            combo.DropDown += delegate { if (comboBoxpopdown != null) comboBoxpopdown(); };
            combo.SelectionChangeCommitted += delegate { if (SelectionChanged != null) SelectionChanged(this, combo.Text); };
            this.Controls.Add(combo);
            this.Size = new Size(174, 24);
        }

        public List<string> ListItems { get { return listItems; } }

        /// <summary>Item images; this stand-in shows text only.</summary>
        public ImageList KImageList { get; set; }

        public void InitItems()
        {
            combo.Items.Clear();
            combo.Items.AddRange(listItems.ToArray());
        }

        public int SelectedIndex
        {
            get { return combo.SelectedIndex; }
            set
            {
                if (value >= -1 && value < combo.Items.Count)
                    combo.SelectedIndex = value;
            }
        }

        public void setSelectedItem(int index, bool raiseEvent)
        {
            SelectedIndex = index;
            if (raiseEvent && SelectionChanged != null) SelectionChanged(this, combo.Text);
        }

        public string SelectedItem
        {
            get { return combo.Text; }
            set { SelectedIndex = combo.Items.IndexOf(value); }
        }

        public string TextValue
        {
            get { return combo.Text; }
            set { SelectedItem = value; }
        }

        public bool IsEnabled { get { return combo.Enabled; } set { combo.Enabled = value; } }

        public bool Open { get { return combo.DroppedDown; } set { combo.DroppedDown = value; } }

        public int ShowLines { get { return combo.MaxDropDownItems; } set { combo.MaxDropDownItems = Math.Max(1, value); } }

        public int TextSize
        {
            get { return (int)combo.Font.Size; }
            set { combo.Font = new Font(combo.Font.FontFamily, value, combo.Font.Style); }
        }

        public bool TextBold
        {
            get { return combo.Font.Bold; }
            set { combo.Font = new Font(combo.Font, value ? FontStyle.Bold : FontStyle.Regular); }
        }
    }
}
