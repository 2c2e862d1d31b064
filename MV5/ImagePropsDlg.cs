/*
 * Edits the image settings of one device window: brightness, contrast, color, transparency,
 * sharpness, border thickness and color, label mode and label position. On load and on each window
 * change it queues query commands on the connection's cycle sender. A 150 ms timer then copies
 * whatever values the shared DeviceSetup holds into the controls. User edits go straight out
 * through SetValueToDevice as commands carrying the value and the window index. The ignoreEvents
 * flag keeps values written from the setup from being sent back, and the timer is paused during
 * slider drags and combo pop-downs so a refresh cannot fight the user.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KMain;
using KComm;
using System.Drawing.Drawing2D;
using KMain.KControls;


namespace MV5
{
	public class ImagePropsDlg : KDialog
	{
        #region Variables
		private IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudBrightness;
        private KSlider kSliderBrightness;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudContrast;
        private KSlider kSliderContrast;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudColor;
        private KSlider kSliderColor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudBorder;
        private KSlider kSliderBorder;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nudSharp;
        private KSlider kSliderSharp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudTransparency;
        private KSlider kSliderTransparency;
        private System.Windows.Forms.Label label9;
        private KButton okButton;
        private NumericUpDown nudChannel;
        private Label label17;
        internal Button btnBorderColor;
        /// <summary>
        /// Set while values are written into controls from the setup or during load;
        /// SetValueToDevice returns at once while it is true, so these programmatic updates are not
        /// echoed to the device.
        /// </summary>
        bool ignoreEvents = false;
        /// <summary>
        /// Zero-based window index; the channel box shows it plus one. It indexes setup.Windows and
        /// is the window argument of every query and set command.
        /// </summary>
        int activeWindow;
        DeviceSetup setup;
        KComm.Connections.Connection connect;
        private Label label5;
        private KToggle kToggle7;
        private KToggle kToggle8;
        private KToggle kToggle9;
        private KToggle kToggle1;
        private KToggle kToggle2;
        private KToggle kToggle3;
        private Label label6;
        private KCombo kComboLabelMode;
        private ImageList imageList2;
        /// <summary>
        /// Drives LoadValuesFromSetup every 150 ms; stopped during slider drags, combo pop-downs
        /// and sends so a tick cannot overwrite a value being edited.
        /// </summary>
        Timer refreshTimer = new Timer();

        #endregion
		public ImagePropsDlg()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
            // Each toggle takes an unselected/selected icon pair from imageList2 by index. Toggles
            // 1–3 use the up_right, up_center and up_left pairs (0–5), and toggles 7–9 use the
            // bottom_right, bottom_center and bottom_left pairs (10–15). Toggles 1 and 7 sit
            // rightmost and 3 and 9 leftmost.
            kToggle1.IconBitmap = new Bitmap(imageList2.Images[0]);
            kToggle1.SelectedStateIconBitmap = new Bitmap(imageList2.Images[1]);
            kToggle2.IconBitmap = new Bitmap(imageList2.Images[2]);
            kToggle2.SelectedStateIconBitmap = new Bitmap(imageList2.Images[3]);
            kToggle3.IconBitmap = new Bitmap(imageList2.Images[4]);
            kToggle3.SelectedStateIconBitmap = new Bitmap(imageList2.Images[5]);
            kToggle7.IconBitmap = new Bitmap(imageList2.Images[10]);
            kToggle7.SelectedStateIconBitmap = new Bitmap(imageList2.Images[11]);
            kToggle8.IconBitmap = new Bitmap(imageList2.Images[12]);
            kToggle8.SelectedStateIconBitmap = new Bitmap(imageList2.Images[13]);
            kToggle9.IconBitmap = new Bitmap(imageList2.Images[14]);
            kToggle9.SelectedStateIconBitmap = new Bitmap(imageList2.Images[15]);

            kComboLabelMode.InitItems();
            refreshTimer.Interval = 150;
            refreshTimer.Tick += new EventHandler(refreshTimer_Tick);
            // Stopping on close keeps ticks from reading the setup and writing to controls after
            // the form is gone.
            FormClosed += delegate { refreshTimer.Stop(); };
            // The busy indicator stays up until LoadValuesFromSetup has seen every field
            // initialized.
            base.InitSandClock();
            base.BeginSandClock(200,5000);
		} 

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Sliders are bound to their numeric boxes through NudLevel, except sharpness. Its box
        /// counts in steps of ten (0–150 against slider 0–15) and is kept in step by hand in the
        /// sharpness handlers. Brightness and contrast run 50–150 and color 0–150; the handlers map
        /// these to device values by subtracting 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagePropsDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.nudBorder = new System.Windows.Forms.NumericUpDown();
            this.kSliderBorder = new KMain.KControls.KSlider();
            this.label11 = new System.Windows.Forms.Label();
            this.nudSharp = new System.Windows.Forms.NumericUpDown();
            this.kSliderSharp = new KMain.KControls.KSlider();
            this.label10 = new System.Windows.Forms.Label();
            this.nudTransparency = new System.Windows.Forms.NumericUpDown();
            this.kSliderTransparency = new KMain.KControls.KSlider();
            this.label9 = new System.Windows.Forms.Label();
            this.nudColor = new System.Windows.Forms.NumericUpDown();
            this.kSliderColor = new KMain.KControls.KSlider();
            this.label4 = new System.Windows.Forms.Label();
            this.nudContrast = new System.Windows.Forms.NumericUpDown();
            this.kSliderContrast = new KMain.KControls.KSlider();
            this.label3 = new System.Windows.Forms.Label();
            this.nudBrightness = new System.Windows.Forms.NumericUpDown();
            this.kSliderBrightness = new KMain.KControls.KSlider();
            this.label2 = new System.Windows.Forms.Label();
            this.okButton = new KMain.KControls.KButton();
            this.nudChannel = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.btnBorderColor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.kToggle7 = new KMain.KControls.KToggle();
            this.kToggle8 = new KMain.KControls.KToggle();
            this.kToggle9 = new KMain.KControls.KToggle();
            this.kToggle1 = new KMain.KControls.KToggle();
            this.kToggle2 = new KMain.KControls.KToggle();
            this.kToggle3 = new KMain.KControls.KToggle();
            this.label6 = new System.Windows.Forms.Label();
            this.kComboLabelMode = new KMain.KControls.KCombo();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSharp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransparency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new System.Drawing.Point(30, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "Window:";
            // 
            // nudBorder
            // 
            this.nudBorder.Location = new System.Drawing.Point(770, 110);
            this.nudBorder.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudBorder.Name = "nudBorder";
            this.nudBorder.Size = new System.Drawing.Size(45, 20);
            this.nudBorder.TabIndex = 40;
            // 
            // kSliderBorder
            // 
            this.kSliderBorder.BackgroundColor = System.Drawing.Color.White;
            this.kSliderBorder.Inverted = false;
            this.kSliderBorder.IsEnabled = true;
            this.kSliderBorder.KEditLevel = null;
            this.kSliderBorder.LblLevel = null;
            this.kSliderBorder.Level = 0;
            this.kSliderBorder.Location = new System.Drawing.Point(580, 110);
            this.kSliderBorder.Max = 20;
            this.kSliderBorder.Min = 0;
            this.kSliderBorder.Name = "kSliderBorder";
            this.kSliderBorder.NudLevel = this.nudBorder;
            this.kSliderBorder.PathColor = System.Drawing.Color.Silver;
            this.kSliderBorder.PathThickness = 1;
            this.kSliderBorder.Size = new System.Drawing.Size(173, 20);
            this.kSliderBorder.SliderImage = null;
            this.kSliderBorder.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderBorder.TabIndex = 39;
            this.kSliderBorder.ThickStyle = false;
            this.kSliderBorder.Vertical = false;
            this.kSliderBorder.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderBorder_levelValueChange);
            this.kSliderBorder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderBorder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label11.Location = new System.Drawing.Point(447, 112);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(130, 16);
            this.label11.TabIndex = 38;
            this.label11.Text = "Border Thickness";
            // 
            // nudSharp
            // 
            this.nudSharp.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSharp.Location = new System.Drawing.Point(353, 213);
            this.nudSharp.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudSharp.Name = "nudSharp";
            this.nudSharp.Size = new System.Drawing.Size(45, 20);
            this.nudSharp.TabIndex = 37;
            this.nudSharp.ValueChanged += new System.EventHandler(this.nudSharp_ValueChanged);
            // 
            // kSliderSharp
            // 
            this.kSliderSharp.BackgroundColor = System.Drawing.Color.White;
            this.kSliderSharp.Inverted = false;
            this.kSliderSharp.IsEnabled = true;
            this.kSliderSharp.KEditLevel = null;
            this.kSliderSharp.LblLevel = null;
            this.kSliderSharp.Level = 0;
            this.kSliderSharp.Location = new System.Drawing.Point(163, 213);
            this.kSliderSharp.Max = 15;
            this.kSliderSharp.Min = 0;
            this.kSliderSharp.Name = "kSliderSharp";
            this.kSliderSharp.NudLevel = null;
            this.kSliderSharp.PathColor = System.Drawing.Color.Silver;
            this.kSliderSharp.PathThickness = 1;
            this.kSliderSharp.Size = new System.Drawing.Size(173, 20);
            this.kSliderSharp.SliderImage = null;
            this.kSliderSharp.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderSharp.TabIndex = 36;
            this.kSliderSharp.ThickStyle = false;
            this.kSliderSharp.Vertical = false;
            this.kSliderSharp.levelChange += new KMain.KControls.KSlider.levelChangeHandler(this.kSliderSharp_levelChange);
            this.kSliderSharp.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderSharp_levelValueChange);
            this.kSliderSharp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderSharp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label10.Location = new System.Drawing.Point(30, 215);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 16);
            this.label10.TabIndex = 35;
            this.label10.Text = "Sharpness";
            // 
            // nudTransparency
            // 
            this.nudTransparency.Location = new System.Drawing.Point(353, 248);
            this.nudTransparency.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudTransparency.Name = "nudTransparency";
            this.nudTransparency.Size = new System.Drawing.Size(45, 20);
            this.nudTransparency.TabIndex = 34;
            // 
            // kSliderTransparency
            // 
            this.kSliderTransparency.BackgroundColor = System.Drawing.Color.White;
            this.kSliderTransparency.Inverted = false;
            this.kSliderTransparency.IsEnabled = true;
            this.kSliderTransparency.KEditLevel = null;
            this.kSliderTransparency.LblLevel = null;
            this.kSliderTransparency.Level = 0;
            this.kSliderTransparency.Location = new System.Drawing.Point(163, 248);
            this.kSliderTransparency.Max = 255;
            this.kSliderTransparency.Min = 0;
            this.kSliderTransparency.Name = "kSliderTransparency";
            this.kSliderTransparency.NudLevel = this.nudTransparency;
            this.kSliderTransparency.PathColor = System.Drawing.Color.Silver;
            this.kSliderTransparency.PathThickness = 1;
            this.kSliderTransparency.Size = new System.Drawing.Size(173, 20);
            this.kSliderTransparency.SliderImage = null;
            this.kSliderTransparency.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderTransparency.TabIndex = 33;
            this.kSliderTransparency.ThickStyle = false;
            this.kSliderTransparency.Vertical = false;
            this.kSliderTransparency.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderTransparencyl_levelValueChange);
            this.kSliderTransparency.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderTransparency.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label9.Location = new System.Drawing.Point(30, 250);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(104, 16);
            this.label9.TabIndex = 32;
            this.label9.Text = "Transparency";
            // 
            // nudColor
            // 
            this.nudColor.Location = new System.Drawing.Point(353, 180);
            this.nudColor.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudColor.Name = "nudColor";
            this.nudColor.Size = new System.Drawing.Size(45, 20);
            this.nudColor.TabIndex = 21;
            // 
            // kSliderColor
            // 
            this.kSliderColor.BackgroundColor = System.Drawing.Color.White;
            this.kSliderColor.Inverted = false;
            this.kSliderColor.IsEnabled = true;
            this.kSliderColor.KEditLevel = null;
            this.kSliderColor.LblLevel = null;
            this.kSliderColor.Level = 0;
            this.kSliderColor.Location = new System.Drawing.Point(163, 180);
            this.kSliderColor.Max = 150;
            this.kSliderColor.Min = 0;
            this.kSliderColor.Name = "kSliderColor";
            this.kSliderColor.NudLevel = this.nudColor;
            this.kSliderColor.PathColor = System.Drawing.Color.Silver;
            this.kSliderColor.PathThickness = 1;
            this.kSliderColor.Size = new System.Drawing.Size(173, 20);
            this.kSliderColor.SliderImage = null;
            this.kSliderColor.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderColor.TabIndex = 20;
            this.kSliderColor.ThickStyle = false;
            this.kSliderColor.Vertical = false;
            this.kSliderColor.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderColor_levelValueChange);
            this.kSliderColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderColor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label4.Location = new System.Drawing.Point(30, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 16);
            this.label4.TabIndex = 19;
            this.label4.Text = "Color";
            // 
            // nudContrast
            // 
            this.nudContrast.Location = new System.Drawing.Point(353, 145);
            this.nudContrast.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudContrast.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudContrast.Name = "nudContrast";
            this.nudContrast.Size = new System.Drawing.Size(45, 20);
            this.nudContrast.TabIndex = 18;
            this.nudContrast.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // kSliderContrast
            // 
            this.kSliderContrast.BackgroundColor = System.Drawing.Color.White;
            this.kSliderContrast.Inverted = false;
            this.kSliderContrast.IsEnabled = true;
            this.kSliderContrast.KEditLevel = null;
            this.kSliderContrast.LblLevel = null;
            this.kSliderContrast.Level = 50;
            this.kSliderContrast.Location = new System.Drawing.Point(163, 145);
            this.kSliderContrast.Max = 150;
            this.kSliderContrast.Min = 50;
            this.kSliderContrast.Name = "kSliderContrast";
            this.kSliderContrast.NudLevel = this.nudContrast;
            this.kSliderContrast.PathColor = System.Drawing.Color.Silver;
            this.kSliderContrast.PathThickness = 1;
            this.kSliderContrast.Size = new System.Drawing.Size(173, 20);
            this.kSliderContrast.SliderImage = null;
            this.kSliderContrast.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderContrast.TabIndex = 17;
            this.kSliderContrast.ThickStyle = false;
            this.kSliderContrast.Vertical = false;
            this.kSliderContrast.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderContrast_levelValueChange);
            this.kSliderContrast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderContrast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label3.Location = new System.Drawing.Point(30, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 16);
            this.label3.TabIndex = 16;
            this.label3.Text = "Contrast";
            // 
            // nudBrightness
            // 
            this.nudBrightness.Location = new System.Drawing.Point(353, 110);
            this.nudBrightness.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudBrightness.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudBrightness.Name = "nudBrightness";
            this.nudBrightness.Size = new System.Drawing.Size(45, 20);
            this.nudBrightness.TabIndex = 15;
            this.nudBrightness.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // kSliderBrightness
            // 
            this.kSliderBrightness.BackgroundColor = System.Drawing.Color.White;
            this.kSliderBrightness.Inverted = false;
            this.kSliderBrightness.IsEnabled = true;
            this.kSliderBrightness.KEditLevel = null;
            this.kSliderBrightness.LblLevel = null;
            this.kSliderBrightness.Level = 50;
            this.kSliderBrightness.Location = new System.Drawing.Point(163, 110);
            this.kSliderBrightness.Max = 150;
            this.kSliderBrightness.Min = 50;
            this.kSliderBrightness.Name = "kSliderBrightness";
            this.kSliderBrightness.NudLevel = this.nudBrightness;
            this.kSliderBrightness.PathColor = System.Drawing.Color.Silver;
            this.kSliderBrightness.PathThickness = 1;
            this.kSliderBrightness.Size = new System.Drawing.Size(173, 20);
            this.kSliderBrightness.SliderImage = null;
            this.kSliderBrightness.SliderSize = new System.Drawing.Size(20, 10);
            this.kSliderBrightness.TabIndex = 14;
            this.kSliderBrightness.ThickStyle = false;
            this.kSliderBrightness.Vertical = false;
            this.kSliderBrightness.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderBrightness_levelValueChange);
            this.kSliderBrightness.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseDown);
            this.kSliderBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kSliderAll_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label2.Location = new System.Drawing.Point(30, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "Brightness";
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
            this.okButton.Location = new System.Drawing.Point(736, 298);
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
            this.nudChannel.Location = new System.Drawing.Point(163, 61);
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
            this.nudChannel.ValueChanged += new System.EventHandler(this.nudChannel_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.White;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label17.Location = new System.Drawing.Point(447, 147);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(96, 16);
            this.label17.TabIndex = 58;
            this.label17.Text = "Border Color";
            // 
            // btnBorderColor
            // 
            this.btnBorderColor.BackColor = System.Drawing.Color.RosyBrown;
            this.btnBorderColor.Location = new System.Drawing.Point(580, 141);
            this.btnBorderColor.Name = "btnBorderColor";
            this.btnBorderColor.Size = new System.Drawing.Size(173, 24);
            this.btnBorderColor.TabIndex = 59;
            this.btnBorderColor.UseVisualStyleBackColor = false;
            this.btnBorderColor.Click += new System.EventHandler(this.btnBorderColor_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label5.Location = new System.Drawing.Point(447, 182);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 16);
            this.label5.TabIndex = 60;
            this.label5.Text = "Label Mode";
            // 
            // kToggle7
            // 
            this.kToggle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.kToggle7.Dragable = false;
            this.kToggle7.IconBitmap = null;
            this.kToggle7.IconPosition = new System.Drawing.Point(5, 5);
            this.kToggle7.Index = 0;
            this.kToggle7.Location = new System.Drawing.Point(660, 258);
            this.kToggle7.Name = "kToggle7";
            this.kToggle7.Selected = false;
            this.kToggle7.SelectedStateIconBitmap = null;
            this.kToggle7.ShowImage = true;
            this.kToggle7.Size = new System.Drawing.Size(26, 26);
            this.kToggle7.TabIndex = 70;
            this.kToggle7.selectedClick += new KMain.KControls.KToggle.selectedClickHandler(this.kToggle1_selectedClick_1);
            // 
            // kToggle8
            // 
            this.kToggle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.kToggle8.Dragable = false;
            this.kToggle8.IconBitmap = null;
            this.kToggle8.IconPosition = new System.Drawing.Point(5, 5);
            this.kToggle8.Index = 0;
            this.kToggle8.Location = new System.Drawing.Point(620, 258);
            this.kToggle8.Name = "kToggle8";
            this.kToggle8.Selected = false;
            this.kToggle8.SelectedStateIconBitmap = null;
            this.kToggle8.ShowImage = true;
            this.kToggle8.Size = new System.Drawing.Size(26, 26);
            this.kToggle8.TabIndex = 69;
            this.kToggle8.selectedClick += new KMain.KControls.KToggle.selectedClickHandler(this.kToggle1_selectedClick_1);
            // 
            // kToggle9
            // 
            this.kToggle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.kToggle9.Dragable = false;
            this.kToggle9.IconBitmap = null;
            this.kToggle9.IconPosition = new System.Drawing.Point(5, 5);
            this.kToggle9.Index = 0;
            this.kToggle9.Location = new System.Drawing.Point(580, 258);
            this.kToggle9.Name = "kToggle9";
            this.kToggle9.Selected = false;
            this.kToggle9.SelectedStateIconBitmap = null;
            this.kToggle9.ShowImage = true;
            this.kToggle9.Size = new System.Drawing.Size(26, 26);
            this.kToggle9.TabIndex = 68;
            this.kToggle9.selectedClick += new KMain.KControls.KToggle.selectedClickHandler(this.kToggle1_selectedClick_1);
            // 
            // kToggle1
            // 
            this.kToggle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.kToggle1.Dragable = false;
            this.kToggle1.IconBitmap = null;
            this.kToggle1.IconPosition = new System.Drawing.Point(5, 5);
            this.kToggle1.Index = 0;
            this.kToggle1.Location = new System.Drawing.Point(660, 213);
            this.kToggle1.Name = "kToggle1";
            this.kToggle1.Selected = false;
            this.kToggle1.SelectedStateIconBitmap = null;
            this.kToggle1.ShowImage = true;
            this.kToggle1.Size = new System.Drawing.Size(26, 26);
            this.kToggle1.TabIndex = 64;
            this.kToggle1.selectedClick += new KMain.KControls.KToggle.selectedClickHandler(this.kToggle1_selectedClick_1);
            // 
            // kToggle2
            // 
            this.kToggle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.kToggle2.Dragable = false;
            this.kToggle2.IconBitmap = null;
            this.kToggle2.IconPosition = new System.Drawing.Point(5, 5);
            this.kToggle2.Index = 0;
            this.kToggle2.Location = new System.Drawing.Point(620, 213);
            this.kToggle2.Name = "kToggle2";
            this.kToggle2.Selected = false;
            this.kToggle2.SelectedStateIconBitmap = null;
            this.kToggle2.ShowImage = true;
            this.kToggle2.Size = new System.Drawing.Size(26, 26);
            this.kToggle2.TabIndex = 63;
            this.kToggle2.selectedClick += new KMain.KControls.KToggle.selectedClickHandler(this.kToggle1_selectedClick_1);
            // 
            // kToggle3
            // 
            this.kToggle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.kToggle3.Dragable = false;
            this.kToggle3.IconBitmap = null;
            this.kToggle3.IconPosition = new System.Drawing.Point(5, 5);
            this.kToggle3.Index = 0;
            this.kToggle3.Location = new System.Drawing.Point(580, 213);
            this.kToggle3.Name = "kToggle3";
            this.kToggle3.Selected = false;
            this.kToggle3.SelectedStateIconBitmap = null;
            this.kToggle3.ShowImage = true;
            this.kToggle3.Size = new System.Drawing.Size(26, 26);
            this.kToggle3.TabIndex = 62;
            this.kToggle3.selectedClick += new KMain.KControls.KToggle.selectedClickHandler(this.kToggle1_selectedClick_1);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label6.Location = new System.Drawing.Point(447, 215);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(107, 16);
            this.label6.TabIndex = 71;
            this.label6.Text = "Label Position";
            // 
            // kComboLabelMode
            // 
            this.kComboLabelMode.BackColor = System.Drawing.Color.White;
            this.kComboLabelMode.IsEnabled = true;
            this.kComboLabelMode.KImageList = null;
            this.kComboLabelMode.ListItems.Add("Label Disabled");
            this.kComboLabelMode.ListItems.Add("Black Window Label");
            this.kComboLabelMode.ListItems.Add("White Window Label");
            this.kComboLabelMode.ListItems.Add("Black Video Input Label");
            this.kComboLabelMode.ListItems.Add("White Video InputLabel");
            this.kComboLabelMode.Location = new System.Drawing.Point(580, 176);
            this.kComboLabelMode.Name = "kComboLabelMode";
            this.kComboLabelMode.Open = false;
            this.kComboLabelMode.SelectedIndex = -1;
            this.kComboLabelMode.SelectedItem = "";
            this.kComboLabelMode.ShowLines = 3;
            this.kComboLabelMode.Size = new System.Drawing.Size(174, 24);
            this.kComboLabelMode.TabIndex = 72;
            this.kComboLabelMode.TextBold = false;
            this.kComboLabelMode.TextSize = 8;
            this.kComboLabelMode.TextValue = "";
            this.kComboLabelMode.SelectionChanged += new KMain.KControls.KCombo.SelectionChangedHandler(this.kComboLabelMode_SelectionChanged);
            this.kComboLabelMode.comboBoxpopdown += new KMain.KControls.KCombo.popDownHandler(this.kComboLabelMode_comboBoxpopdown);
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
            // ImagePropsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(851, 348);
            this.Controls.Add(this.kComboLabelMode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.kToggle7);
            this.Controls.Add(this.kToggle8);
            this.Controls.Add(this.kToggle9);
            this.Controls.Add(this.kToggle1);
            this.Controls.Add(this.kToggle2);
            this.Controls.Add(this.kToggle3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnBorderColor);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.nudChannel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudBorder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.kSliderBorder);
            this.Controls.Add(this.kSliderBrightness);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.nudBrightness);
            this.Controls.Add(this.nudSharp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.kSliderSharp);
            this.Controls.Add(this.kSliderContrast);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.nudContrast);
            this.Controls.Add(this.nudTransparency);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.kSliderTransparency);
            this.Controls.Add(this.kSliderColor);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.nudColor);
            this.Name = "ImagePropsDlg";
            this.Text = "Image Properties";
            this.Load += new System.EventHandler(this.ImagePropsDlg_Load);
            this.Controls.SetChildIndex(this.nudColor, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.kSliderColor, 0);
            this.Controls.SetChildIndex(this.kSliderTransparency, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.nudTransparency, 0);
            this.Controls.SetChildIndex(this.nudContrast, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.kSliderContrast, 0);
            this.Controls.SetChildIndex(this.kSliderSharp, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.nudSharp, 0);
            this.Controls.SetChildIndex(this.nudBrightness, 0);
            this.Controls.SetChildIndex(this.label11, 0);
            this.Controls.SetChildIndex(this.kSliderBrightness, 0);
            this.Controls.SetChildIndex(this.kSliderBorder, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.nudBorder, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.nudChannel, 0);
            this.Controls.SetChildIndex(this.label17, 0);
            this.Controls.SetChildIndex(this.btnBorderColor, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.kToggle3, 0);
            this.Controls.SetChildIndex(this.kToggle2, 0);
            this.Controls.SetChildIndex(this.kToggle1, 0);
            this.Controls.SetChildIndex(this.kToggle9, 0);
            this.Controls.SetChildIndex(this.kToggle8, 0);
            this.Controls.SetChildIndex(this.kToggle7, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.kComboLabelMode, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nudBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSharp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Zero-based window being edited; setting it does not reload the controls, only Load and
        /// the channel box do.
        /// </summary>
        public int ActiveWindow
        {
            get
            {
                return activeWindow;
            }
            set
            {
                this.activeWindow = value;
            }
        }
        public void SetSetup(DeviceSetup setu) {
            setup = setu;;
        }

        /// <summary>
        /// Load returns without doing anything while this is null, so it must be called before the
        /// dialog is shown.
        /// </summary>
        public void SetConnection(KComm.Connections.Connection conn) {
            connect = conn;
        }
        #endregion
        #region Events
        /// <summary>
        /// Writing the channel box may raise nudChannel_ValueChanged, which does not check
        /// ignoreEvents and itself queues the queries and reads the setup. For window 0 the box
        /// already holds 1, so no event fires.
        /// </summary>
        private void ImagePropsDlg_Load(object sender, EventArgs e) {
            if (connect == null) {
                return;
            }
            ignoreEvents = true;
            nudChannel.Value = activeWindow + 1;
            LoadValuesFromDevice();
            refreshTimer.Start();
            ignoreEvents = false;
            
        }


        /// <summary>
        /// Rebuilds the cycle sender's queue with one query per displayed setting for the active
        /// window. Sending is disabled while the queue is cleared and refilled, then re-enabled at
        /// the end. Nothing is read back here; the controls are filled only by LoadValuesFromSetup
        /// from the setup. Any exception is swallowed, leaving the old values on screen.
        /// </summary>
        private void LoadValuesFromDevice() {
            if (connect == null) { return; }   
           string[] args = new string[1];
            args[0] = this.activeWindow.ToString();
            try
            {
                connect.CycleSender.setEnable(false);
                connect.CycleSender.clearSendQueue();
                // Query arguments carry only the window index, unlike set commands, which send the
                // value first and then the window.
                connect.CycleSender.setSingleCycle(true);
                connect.CycleSender.addCommandToSendQueue("BRIGHTNESS", args, true);
                connect.CycleSender.addCommandToSendQueue("CONTRAST", args, true);
                connect.CycleSender.addCommandToSendQueue("COLOR", args, true);
                connect.CycleSender.addCommandToSendQueue("BORDER_COLOR_BLUE", args, true);
                connect.CycleSender.addCommandToSendQueue("BORDER_COLOR_GREEN", args, true);
                connect.CycleSender.addCommandToSendQueue("BORDER_COLOR_RED", args, true);

                connect.CycleSender.addCommandToSendQueue("TRANSPARENCY", args, true); ;
                connect.CycleSender.addCommandToSendQueue("SHARPNESS", args, true);
                connect.CycleSender.addCommandToSendQueue("BORDER_THICKNESS", args, true); ;
                connect.CycleSender.addCommandToSendQueue("LABEL_MODE", args, true);
                connect.CycleSender.addCommandToSendQueue("LABEL_POSITION", args, true); 
                connect.CycleSender.setSendInterval(200);
                connect.CycleSender.setEnable(true); 
            }
            catch (Exception) { }
        }
        void refreshTimer_Tick(object sender, EventArgs e)
        {
            LoadValuesFromSetup();
        }

        /// <summary>
        /// Each field is handled the same way. UNINITIALIZED leaves the control as it is and keeps
        /// the sand clock running, ERROR disables the control, and any other value enables it and
        /// shows the value. The whole pass runs with ignoreEvents set so updated controls send no
        /// commands. An exception skips the remaining fields but still clears the flag.
        /// </summary>
        private void LoadValuesFromSetup()
        {
            if (setup == null) { return; }
            ignoreEvents = true;
            bool stop = true;
            // Brightness, contrast and color are stored offset by -100 from the slider: a stored
            // -20 becomes level 80, and the slider handlers subtract 100 again when sending.
            try
            {
                //basic 
                if (setup.Windows[ActiveWindow].Image_Brightness == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Image_Brightness == (int)ParamValue.ERROR) { kSliderBrightness.IsEnabled = false; }
                else { kSliderBrightness.IsEnabled = true; kSliderBrightness.setLevel(setup.Windows[ActiveWindow].Image_Brightness + 100); }

                if (setup.Windows[ActiveWindow].Image_Contrast == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Image_Contrast == (int)ParamValue.ERROR) { kSliderContrast.IsEnabled = false; }
                else { kSliderContrast.IsEnabled = true; kSliderContrast.setLevel(setup.Windows[ActiveWindow].Image_Contrast + 100); }
                
                if (setup.Windows[ActiveWindow].Image_Color == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Image_Color == (int)ParamValue.ERROR) { kSliderColor.IsEnabled = false; }
                else { kSliderColor.IsEnabled = true; kSliderColor.setLevel(setup.Windows[ActiveWindow].Image_Color + 100); }
                
                // The three border channels each replace one component of the button's current
                // back color, so the full color is assembled across the three checks. The byte
                // casts keep only the low eight bits of each stored value.
                if (setup.Windows[ActiveWindow].Border_Blue == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Border_Blue == (int)ParamValue.ERROR) { btnBorderColor.Enabled = false; }
                else { btnBorderColor.Enabled = true; 
                    btnBorderColor.BackColor = Color.FromArgb(btnBorderColor.BackColor.R,
                        btnBorderColor.BackColor.G, (byte)setup.Windows[ActiveWindow].Border_Blue);
                }
                if (setup.Windows[ActiveWindow].Border_Green == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Border_Green == (int)ParamValue.ERROR) { btnBorderColor.Enabled = false; }
                else
                {
                    btnBorderColor.Enabled = true;
                    btnBorderColor.BackColor = Color.FromArgb(btnBorderColor.BackColor.R,
                        (byte)setup.Windows[ActiveWindow].Border_Green ,btnBorderColor.BackColor.B);
                }

                if (setup.Windows[ActiveWindow].Border_Red == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Border_Red == (int)ParamValue.ERROR) { btnBorderColor.Enabled = false; }
                else
                {
                    btnBorderColor.Enabled = true;
                    btnBorderColor.BackColor = Color.FromArgb((byte)setup.Windows[ActiveWindow].Border_Red,btnBorderColor.BackColor.G, 
                        btnBorderColor.BackColor.B);
                }

                

                // Transparency, sharpness and border thickness are shown unscaled; for sharpness
                // the slider is 0–15 and its box shows ten times the level.
                if (setup.Windows[ActiveWindow].Image_Transparency == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Image_Transparency == (int)ParamValue.ERROR) { kSliderTransparency.IsEnabled = false; }
                else { kSliderTransparency.IsEnabled = true; kSliderTransparency.setLevel(setup.Windows[ActiveWindow].Image_Transparency); }

                if (setup.Windows[ActiveWindow].Image_Sharpness == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Image_Sharpness == (int)ParamValue.ERROR) { kSliderSharp.IsEnabled = false; }
                else { kSliderSharp.IsEnabled = true; kSliderSharp.setLevel(setup.Windows[ActiveWindow].Image_Sharpness); }

                if (setup.Windows[ActiveWindow].Border_Thickness == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Border_Thickness == (int)ParamValue.ERROR) { kSliderBorder.IsEnabled = false; }
                else { kSliderBorder.IsEnabled = true; kSliderBorder.setLevel(setup.Windows[ActiveWindow].Border_Thickness); }

                if (setup.Windows[ActiveWindow].Label_Mode == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else if (setup.Windows[ActiveWindow].Label_Mode == (int)ParamValue.ERROR) { kComboLabelMode.IsEnabled = false; }
                else { kComboLabelMode.IsEnabled = true;
                    // The stored Label_Mode is passed as the combo selection; LABEL_MODE is later
                    // sent back as SelectedIndex.
                    kComboLabelMode.setSelectedItem(setup.Windows[ActiveWindow].Label_Mode, false); 
                }


                // Label position has no ERROR branch; any value outside 0–5 leaves the toggles
                // unchanged in selectAlignmentByIndex.
                if (setup.Windows[ActiveWindow].Label_Position == (int)ParamValue.UNINITIALIZED) { stop = false; }
                else
                {
                    selectAlignmentByIndex(setup.Windows[ActiveWindow].Label_Position);
                }
                // The sand clock ends only when no field is still UNINITIALIZED. Until then, later
                // timer ticks keep retrying.
                if (stop) {
                    base.EndSandClock();
                }
            }
            catch (Exception) { }
            ignoreEvents = false;
        }
        #endregion
        /// <summary>
        /// Slider level 50–150 is sent as -50 to 50; for example level 120 sends 20. Restarting the
        /// timer here resumes refresh even if it was stopped before the send.
        /// </summary>
        private void kSliderBrightness_levelValueChange(int level)
        {
            SetValueToDevice("BRIGHTNESS", (level - 100).ToString());
            refreshTimer.Start();
        }

        private void kSliderContrast_levelValueChange(int level)
        {
            SetValueToDevice("CONTRAST", (level - 100).ToString());

           }

        private void kSliderColor_levelValueChange(int level)
        {
            SetValueToDevice("COLOR", (level - 100).ToString());
        }



        private void kSliderTransparencyl_levelValueChange(int level)
        {
            SetValueToDevice("TRANSPARENCY", level.ToString());
        }

        /// <summary>
        /// Writing the box can raise nudSharp_ValueChanged, which sets the slider to the same level
        /// and sends SHARPNESS again. For example, level 7 gives box 70, which maps back to level
        /// 7.
        /// </summary>
        private void kSliderSharp_levelValueChange(int level)
        {
            nudSharp.Value = level * 10;
            SetValueToDevice("SHARPNESS", level.ToString());
           
        }

        private void kSliderBorder_levelValueChange(int level)
        {
            SetValueToDevice("BORDER_THICKNESS", level.ToString());
        }

        private void SetValueToDevice(string commandName, string value) {
            if (ignoreEvents || connect == null) { return; }
            // The refresh timer is paused during the send so that a tick cannot overwrite the
            // control with the old stored value in the middle of a change. It is started again
            // only if it was running, so a pause held by a slider drag lasts until the mouse is up.
            bool refreshing = refreshTimer.Enabled;
            refreshTimer.Stop();
            // Arguments are the value then the window index; for example brightness 20 on window 2
            // sends {"20","2"}.
            string[] s = new string[2];
            s[0] = value;
            s[1] = activeWindow.ToString();
            connect.SendCommand(commandName, s, false);
            if (refreshing) { refreshTimer.Start(); }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The chosen color is shown at once and sent as three separate commands, blue, green and
        /// red, each with its own byte; cancelling the dialog sends nothing.
        /// </summary>
        private void btnBorderColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = this.btnBorderColor.BackColor;
            if (dlg.ShowDialog() == DialogResult.OK) {
                btnBorderColor.BackColor = dlg.Color;
                SetValueToDevice("BORDER_COLOR_BLUE", dlg.Color.B.ToString());
                SetValueToDevice("BORDER_COLOR_GREEN", dlg.Color.G.ToString());
                SetValueToDevice("BORDER_COLOR_RED", dlg.Color.R.ToString());
            }
        }

        /// <summary>
        /// Channel 1–4 maps to window 0–3. The busy indicator restarts, the queries are queued, and
        /// after a blocking wait on the UI thread the setup is read once. Fields still
        /// uninitialized are filled by later timer ticks if the timer is running.
        /// </summary>
        private void nudChannel_ValueChanged(object sender, EventArgs e)
        {
            activeWindow = (int)nudChannel.Value - 1;
            base.InitSandClock();
            base.BeginSandClock(200, 5000);
            LoadValuesFromDevice();

            //Aguarda um tempo que é tempo de ler.
            System.Threading.Thread.Sleep(500);
            LoadValuesFromSetup();
        }

        #region Toggle Cliks


        /// <summary>
        /// Positions 5, 4 and 3 select the top right, center and left toggles (1, 2, 3). Positions
        /// 2, 1 and 0 select the bottom right, center and left ones (7, 8, 9), going by the icons
        /// set in the constructor. Every case clears the other five, so at most one is selected;
        /// any other index changes nothing.
        /// </summary>
        private void selectAlignmentByIndex(int index)
        {
            switch (index)
            {
                case 5:
                    kToggle1.Selected = true; kToggle2.Selected = false; kToggle3.Selected = false;
                    kToggle7.Selected = false; kToggle8.Selected = false; kToggle9.Selected = false;
                    break;
                case 4:
                    kToggle1.Selected = false; kToggle2.Selected = true; kToggle3.Selected = false;
                    kToggle7.Selected = false; kToggle8.Selected = false; kToggle9.Selected = false;
                    break;
                case 3:
                    kToggle1.Selected = false; kToggle2.Selected = false; kToggle3.Selected = true;
                    kToggle7.Selected = false; kToggle8.Selected = false; kToggle9.Selected = false;
                    break;
                case 2:
                    kToggle1.Selected = false; kToggle2.Selected = false; kToggle3.Selected = false;
                    kToggle7.Selected = true; kToggle8.Selected = false; kToggle9.Selected = false;
                    break;
                case 1:
                    kToggle1.Selected = false; kToggle2.Selected = false; kToggle3.Selected = false;
                    kToggle7.Selected = false; kToggle8.Selected = true; kToggle9.Selected = false;
                    break;
                case 0:
                    kToggle1.Selected = false; kToggle2.Selected = false; kToggle3.Selected = false;
                    kToggle7.Selected = false; kToggle8.Selected = false; kToggle9.Selected = true;
                    break;
            }
        }
        /// <summary>
        /// Shared by all six toggles. The toggle number is the last character of the control's
        /// name, so renaming a toggle changes or breaks the mapping. Toggles 1–3 become 5–3 by 6
        /// minus n and 7–9 become 2–0 by 9 minus n; for example kToggle8 gives 1.
        /// </summary>
        private void kToggle1_selectedClick_1(object sender)
        {
            kToggle1.Selected = false; kToggle2.Selected = false; kToggle3.Selected = false;
            kToggle7.Selected = false; kToggle8.Selected = false; kToggle9.Selected = false;
            int valor = 0;
            Control c = (Control)sender;
            int toggleNumber = Convert.ToInt32(c.Name.Substring(c.Name.Length - 1));
            //Convertendo
            if (toggleNumber <= 3)
            {
                valor = (6 - toggleNumber);
            }
            else
            {
                valor = (9 - toggleNumber);
            }
            selectAlignmentByIndex(valor);
            SetValueToDevice("LABEL_POSITION", valor.ToString());
        }
        #endregion

        /// <summary>
        /// The selected index is sent as the label mode, and the timer, stopped when the list
        /// dropped down, is restarted.
        /// </summary>
        private void kComboLabelMode_SelectionChanged(object sender, string itemText)
        {
            SetValueToDevice("LABEL_MODE", kComboLabelMode.SelectedIndex.ToString());
            refreshTimer.Start();
        }

        /// <summary>
        /// Box values are truncated to the slider's step: 75 gives level 7, which is what is sent.
        /// </summary>
        private void nudSharp_ValueChanged(object sender, EventArgs e)
        {
            kSliderSharp.Level = (int) (nudSharp.Value / 10);
            SetValueToDevice("SHARPNESS", kSliderSharp.Level.ToString());
        }

        /// <summary>
        /// Keeps the box at ten times the slider while it moves; this may in turn run
        /// nudSharp_ValueChanged.
        /// </summary>
        private void kSliderSharp_levelChange(int level)
        {
            nudSharp.Value = kSliderSharp.Level * 10;
        }

        /// <summary>
        /// Shared by all six sliders: pausing refresh for the drag keeps ticks from snapping the
        /// thumb back to the stored value, and MouseUp resumes it.
        /// </summary>
        private void kSliderAll_MouseDown(object sender, MouseEventArgs e)
        {
            refreshTimer.Stop();
        }

        private void kSliderAll_MouseUp(object sender, MouseEventArgs e)
        {
            refreshTimer.Start();
        }

        private void kComboLabelMode_comboBoxpopdown()
        {
            refreshTimer.Stop();
        }
	}
}
