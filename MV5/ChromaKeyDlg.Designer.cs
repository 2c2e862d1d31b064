namespace MV5
{
    partial class ChromaKeyDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.label1 = new System.Windows.Forms.Label();
            this.nudVMax = new System.Windows.Forms.NumericUpDown();
            this.kSliderVMax = new KMain.KControls.KSlider();
            this.label11 = new System.Windows.Forms.Label();
            this.nudUMax = new System.Windows.Forms.NumericUpDown();
            this.kSliderUMax = new KMain.KControls.KSlider();
            this.label10 = new System.Windows.Forms.Label();
            this.nudYMax = new System.Windows.Forms.NumericUpDown();
            this.kSliderYMax = new KMain.KControls.KSlider();
            this.label9 = new System.Windows.Forms.Label();
            this.nudVmin = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nudUMin = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudYMin = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.okButton = new KMain.KControls.KButton();
            this.nudChannel = new System.Windows.Forms.NumericUpDown();
            this.kSliderVMin = new KMain.KControls.KSlider();
            this.kSliderUMin = new KMain.KControls.KSlider();
            this.kSliderYMin = new KMain.KControls.KSlider();
            this.label5 = new System.Windows.Forms.Label();
            this.cbKeyerEnable = new System.Windows.Forms.CheckBox();
            this.btnBorderColor = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudVMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new System.Drawing.Point(30, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "Select Top Window:";
            this.label1.Visible = false;
            // 
            // nudVMax
            // 
            this.nudVMax.Location = new System.Drawing.Point(291, 261);
            this.nudVMax.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudVMax.Name = "nudVMax";
            this.nudVMax.Size = new System.Drawing.Size(45, 20);
            this.nudVMax.TabIndex = 40;
            // 
            // kSliderVMax
            // 
            this.kSliderVMax.BackgroundColor = System.Drawing.Color.White;
            this.kSliderVMax.Inverted = false;
            this.kSliderVMax.IsEnabled = true;
            this.kSliderVMax.KEditLevel = null;
            this.kSliderVMax.LblLevel = null;
            this.kSliderVMax.Level = 0;
            this.kSliderVMax.Location = new System.Drawing.Point(101, 261);
            this.kSliderVMax.Max = 255;
            this.kSliderVMax.Min = 0;
            this.kSliderVMax.Name = "kSliderVMax";
            this.kSliderVMax.NudLevel = this.nudVMax;
            this.kSliderVMax.PathColor = System.Drawing.Color.Silver;
            this.kSliderVMax.PathThickness = 1;
            this.kSliderVMax.Size = new System.Drawing.Size(173, 20);
            this.kSliderVMax.SliderImage = null;
            this.kSliderVMax.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderVMax.TabIndex = 39;
            this.kSliderVMax.ThickStyle = false;
            this.kSliderVMax.Vertical = false;
            this.kSliderVMax.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderVMax_levelValueChange);
            this.kSliderVMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderVMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label11.Location = new System.Drawing.Point(30, 265);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 16);
            this.label11.TabIndex = 38;
            this.label11.Text = "V Max";
            // 
            // nudUMax
            // 
            this.nudUMax.Location = new System.Drawing.Point(291, 226);
            this.nudUMax.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudUMax.Name = "nudUMax";
            this.nudUMax.Size = new System.Drawing.Size(45, 20);
            this.nudUMax.TabIndex = 37;
            // 
            // kSliderUMax
            // 
            this.kSliderUMax.BackgroundColor = System.Drawing.Color.White;
            this.kSliderUMax.Inverted = false;
            this.kSliderUMax.IsEnabled = true;
            this.kSliderUMax.KEditLevel = null;
            this.kSliderUMax.LblLevel = null;
            this.kSliderUMax.Level = 0;
            this.kSliderUMax.Location = new System.Drawing.Point(101, 226);
            this.kSliderUMax.Max = 255;
            this.kSliderUMax.Min = 0;
            this.kSliderUMax.Name = "kSliderUMax";
            this.kSliderUMax.NudLevel = this.nudUMax;
            this.kSliderUMax.PathColor = System.Drawing.Color.Silver;
            this.kSliderUMax.PathThickness = 1;
            this.kSliderUMax.Size = new System.Drawing.Size(173, 20);
            this.kSliderUMax.SliderImage = null;
            this.kSliderUMax.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderUMax.TabIndex = 36;
            this.kSliderUMax.ThickStyle = false;
            this.kSliderUMax.Vertical = false;
            this.kSliderUMax.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderUMax_levelValueChange);
            this.kSliderUMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderUMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label10.Location = new System.Drawing.Point(30, 230);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 16);
            this.label10.TabIndex = 35;
            this.label10.Text = "U Max";
            // 
            // nudYMax
            // 
            this.nudYMax.Location = new System.Drawing.Point(291, 191);
            this.nudYMax.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudYMax.Name = "nudYMax";
            this.nudYMax.Size = new System.Drawing.Size(45, 20);
            this.nudYMax.TabIndex = 34;
            // 
            // kSliderYMax
            // 
            this.kSliderYMax.BackgroundColor = System.Drawing.Color.White;
            this.kSliderYMax.Inverted = false;
            this.kSliderYMax.IsEnabled = true;
            this.kSliderYMax.KEditLevel = null;
            this.kSliderYMax.LblLevel = null;
            this.kSliderYMax.Level = 0;
            this.kSliderYMax.Location = new System.Drawing.Point(101, 191);
            this.kSliderYMax.Max = 255;
            this.kSliderYMax.Min = 0;
            this.kSliderYMax.Name = "kSliderYMax";
            this.kSliderYMax.NudLevel = this.nudYMax;
            this.kSliderYMax.PathColor = System.Drawing.Color.Silver;
            this.kSliderYMax.PathThickness = 1;
            this.kSliderYMax.Size = new System.Drawing.Size(173, 20);
            this.kSliderYMax.SliderImage = null;
            this.kSliderYMax.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderYMax.TabIndex = 33;
            this.kSliderYMax.ThickStyle = false;
            this.kSliderYMax.Vertical = false;
            this.kSliderYMax.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderYMaxl_levelValueChange);
            this.kSliderYMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderYMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label9.Location = new System.Drawing.Point(30, 195);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 16);
            this.label9.TabIndex = 32;
            this.label9.Text = "Y Max";
            // 
            // nudVmin
            // 
            this.nudVmin.Location = new System.Drawing.Point(291, 156);
            this.nudVmin.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudVmin.Name = "nudVmin";
            this.nudVmin.Size = new System.Drawing.Size(45, 20);
            this.nudVmin.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label4.Location = new System.Drawing.Point(30, 160);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 16);
            this.label4.TabIndex = 19;
            this.label4.Text = "V  Min";
            // 
            // nudUMin
            // 
            this.nudUMin.Location = new System.Drawing.Point(291, 121);
            this.nudUMin.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudUMin.Name = "nudUMin";
            this.nudUMin.Size = new System.Drawing.Size(45, 20);
            this.nudUMin.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label3.Location = new System.Drawing.Point(30, 125);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 16);
            this.label3.TabIndex = 16;
            this.label3.Text = "U Min";
            // 
            // nudYMin
            // 
            this.nudYMin.Location = new System.Drawing.Point(291, 86);
            this.nudYMin.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudYMin.Name = "nudYMin";
            this.nudYMin.Size = new System.Drawing.Size(45, 20);
            this.nudYMin.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label2.Location = new System.Drawing.Point(30, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "Y Min";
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
            this.okButton.Location = new System.Drawing.Point(253, 331);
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
            // nudChannel
            // 
            this.nudChannel.Location = new System.Drawing.Point(209, 27);
            this.nudChannel.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudChannel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudChannel.Name = "nudChannel";
            this.nudChannel.Size = new System.Drawing.Size(65, 20);
            this.nudChannel.TabIndex = 57;
            this.nudChannel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudChannel.Visible = false;
            this.nudChannel.ValueChanged += new System.EventHandler(this.nudChannel_ValueChanged);
            // 
            // kSliderVMin
            // 
            this.kSliderVMin.BackgroundColor = System.Drawing.Color.White;
            this.kSliderVMin.Inverted = false;
            this.kSliderVMin.IsEnabled = true;
            this.kSliderVMin.KEditLevel = null;
            this.kSliderVMin.LblLevel = null;
            this.kSliderVMin.Level = 0;
            this.kSliderVMin.Location = new System.Drawing.Point(101, 156);
            this.kSliderVMin.Max = 255;
            this.kSliderVMin.Min = 0;
            this.kSliderVMin.Name = "kSliderVMin";
            this.kSliderVMin.NudLevel = this.nudVmin;
            this.kSliderVMin.PathColor = System.Drawing.Color.Silver;
            this.kSliderVMin.PathThickness = 1;
            this.kSliderVMin.Size = new System.Drawing.Size(173, 20);
            this.kSliderVMin.SliderImage = null;
            this.kSliderVMin.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderVMin.TabIndex = 20;
            this.kSliderVMin.ThickStyle = false;
            this.kSliderVMin.Vertical = false;
            this.kSliderVMin.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderVMin_levelValueChange);
            this.kSliderVMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderVMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // kSliderUMin
            // 
            this.kSliderUMin.BackgroundColor = System.Drawing.Color.White;
            this.kSliderUMin.Inverted = false;
            this.kSliderUMin.IsEnabled = true;
            this.kSliderUMin.KEditLevel = null;
            this.kSliderUMin.LblLevel = null;
            this.kSliderUMin.Level = 0;
            this.kSliderUMin.Location = new System.Drawing.Point(101, 121);
            this.kSliderUMin.Max = 255;
            this.kSliderUMin.Min = 0;
            this.kSliderUMin.Name = "kSliderUMin";
            this.kSliderUMin.NudLevel = this.nudUMin;
            this.kSliderUMin.PathColor = System.Drawing.Color.Silver;
            this.kSliderUMin.PathThickness = 1;
            this.kSliderUMin.Size = new System.Drawing.Size(173, 20);
            this.kSliderUMin.SliderImage = null;
            this.kSliderUMin.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderUMin.TabIndex = 17;
            this.kSliderUMin.ThickStyle = false;
            this.kSliderUMin.Vertical = false;
            this.kSliderUMin.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderUMin_levelValueChange);
            this.kSliderUMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderUMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // kSliderYMin
            // 
            this.kSliderYMin.BackgroundColor = System.Drawing.Color.White;
            this.kSliderYMin.Inverted = false;
            this.kSliderYMin.IsEnabled = true;
            this.kSliderYMin.KEditLevel = null;
            this.kSliderYMin.LblLevel = null;
            this.kSliderYMin.Level = 0;
            this.kSliderYMin.Location = new System.Drawing.Point(101, 86);
            this.kSliderYMin.Max = 255;
            this.kSliderYMin.Min = 0;
            this.kSliderYMin.Name = "kSliderYMin";
            this.kSliderYMin.NudLevel = this.nudYMin;
            this.kSliderYMin.PathColor = System.Drawing.Color.Silver;
            this.kSliderYMin.PathThickness = 1;
            this.kSliderYMin.Size = new System.Drawing.Size(173, 20);
            this.kSliderYMin.SliderImage = null;
            this.kSliderYMin.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderYMin.TabIndex = 14;
            this.kSliderYMin.ThickStyle = false;
            this.kSliderYMin.Vertical = false;
            this.kSliderYMin.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderYMin_levelValueChange);
            this.kSliderYMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderYMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label5.Location = new System.Drawing.Point(30, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(129, 17);
            this.label5.TabIndex = 60;
            this.label5.Text = "Color Threshold:";
            // 
            // cbKeyerEnable
            // 
            this.cbKeyerEnable.AutoSize = true;
            this.cbKeyerEnable.BackColor = System.Drawing.Color.White;
            this.cbKeyerEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cbKeyerEnable.Location = new System.Drawing.Point(33, 301);
            this.cbKeyerEnable.Name = "cbKeyerEnable";
            this.cbKeyerEnable.Size = new System.Drawing.Size(163, 20);
            this.cbKeyerEnable.TabIndex = 61;
            this.cbKeyerEnable.Text = "Enable Chroma Key";
            this.cbKeyerEnable.UseVisualStyleBackColor = false;
            this.cbKeyerEnable.CheckedChanged += new System.EventHandler(this.checkBoxKeyerEnable_CheckedChanged);
            // 
            // btnBorderColor
            // 
            this.btnBorderColor.BackColor = System.Drawing.Color.RosyBrown;
            this.btnBorderColor.Location = new System.Drawing.Point(142, 334);
            this.btnBorderColor.Name = "btnBorderColor";
            this.btnBorderColor.Size = new System.Drawing.Size(158, 24);
            this.btnBorderColor.TabIndex = 63;
            this.btnBorderColor.UseVisualStyleBackColor = false;
            this.btnBorderColor.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.White;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label17.Location = new System.Drawing.Point(30, 342);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(73, 16);
            this.label17.TabIndex = 62;
            this.label17.Text = "Min Color";
            this.label17.Visible = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.RosyBrown;
            this.button1.Location = new System.Drawing.Point(33, 345);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(44, 24);
            this.button1.TabIndex = 65;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label6.Location = new System.Drawing.Point(12, 338);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 16);
            this.label6.TabIndex = 64;
            this.label6.Text = "Max Color";
            this.label6.Visible = false;
            // 
            // ChromaKeyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 381);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnBorderColor);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.cbKeyerEnable);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nudChannel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudVMax);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.kSliderVMax);
            this.Controls.Add(this.kSliderYMin);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.nudYMin);
            this.Controls.Add(this.nudUMax);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.kSliderUMax);
            this.Controls.Add(this.kSliderUMin);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.nudUMin);
            this.Controls.Add(this.nudYMax);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.kSliderYMax);
            this.Controls.Add(this.kSliderVMin);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.nudVmin);
            this.Name = "ChromaKeyDlg";
            this.Text = "Chroma Key Properties";
            this.Load += new System.EventHandler(this.ChromaKeyDlg_Load);
            this.Controls.SetChildIndex(this.nudVmin, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.kSliderVMin, 0);
            this.Controls.SetChildIndex(this.kSliderYMax, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.nudYMax, 0);
            this.Controls.SetChildIndex(this.nudUMin, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.kSliderUMin, 0);
            this.Controls.SetChildIndex(this.kSliderUMax, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.nudUMax, 0);
            this.Controls.SetChildIndex(this.nudYMin, 0);
            this.Controls.SetChildIndex(this.label11, 0);
            this.Controls.SetChildIndex(this.kSliderYMin, 0);
            this.Controls.SetChildIndex(this.kSliderVMax, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.nudVMax, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.nudChannel, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.cbKeyerEnable, 0);
            this.Controls.SetChildIndex(this.label17, 0);
            this.Controls.SetChildIndex(this.btnBorderColor, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nudVMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudYMin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudUMin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudVmin;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudVMax;
        private KMain.KControls.KSlider kSliderVMax;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nudUMax;
        private KMain.KControls.KSlider kSliderUMax;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudYMax;
        private KMain.KControls.KSlider kSliderYMax;
        private System.Windows.Forms.Label label9;
        private KMain.KControls.KButton okButton;
        private System.Windows.Forms.NumericUpDown nudChannel;
        private KMain.KControls.KSlider kSliderVMin;
        private KMain.KControls.KSlider kSliderUMin;
        private KMain.KControls.KSlider kSliderYMin;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbKeyerEnable;
        internal System.Windows.Forms.Button btnBorderColor;
        private System.Windows.Forms.Label label17;
        internal System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label6;
    }
}
