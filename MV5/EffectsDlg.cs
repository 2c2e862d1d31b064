/*
 * Shows and edits five picture settings (brightness, contrast, sharpness, transparency, color) for
 * one of four channels over a connection set from outside. SetConnection must be called before the
 * dialog loads; otherwise Load returns early and every setter skips its send. On load, and
 * whenever the channel changes, each setting is queried and copied into its slider. Moving a
 * slider updates its value label and sends the new value straight to the device, so values loaded
 * from the device are also written back to it whenever they change a slider.
 */
using KMain;
using KMain.KControls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KComm;
using WindowManager;

namespace MV5
{ 
    public class EffectsDlg : KDialog
    {
        private System.ComponentModel.IContainer components = null;
        private KButton okButton;
        private Label label1;
        /// <summary>
        /// Shows channels 1 to 4; every command sends the channel minus one, so channel 1 goes out
        /// as "0".
        /// </summary>
        private NumericUpDown nudChannel;
        private Label label2;
        private TrackBar tbBrightness;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        internal Label lblBrValue;
        internal Label lblContrast;
        private TrackBar tbContrast;
        internal Label lblSharpness;
        private TrackBar tbsharpness;
        internal Label lblTransparency;
        private TrackBar tbTransparency;
        internal Label lblcolor;
        private TrackBar tbColor;
        /// <summary>
        /// Stores the connection used by every query and set command; call it before showing the
        /// dialog so that Load can read the device.
        /// </summary>
        public void SetConnection(KComm.Connections.Connection conn)
        {
            connect = conn;
        }
        public EffectsDlg()
        {
            this.InitializeComponent();
        }
        private KComm.Connections.Connection connect;

        private void EffectsDlg_Load(object sender, EventArgs e)
        {
            if (connect == null)
                return;
            LoadValuesFromDevice(); // pull current values from channel
        }

        /// <summary>
        /// Sends each query with the zero-based channel and reads the third comma-separated field,
        /// so a reply of "a,b,25" sets the slider to 25. Assigning a slider raises its ValueChanged
        /// only when the value differs, and that handler sends the value back with the matching
        /// setter. A reply with fewer than three fields leaves that slider unchanged. A non-numeric
        /// field or a value outside the slider range throws, and the catch then skips every later
        /// setting.
        /// </summary>
        private void LoadValuesFromDevice()
        {
            var param = new string[] { (this.nudChannel.Value-1).ToString() };
            try
            {
                var res = connect.SendCommandWaitResponse("BRIGHTNESS", param,true);
                var resStrings = res.Split(',');
                if (resStrings.Length > 2)
                    this.tbBrightness.Value = Convert.ToInt32(resStrings[2]);

                res = connect.SendCommandWaitResponse("CONTRAST", param, true);
                resStrings = res.Split(',');
                if (resStrings.Length > 2)
                    this.tbContrast.Value = Convert.ToInt32(resStrings[2]);


                res = connect.SendCommandWaitResponse("SHARPNESS", param, true);
                resStrings = res.Split(',');
                if (resStrings.Length > 2)
                    this.tbsharpness.Value = Convert.ToInt32(resStrings[2]);


                res = connect.SendCommandWaitResponse("TRANSPARENCY", param, true);
                resStrings = res.Split(',');
                if (resStrings.Length > 2)
                    this.tbTransparency.Value = Convert.ToInt32(resStrings[2]);


                res = connect.SendCommandWaitResponse("COLOR", param, true);
                resStrings = res.Split(',');
                if (resStrings.Length > 2)
                    this.tbColor.Value = Convert.ToInt32(resStrings[2]);

            }
            catch (Exception ex)
            {
            }
        }
        private void SetBrightnessToDevice()
        {
            // The value goes in element 0 and the channel in element 1, so brightness 10 on
            // channel 3 sends {"10","2"}. The other four setters use the same order.
            var param = new string[2];
            param[1] = (this.nudChannel.Value - 1).ToString();
            param[0] = this.tbBrightness.Value.ToString();
            // The null-conditional skips the send when no connection is set, including when
            // InitializeComponent assigns slider values before SetConnection runs.
            connect?.SendCommandWaitResponse("BRIGHTNESS",param,false);
        }
        private void SetContrastToDevice()
        {
            var param = new string[2];
            param[1] = (this.nudChannel.Value - 1).ToString();
            param[0] = this.tbContrast.Value.ToString();
            connect?.SendCommandWaitResponse("CONTRAST",param,false);
        }
        private void SetSharpnessToDevice()
        {
            var param = new string[2];
            param[1] = (this.nudChannel.Value - 1).ToString();
            param[0] = this.tbsharpness.Value.ToString();
            connect?.SendCommandWaitResponse("SHARPNESS", param, false);
        }
        private void SetTransparencyToDevice()
        {
            var param = new string[2];
            param[1] = (this.nudChannel.Value - 1).ToString();
            param[0] = this.tbTransparency.Value.ToString();
            connect?.SendCommandWaitResponse("TRANSPARENCY",param,false);
        }
        private void SetColorToDevice()
        {
            var param = new string[2];
            param[1] = (this.nudChannel.Value - 1).ToString();
            param[0] = this.tbColor.Value.ToString();
            connect?.SendCommandWaitResponse("COLOR", param, false);
        }

