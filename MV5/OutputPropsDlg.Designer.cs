namespace MV5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using MV5.Properties;
    using KMain;
    using KMain.KControls;

    public partial class OutputPropsDlg : KDialog
    {
        private System.ComponentModel.IContainer components;
        private KButton okButton;
        private ImageList imageList2;
        private KCombo kComboHDFormat;
        private System.Windows.Forms.Label label1;
        private KCombo kComboAnalogSDFormat;
        private System.Windows.Forms.Label label2;
        private KCombo kComboNoInputHandle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private KSlider kSliderBrightness;
        private NumericUpDown nudBrightness;
        private System.Windows.Forms.Label label6;
        private KSlider kSliderSleepBrightness;
        private NumericUpDown numericUpDownSleepBrightness;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputPropsDlg));
            this.okButton = new KMain.KControls.KButton();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.kComboHDFormat = new KMain.KControls.KCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.kComboAnalogSDFormat = new KMain.KControls.KCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.kComboNoInputHandle = new KMain.KControls.KCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.kSliderBrightness = new KMain.KControls.KSlider();
            this.nudBrightness = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.kSliderSleepBrightness = new KMain.KControls.KSlider();
            this.numericUpDownSleepBrightness = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSleepBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.ActualColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(149)))), ((int)(((byte)(153)))));
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.BackColor = System.Drawing.Color.Transparent;
            this.okButton.BorderRadius = 5;
            this.okButton.ButtonBorderColor = System.Drawing.Color.White;
            this.okButton.ButtonEnabled = true;
            this.okButton.ButtonText = "Close";
            this.okButton.DisabledImage = null;
            this.okButton.DrawImage = false;
            this.okButton.FontSize = 9;
            this.okButton.Image = null;
            this.okButton.ImagePosition = new System.Drawing.Point(0, 0);
            this.okButton.Location = new System.Drawing.Point(334, 226);
            this.okButton.Name = "okButton";
            this.okButton.OverImage = null;
            this.okButton.Seleceted = false;
            this.okButton.SelecetedImage = null;
            this.okButton.SelectOnClick = false;
            this.okButton.Size = new System.Drawing.Size(85, 26);
            this.okButton.TabIndex = 56;
            this.okButton.TextHorizontalAnlignment = System.Drawing.StringAlignment.Center;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "up_right_unselected.png");
            this.imageList2.Images.SetKeyName(1, "up_right_selected.png");
            this.imageList2.Images.SetKeyName(2, "up_center_unselected.png");
            this.imageList2.Images.SetKeyName(3, "up_center_selected.png");
            this.imageList2.Images.SetKeyName(4, "up_left_unselected.png");
            this.imageList2.Images.SetKeyName(5, "up_left_selected.png");
            this.imageList2.Images.SetKeyName(6, "middle_right_unselected.png");
            this.imageList2.Images.SetKeyName(7, "middle_right_selected.png");
            this.imageList2.Images.SetKeyName(8, "middle_left_unselected.png");
            this.imageList2.Images.SetKeyName(9, "middle_left_selected.png");
            this.imageList2.Images.SetKeyName(10, "bottom_right_unselected.png");
            this.imageList2.Images.SetKeyName(11, "bottom_right_selected.png");
            this.imageList2.Images.SetKeyName(12, "bottom_center_unselected.png");
            this.imageList2.Images.SetKeyName(13, "bottom_center_selected.png");
            this.imageList2.Images.SetKeyName(14, "bottom_left_unselected.png");
            this.imageList2.Images.SetKeyName(15, "bottom_left_selected.png");
            // 
            // kComboHDFormat
            // 
            this.kComboHDFormat.BackColor = System.Drawing.Color.White;
            this.kComboHDFormat.IsEnabled = true;
            this.kComboHDFormat.KImageList = null;
            this.kComboHDFormat.ListItems.Add("RGBHV ");
            this.kComboHDFormat.ListItems.Add("RGBS");
            this.kComboHDFormat.ListItems.Add("RGsB");
            this.kComboHDFormat.ListItems.Add("YUV bi-sync");
            this.kComboHDFormat.ListItems.Add("YUV tri-sync");
            this.kComboHDFormat.Location = new System.Drawing.Point(207, 42);
            this.kComboHDFormat.Name = "kComboHDFormat";
            this.kComboHDFormat.Open = false;
            this.kComboHDFormat.SelectedIndex = -1;
            this.kComboHDFormat.SelectedItem = "";
            this.kComboHDFormat.ShowLines = 3;
            this.kComboHDFormat.Size = new System.Drawing.Size(212, 24);
            this.kComboHDFormat.TabIndex = 74;
            this.kComboHDFormat.TextBold = false;
            this.kComboHDFormat.TextSize = 8;
            this.kComboHDFormat.TextValue = "";
            this.kComboHDFormat.SelectionChanged += new KMain.KControls.KCombo.SelectionChangedHandler(this.kComboHDFormat_SelectionChanged);
            this.kComboHDFormat.comboBoxpopdown += new KMain.KControls.KCombo.popDownHandler(this.kComboAll_comboBoxpopdown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 16);
            this.label1.TabIndex = 73;
            this.label1.Text = "Analog HD Output format";
            // 
            // kComboAnalogSDFormat
            // 
            this.kComboAnalogSDFormat.BackColor = System.Drawing.Color.White;
            this.kComboAnalogSDFormat.IsEnabled = true;
            this.kComboAnalogSDFormat.KImageList = null;
            this.kComboAnalogSDFormat.ListItems.Add("YUV SD");
            this.kComboAnalogSDFormat.ListItems.Add("Three outputs CVBS");
            this.kComboAnalogSDFormat.ListItems.Add("YC and one CVBS");
            this.kComboAnalogSDFormat.Location = new System.Drawing.Point(207, 77);
            this.kComboAnalogSDFormat.Name = "kComboAnalogSDFormat";
            this.kComboAnalogSDFormat.Open = false;
            this.kComboAnalogSDFormat.SelectedIndex = -1;
            this.kComboAnalogSDFormat.SelectedItem = "";
            this.kComboAnalogSDFormat.ShowLines = 3;
            this.kComboAnalogSDFormat.Size = new System.Drawing.Size(212, 24);
            this.kComboAnalogSDFormat.TabIndex = 76;
            this.kComboAnalogSDFormat.TextBold = false;
            this.kComboAnalogSDFormat.TextSize = 8;
            this.kComboAnalogSDFormat.TextValue = "";
            this.kComboAnalogSDFormat.SelectionChanged += new KMain.KControls.KCombo.SelectionChangedHandler(this.kComboAnalogSDFormat_SelectionChanged);
            this.kComboAnalogSDFormat.comboBoxpopdown += new KMain.KControls.KCombo.popDownHandler(this.kComboAll_comboBoxpopdown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label2.Location = new System.Drawing.Point(12, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(177, 16);
            this.label2.TabIndex = 75;
            this.label2.Text = "Analog SD Output format";
            // 
            // kComboNoInputHandle
            // 
            this.kComboNoInputHandle.BackColor = System.Drawing.Color.White;
            this.kComboNoInputHandle.IsEnabled = true;
            this.kComboNoInputHandle.KImageList = null;
            this.kComboNoInputHandle.ListItems.Add("BLACK SCREEN");
            this.kComboNoInputHandle.ListItems.Add("BLUE SCREN");
            this.kComboNoInputHandle.ListItems.Add("Remove window");
            this.kComboNoInputHandle.ListItems.Add("Freeze last picture");
            this.kComboNoInputHandle.ListItems.Add("Always show if even bad signal");
            this.kComboNoInputHandle.Location = new System.Drawing.Point(207, 114);
            this.kComboNoInputHandle.Name = "kComboNoInputHandle";
            this.kComboNoInputHandle.Open = false;
            this.kComboNoInputHandle.SelectedIndex = -1;
            this.kComboNoInputHandle.SelectedItem = "";
            this.kComboNoInputHandle.ShowLines = 3;
            this.kComboNoInputHandle.Size = new System.Drawing.Size(212, 24);
            this.kComboNoInputHandle.TabIndex = 78;
            this.kComboNoInputHandle.TextBold = false;
            this.kComboNoInputHandle.TextSize = 8;
            this.kComboNoInputHandle.TextValue = "";
            this.kComboNoInputHandle.SelectionChanged += new KMain.KControls.KCombo.SelectionChangedHandler(this.kComboNoInputHandle_SelectionChanged);
            this.kComboNoInputHandle.comboBoxpopdown += new KMain.KControls.KCombo.popDownHandler(this.kComboAll_comboBoxpopdown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label3.Location = new System.Drawing.Point(12, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(173, 16);
            this.label3.TabIndex = 77;
            this.label3.Text = "No Signal Handle Mode";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label4.Location = new System.Drawing.Point(12, 156);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 16);
            this.label4.TabIndex = 79;
            this.label4.Text = "LCD Brightness";
            // 
            // kSliderBrightness
            // 
            this.kSliderBrightness.BackgroundColor = System.Drawing.Color.White;
            this.kSliderBrightness.Inverted = false;
            this.kSliderBrightness.IsEnabled = true;
            this.kSliderBrightness.KEditLevel = null;
            this.kSliderBrightness.LblLevel = null;
            this.kSliderBrightness.Level = 0;
            this.kSliderBrightness.Location = new System.Drawing.Point(184, 154);
            this.kSliderBrightness.Max = 100;
            this.kSliderBrightness.Min = 0;
            this.kSliderBrightness.Name = "kSliderBrightness";
            this.kSliderBrightness.NudLevel = this.nudBrightness;
            this.kSliderBrightness.PathColor = System.Drawing.Color.Silver;
            this.kSliderBrightness.PathThickness = 1;
            this.kSliderBrightness.Size = new System.Drawing.Size(173, 20);
            this.kSliderBrightness.SliderImage = null;
            this.kSliderBrightness.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderBrightness.TabIndex = 80;
            this.kSliderBrightness.ThickStyle = false;
            this.kSliderBrightness.Vertical = false;
            this.kSliderBrightness.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderBrightness_levelValueChange_1);
            this.kSliderBrightness.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // nudBrightness
            // 
            this.nudBrightness.Location = new System.Drawing.Point(374, 154);
            this.nudBrightness.Name = "nudBrightness";
            this.nudBrightness.Size = new System.Drawing.Size(45, 20);
            this.nudBrightness.TabIndex = 81;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label6.Location = new System.Drawing.Point(12, 191);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(169, 16);
            this.label6.TabIndex = 82;
            this.label6.Text = "Sleep Mode Brightness";
            // 
            // kSliderSleepBrightness
            // 
            this.kSliderSleepBrightness.BackgroundColor = System.Drawing.Color.White;
            this.kSliderSleepBrightness.Inverted = false;
            this.kSliderSleepBrightness.IsEnabled = true;
            this.kSliderSleepBrightness.KEditLevel = null;
            this.kSliderSleepBrightness.LblLevel = null;
            this.kSliderSleepBrightness.Level = 0;
            this.kSliderSleepBrightness.Location = new System.Drawing.Point(184, 187);
            this.kSliderSleepBrightness.Max = 100;
            this.kSliderSleepBrightness.Min = 0;
            this.kSliderSleepBrightness.Name = "kSliderSleepBrightness";
            this.kSliderSleepBrightness.NudLevel = this.numericUpDownSleepBrightness;
            this.kSliderSleepBrightness.PathColor = System.Drawing.Color.Silver;
            this.kSliderSleepBrightness.PathThickness = 1;
            this.kSliderSleepBrightness.Size = new System.Drawing.Size(173, 20);
            this.kSliderSleepBrightness.SliderImage = null;
            this.kSliderSleepBrightness.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderSleepBrightness.TabIndex = 83;
            this.kSliderSleepBrightness.ThickStyle = false;
            this.kSliderSleepBrightness.Vertical = false;
            this.kSliderSleepBrightness.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderSleepBrightness_levelValueChange);
            this.kSliderSleepBrightness.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderSleepBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // numericUpDownSleepBrightness
            // 
            this.numericUpDownSleepBrightness.Location = new System.Drawing.Point(374, 187);
            this.numericUpDownSleepBrightness.Name = "numericUpDownSleepBrightness";
            this.numericUpDownSleepBrightness.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownSleepBrightness.TabIndex = 84;
            // 
            // OutputPropsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 277);
            this.Controls.Add(this.kSliderSleepBrightness);
            this.Controls.Add(this.numericUpDownSleepBrightness);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.kSliderBrightness);
            this.Controls.Add(this.nudBrightness);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.kComboNoInputHandle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.kComboAnalogSDFormat);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.kComboHDFormat);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okButton);
            this.Name = "OutputPropsDlg";
            this.Text = "Advanced Properties";
            this.Load += new System.EventHandler(this.OutputPropsDlg_Load);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.kComboHDFormat, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.kComboAnalogSDFormat, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.kComboNoInputHandle, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.nudBrightness, 0);
            this.Controls.SetChildIndex(this.kSliderBrightness, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.numericUpDownSleepBrightness, 0);
            this.Controls.SetChildIndex(this.kSliderSleepBrightness, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSleepBrightness)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