        private void tbBrightness_ValueChanged(object sender, EventArgs e)
        {
            lblBrValue.Text = tbBrightness.Value.ToString();
            SetBrightnessToDevice();
        }

        private void tbContrast_ValueChanged(object sender, EventArgs e)
        {
            lblContrast.Text = tbContrast.Value.ToString();
            SetContrastToDevice();
        }

        private void tbsharpness_ValueChanged(object sender, EventArgs e)
        {
            lblSharpness.Text = tbsharpness.Value.ToString();
            SetSharpnessToDevice();
        }

        private void tbTransparency_ValueChanged(object sender, EventArgs e)
        {
            lblTransparency.Text = tbTransparency.Value.ToString();
            SetTransparencyToDevice();
        }

        private void tbColor_ValueChanged(object sender, EventArgs e)
        {
            lblcolor.Text = tbColor.Value.ToString();
            SetColorToDevice();
        }


        /// <summary>
        /// Rereads all five settings for the newly chosen channel, and changed sliders send their
        /// values to that channel.
        /// </summary>
        private void nudChannel_ValueChanged(object sender, EventArgs e)
        {
            LoadValuesFromDevice();
        }

        /// <summary>
        /// The button's caption is "Close", but clicking it returns DialogResult.OK.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the slider ranges that limit loaded values: brightness and contrast -50 to 50,
        /// sharpness 0 to 15, transparency 0 to 255, and color -100 to 50.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new KButton();
            this.label1 = new Label();
            this.nudChannel = new NumericUpDown();
            this.label2 = new Label();
            this.tbBrightness = new TrackBar();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.lblBrValue = new Label();
            this.lblContrast = new Label();
            this.tbContrast = new TrackBar();
            this.lblSharpness = new Label();
            this.tbsharpness = new TrackBar();
            this.lblTransparency = new Label();
            this.tbTransparency = new TrackBar();
            this.lblcolor = new Label();
            this.tbColor = new TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbsharpness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbColor)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.ActualColor = Color.FromArgb(148, 149, 153);
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.BackColor = Color.Transparent;
            this.okButton.BorderRadius = 5;
            this.okButton.ButtonBorderColor = Color.White;
            this.okButton.ButtonEnabled = true;
            this.okButton.ButtonText = "Close";
            this.okButton.DisabledImage = null;
            this.okButton.DrawImage = false;
            this.okButton.FontSize = 9;
            this.okButton.Image = null;
            this.okButton.ImagePosition = new Point(0, 0);
            this.okButton.Location = new Point(207, 314);
            this.okButton.Name = "okButton";
            this.okButton.OverImage = null;
            this.okButton.Seleceted = false;
            this.okButton.SelecetedImage = null;
            this.okButton.SelectOnClick = false;
            this.okButton.Size = new Size(85, 26);
            this.okButton.TabIndex = 15;
            this.okButton.TextHorizontalAnlignment = StringAlignment.Center;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.White;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new Point(12, 47);
            this.label1.Name = "label1";
            this.label1.Size = new Size(97, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Select Channel:";
            // 
            // nudChannel
            // 
            this.nudChannel.Location = new Point(128, 45);
            this.nudChannel.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudChannel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.Name = "nudChannel";
            this.nudChannel.Size = new Size(61, 20);
            this.nudChannel.TabIndex = 18;
            this.nudChannel.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.ValueChanged += new EventHandler(this.nudChannel_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.White;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.label2.Location = new Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Brightness:";
            // 
            // tbBrightness
            // 
            this.tbBrightness.BackColor = Color.White;
            this.tbBrightness.Location = new Point(97, 80);
            this.tbBrightness.Maximum = 50;
            this.tbBrightness.Minimum = -50;
            this.tbBrightness.Name = "tbBrightness";
            this.tbBrightness.Size = new Size(167, 45);
            this.tbBrightness.TabIndex = 20;
            this.tbBrightness.TickStyle = TickStyle.None;
            this.tbBrightness.ValueChanged += new EventHandler(this.tbBrightness_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.White;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.label3.Location = new Point(12, 134);
            this.label3.Name = "label3";
            this.label3.Size = new Size(58, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Contrast:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.White;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.label4.Location = new Point(12, 179);
            this.label4.Name = "label4";
            this.label4.Size = new Size(70, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Sharpness:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.White;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.label5.Location = new Point(12, 225);
            this.label5.Name = "label5";
            this.label5.Size = new Size(88, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "Transparency:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.White;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.label6.Location = new Point(12, 269);
            this.label6.Name = "label6";
            this.label6.Size = new Size(40, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "Color:";
            // 
            // lblBrValue
            // 
            this.lblBrValue.AutoSize = true;
            this.lblBrValue.BackColor = Color.White;
            this.lblBrValue.Location = new Point(270, 89);
            this.lblBrValue.Name = "lblBrValue";
            this.lblBrValue.Size = new Size(13, 13);
            this.lblBrValue.TabIndex = 47;
            this.lblBrValue.Text = "1";
            this.lblBrValue.TextAlign = ContentAlignment.TopRight;
            // 
            // lblContrast
            // 
            this.lblContrast.AutoSize = true;
            this.lblContrast.BackColor = Color.White;
            this.lblContrast.Location = new Point(270, 140);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new Size(13, 13);
            this.lblContrast.TabIndex = 49;
            this.lblContrast.Text = "1";
            this.lblContrast.TextAlign = ContentAlignment.TopRight;
            // 
            // tbContrast
            // 
            this.tbContrast.BackColor = Color.White;
            this.tbContrast.Location = new Point(97, 131);
            this.tbContrast.Maximum = 50;
            this.tbContrast.Minimum = -50;
            this.tbContrast.Name = "tbContrast";
            this.tbContrast.Size = new Size(167, 45);
            this.tbContrast.TabIndex = 48;
            this.tbContrast.TickStyle = TickStyle.None;
            this.tbContrast.ValueChanged += new EventHandler(this.tbContrast_ValueChanged);
            // 
            // lblSharpness
            // 
            this.lblSharpness.AutoSize = true;
            this.lblSharpness.BackColor = Color.White;
            this.lblSharpness.Location = new Point(270, 185);
            this.lblSharpness.Name = "lblSharpness";
            this.lblSharpness.Size = new Size(13, 13);
            this.lblSharpness.TabIndex = 51;
            this.lblSharpness.Text = "1";
            this.lblSharpness.TextAlign = ContentAlignment.TopRight;
            // 
            // tbsharpness
            // 
            this.tbsharpness.BackColor = Color.White;
            this.tbsharpness.Location = new Point(97, 176);
            this.tbsharpness.Maximum = 15;
            this.tbsharpness.Name = "tbsharpness";
            this.tbsharpness.Size = new Size(167, 45);
            this.tbsharpness.TabIndex = 50;
            this.tbsharpness.TickStyle = TickStyle.None;
            this.tbsharpness.Value = 1;
            this.tbsharpness.ValueChanged += new EventHandler(this.tbsharpness_ValueChanged);
            // 
            // lblTransparency
            // 
            this.lblTransparency.AutoSize = true;
            this.lblTransparency.BackColor = Color.White;
            this.lblTransparency.Location = new Point(270, 229);
            this.lblTransparency.Name = "lblTransparency";
            this.lblTransparency.Size = new Size(13, 13);
            this.lblTransparency.TabIndex = 53;
            this.lblTransparency.Text = "1";
            this.lblTransparency.TextAlign = ContentAlignment.TopRight;
            // 
            // tbTransparency
            // 
            this.tbTransparency.BackColor = Color.White;
            this.tbTransparency.Location = new Point(97, 220);
            this.tbTransparency.Maximum = 255;
            this.tbTransparency.Name = "tbTransparency";
            this.tbTransparency.Size = new Size(167, 45);
            this.tbTransparency.TabIndex = 52;
            this.tbTransparency.TickStyle = TickStyle.None;
            this.tbTransparency.Value = 1;
            this.tbTransparency.ValueChanged += new EventHandler(this.tbTransparency_ValueChanged);
            // 
            // lblcolor
            // 
            this.lblcolor.AutoSize = true;
            this.lblcolor.BackColor = Color.White;
            this.lblcolor.Location = new Point(270, 273);
            this.lblcolor.Name = "lblcolor";
            this.lblcolor.Size = new Size(13, 13);
            this.lblcolor.TabIndex = 55;
            this.lblcolor.Text = "1";
            this.lblcolor.TextAlign = ContentAlignment.TopRight;
            // 
            // tbColor
            // 
            this.tbColor.BackColor = Color.White;
            this.tbColor.Location = new Point(97, 264);
            this.tbColor.Maximum = 50;
            this.tbColor.Minimum = -100;
            this.tbColor.Name = "tbColor";
            this.tbColor.Size = new Size(167, 45);
            this.tbColor.TabIndex = 54;
            this.tbColor.TickStyle = TickStyle.None;
            this.tbColor.Value = 1;
            this.tbColor.ValueChanged += new EventHandler(this.tbColor_ValueChanged);
            // 
            // EffectsDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(323, 352);
            this.Controls.Add(this.lblcolor);
            this.Controls.Add(this.tbColor);
            this.Controls.Add(this.lblTransparency);
            this.Controls.Add(this.tbTransparency);
            this.Controls.Add(this.lblSharpness);
            this.Controls.Add(this.tbsharpness);
            this.Controls.Add(this.lblContrast);
            this.Controls.Add(this.tbContrast);
            this.Controls.Add(this.lblBrValue);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbBrightness);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudChannel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okButton);
            this.Name = "EffectsDlg";
            this.Text = "Display Effects";
            this.Load += new EventHandler(this.EffectsDlg_Load);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.nudChannel, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.tbBrightness, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.lblBrValue, 0);
            this.Controls.SetChildIndex(this.tbContrast, 0);
            this.Controls.SetChildIndex(this.lblContrast, 0);
            this.Controls.SetChildIndex(this.tbsharpness, 0);
            this.Controls.SetChildIndex(this.lblSharpness, 0);
            this.Controls.SetChildIndex(this.tbTransparency, 0);
            this.Controls.SetChildIndex(this.lblTransparency, 0);
            this.Controls.SetChildIndex(this.tbColor, 0);
            this.Controls.SetChildIndex(this.lblcolor, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbsharpness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
