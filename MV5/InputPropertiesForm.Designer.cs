namespace MV5
{
	partial class InputPropertiesForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Camera", 0);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("DVD", 1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Mobile", 2);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Music", 3);
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("PC", 4);
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Tablet", 5);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputPropertiesForm));
			this.kbtnSave = new KMain.KControls.KButton();
			this.kBtnCancel = new KMain.KControls.KButton();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.kEditLabel = new KMain.KControls.KEdit();
			this.kPanel1 = new KMain.KControls.KPanel();
			this.listViewIcons = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnFromFile = new KMain.KControls.KButton();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.kComboSD = new KMain.KControls.KCombo();
			this.label3 = new System.Windows.Forms.Label();
			this.panelSD = new System.Windows.Forms.Panel();
			this.panelHD = new System.Windows.Forms.Panel();
			this.kComboHD = new KMain.KControls.KCombo();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.kSliderLatch = new KMain.KControls.KSlider();
			this.numericUpDownLatch = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.numericUpDownY = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.kSliderY = new KMain.KControls.KSlider();
			this.kSliderX = new KMain.KControls.KSlider();
			this.numericUpDownX = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.kPanel1.SuspendLayout();
			this.panelSD.SuspendLayout();
			this.panelHD.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLatch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).BeginInit();
			this.SuspendLayout();
			// 
			// kbtnSave
			// 
			this.kbtnSave.ActualColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(149)))), ((int)(((byte)(153)))));
			this.kbtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.kbtnSave.BackColor = System.Drawing.Color.White;
			this.kbtnSave.BorderRadius = 5;
			this.kbtnSave.ButtonBorderColor = System.Drawing.Color.White;
			this.kbtnSave.ButtonEnabled = true;
			this.kbtnSave.ButtonText = "OK";
			this.kbtnSave.DisabledImage = null;
			this.kbtnSave.DrawImage = false;
			this.kbtnSave.FontSize = 9;
			this.kbtnSave.Image = null;
			this.kbtnSave.ImagePosition = new System.Drawing.Point(0, 0);
			this.kbtnSave.Location = new System.Drawing.Point(89, 423);
			this.kbtnSave.Name = "kbtnSave";
			this.kbtnSave.OverImage = null;
			this.kbtnSave.Seleceted = false;
			this.kbtnSave.SelecetedImage = null;
			this.kbtnSave.SelectOnClick = false;
			this.kbtnSave.Size = new System.Drawing.Size(106, 23);
			this.kbtnSave.TabIndex = 12;
			this.kbtnSave.TextHorizontalAnlignment = System.Drawing.StringAlignment.Center;
			this.kbtnSave.Click += new System.EventHandler(this.kButnSave_Click);
			// 
			// kBtnCancel
			// 
			this.kBtnCancel.ActualColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(149)))), ((int)(((byte)(153)))));
			this.kBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.kBtnCancel.BackColor = System.Drawing.Color.White;
			this.kBtnCancel.BorderRadius = 5;
			this.kBtnCancel.ButtonBorderColor = System.Drawing.Color.White;
			this.kBtnCancel.ButtonEnabled = true;
			this.kBtnCancel.ButtonText = "Cancel";
			this.kBtnCancel.DisabledImage = null;
			this.kBtnCancel.DrawImage = false;
			this.kBtnCancel.FontSize = 9;
			this.kBtnCancel.Image = null;
			this.kBtnCancel.ImagePosition = new System.Drawing.Point(0, 0);
			this.kBtnCancel.Location = new System.Drawing.Point(215, 423);
			this.kBtnCancel.Name = "kBtnCancel";
			this.kBtnCancel.OverImage = null;
			this.kBtnCancel.Seleceted = false;
			this.kBtnCancel.SelecetedImage = null;
			this.kBtnCancel.SelectOnClick = false;
			this.kBtnCancel.Size = new System.Drawing.Size(106, 23);
			this.kBtnCancel.TabIndex = 13;
			this.kBtnCancel.TextHorizontalAnlignment = System.Drawing.StringAlignment.Center;
			this.kBtnCancel.Click += new System.EventHandler(this.kBtnCancel_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.label1.Location = new System.Drawing.Point(10, 83);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 15);
			this.label1.TabIndex = 14;
			this.label1.Text = "Icon";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox1.Location = new System.Drawing.Point(13, 113);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.label2.Location = new System.Drawing.Point(10, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 15);
			this.label2.TabIndex = 16;
			this.label2.Text = "Label:";
			// 
			// kEditLabel
			// 
			this.kEditLabel.BackColor = System.Drawing.Color.White;
			this.kEditLabel.ControlEnable = true;
			this.kEditLabel.EditText = "";
			this.kEditLabel.Location = new System.Drawing.Point(86, 42);
			this.kEditLabel.MarkOnEdit = false;
			this.kEditLabel.MaxLength = 16;
			this.kEditLabel.MultiLine = false;
			this.kEditLabel.Name = "kEditLabel";
			this.kEditLabel.NumericOnly = false;
			this.kEditLabel.OldString = "";
			this.kEditLabel.Size = new System.Drawing.Size(232, 23);
			this.kEditLabel.TabIndex = 17;
			this.kEditLabel.TextAligemet = System.Windows.Forms.HorizontalAlignment.Left;
			this.kEditLabel.TextWasChanged = false;
			// 
			// kPanel1
			// 
			this.kPanel1.BackgroundColor = System.Drawing.Color.White;
			this.kPanel1.ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
			this.kPanel1.ColorShadowBorder = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
			this.kPanel1.Controls.Add(this.listViewIcons);
			this.kPanel1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.kPanel1.Location = new System.Drawing.Point(86, 83);
			this.kPanel1.Name = "kPanel1";
			this.kPanel1.ShowBorder = true;
			this.kPanel1.Size = new System.Drawing.Size(232, 119);
			this.kPanel1.TabIndex = 20;
			// 
			// listViewIcons
			// 
			this.listViewIcons.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.listViewIcons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewIcons.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewIcons.HideSelection = false;
			this.listViewIcons.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
			listViewItem1,
			listViewItem2,
			listViewItem3,
			listViewItem4,
			listViewItem5,
			listViewItem6});
			this.listViewIcons.LargeImageList = this.imageList1;
			this.listViewIcons.Location = new System.Drawing.Point(0, 0);
			this.listViewIcons.Margin = new System.Windows.Forms.Padding(8);
			this.listViewIcons.MultiSelect = false;
			this.listViewIcons.Name = "listViewIcons";
			this.listViewIcons.Size = new System.Drawing.Size(232, 119);
			this.listViewIcons.SmallImageList = this.imageList1;
			this.listViewIcons.TabIndex = 20;
			this.listViewIcons.TileSize = new System.Drawing.Size(30, 30);
			this.listViewIcons.UseCompatibleStateImageBehavior = false;
			this.listViewIcons.SelectedIndexChanged += new System.EventHandler(this.listViewIcons_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Camera.png");
			this.imageList1.Images.SetKeyName(1, "DVD.png");
			this.imageList1.Images.SetKeyName(2, "Mobile.png");
			this.imageList1.Images.SetKeyName(3, "Music.png");
			this.imageList1.Images.SetKeyName(4, "PC.png");
			this.imageList1.Images.SetKeyName(5, "Tablet.png");
			// 
			// btnFromFile
			// 
			this.btnFromFile.ActualColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(149)))), ((int)(((byte)(153)))));
			this.btnFromFile.BackColor = System.Drawing.Color.White;
			this.btnFromFile.BorderRadius = 5;
			this.btnFromFile.ButtonBorderColor = System.Drawing.Color.White;
			this.btnFromFile.ButtonEnabled = true;
			this.btnFromFile.ButtonText = "Select icon from file";
			this.btnFromFile.DisabledImage = null;
			this.btnFromFile.DrawImage = false;
			this.btnFromFile.FontSize = 9;
			this.btnFromFile.Image = null;
			this.btnFromFile.ImagePosition = new System.Drawing.Point(0, 0);
			this.btnFromFile.Location = new System.Drawing.Point(86, 213);
			this.btnFromFile.Name = "btnFromFile";
			this.btnFromFile.OverImage = null;
			this.btnFromFile.Seleceted = false;
			this.btnFromFile.SelecetedImage = null;
			this.btnFromFile.SelectOnClick = false;
			this.btnFromFile.Size = new System.Drawing.Size(232, 23);
			this.btnFromFile.TabIndex = 21;
			this.btnFromFile.TextHorizontalAnlignment = System.Drawing.StringAlignment.Center;
			this.btnFromFile.Click += new System.EventHandler(this.btnFromFile_Click);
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
			// kComboSD
			// 
			this.kComboSD.BackColor = System.Drawing.Color.White;
			this.kComboSD.IsEnabled = true;
			this.kComboSD.KImageList = null;
			this.kComboSD.ListItems.Add("Analog CV1 input");
			this.kComboSD.ListItems.Add("Analog CV2 input");
			this.kComboSD.ListItems.Add("Analog CV3 input");
			this.kComboSD.ListItems.Add("Analog CV4 input");
			this.kComboSD.ListItems.Add("Analog CV5 input");
			this.kComboSD.ListItems.Add("Analog CV6 input");
			this.kComboSD.ListItems.Add("Analog CV7 input");
			this.kComboSD.ListItems.Add("Analog CV8 input");
			this.kComboSD.ListItems.Add("Analog CV9 input");
			this.kComboSD.ListItems.Add("Analog CV10 input");
			this.kComboSD.ListItems.Add("Analog CV11 input");
			this.kComboSD.ListItems.Add("Analog CV12 input");
			this.kComboSD.ListItems.Add("Analog YC1 input");
			this.kComboSD.ListItems.Add("Analog YC2 input");
			this.kComboSD.ListItems.Add("Analog YC3 input");
			this.kComboSD.ListItems.Add("Analog YC4 input");
			this.kComboSD.ListItems.Add("Analog YC5 input");
			this.kComboSD.ListItems.Add("Analog YC6 input");
			this.kComboSD.ListItems.Add("Analog YUV1 input");
			this.kComboSD.ListItems.Add("Analog YUV2 input");
			this.kComboSD.ListItems.Add("Analog YUV3 input");
			this.kComboSD.Location = new System.Drawing.Point(78, 41);
			this.kComboSD.Name = "kComboSD";
			this.kComboSD.Open = false;
			this.kComboSD.SelectedIndex = -1;
			this.kComboSD.SelectedItem = "";
			this.kComboSD.ShowLines = 3;
			this.kComboSD.Size = new System.Drawing.Size(232, 24);
			this.kComboSD.TabIndex = 22;
			this.kComboSD.TextBold = false;
			this.kComboSD.TextSize = 8;
			this.kComboSD.TextValue = "";
			this.kComboSD.SelectionChanged += new KMain.KControls.KCombo.SelectionChangedHandler(this.kComboSD_SelectionChanged);
			this.kComboSD.comboBoxpopdown += new KMain.KControls.KCombo.popDownHandler(this.kComboHD_comboBoxpopdown);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.label3.Location = new System.Drawing.Point(2, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(147, 15);
			this.label3.TabIndex = 23;
			this.label3.Text = "Analog SD Configuration:";
			// 
			// panelSD
			// 
			this.panelSD.BackColor = System.Drawing.Color.White;
			this.panelSD.Controls.Add(this.kComboSD);
			this.panelSD.Controls.Add(this.label3);
			this.panelSD.Location = new System.Drawing.Point(8, 247);
			this.panelSD.Name = "panelSD";
			this.panelSD.Size = new System.Drawing.Size(323, 74);
			this.panelSD.TabIndex = 24;
			// 
			// panelHD
			// 
			this.panelHD.BackColor = System.Drawing.Color.White;
			this.panelHD.Controls.Add(this.kComboHD);
			this.panelHD.Controls.Add(this.label5);
			this.panelHD.Controls.Add(this.label4);
			this.panelHD.Controls.Add(this.kSliderLatch);
			this.panelHD.Controls.Add(this.label8);
			this.panelHD.Controls.Add(this.numericUpDownLatch);
			this.panelHD.Controls.Add(this.numericUpDownY);
			this.panelHD.Controls.Add(this.label7);
			this.panelHD.Controls.Add(this.kSliderY);
			this.panelHD.Controls.Add(this.kSliderX);
			this.panelHD.Controls.Add(this.numericUpDownX);
			this.panelHD.Location = new System.Drawing.Point(5, 247);
			this.panelHD.Name = "panelHD";
			this.panelHD.Size = new System.Drawing.Size(323, 170);
			this.panelHD.TabIndex = 25;
			// 
			// kComboHD
			// 
			this.kComboHD.BackColor = System.Drawing.Color.White;
			this.kComboHD.IsEnabled = true;
			this.kComboHD.KImageList = null;
			this.kComboHD.ListItems.Add("RGBHV");
			this.kComboHD.ListItems.Add("RGBS");
			this.kComboHD.ListItems.Add("RGsB");
			this.kComboHD.ListItems.Add("YUV (bi-sync or tri-sync auto definition)");
			this.kComboHD.Location = new System.Drawing.Point(78, 34);
			this.kComboHD.Name = "kComboHD";
			this.kComboHD.Open = false;
			this.kComboHD.SelectedIndex = -1;
			this.kComboHD.SelectedItem = "";
			this.kComboHD.ShowLines = 3;
			this.kComboHD.Size = new System.Drawing.Size(232, 24);
			this.kComboHD.TabIndex = 24;
			this.kComboHD.TextBold = false;
			this.kComboHD.TextSize = 8;
			this.kComboHD.TextValue = "";
			this.kComboHD.SelectionChanged += new KMain.KControls.KCombo.SelectionChangedHandler(this.kComboHD_SelectionChanged);
			this.kComboHD.comboBoxpopdown += new KMain.KControls.KCombo.popDownHandler(this.kComboHD_comboBoxpopdown);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.label5.Location = new System.Drawing.Point(4, 136);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(92, 13);
			this.label5.TabIndex = 36;
			this.label5.Text = "Pixel Latch Phase";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.label4.Location = new System.Drawing.Point(2, 13);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(147, 15);
			this.label4.TabIndex = 25;
			this.label4.Text = "Analog HD Configuration:";
			// 
			// kSliderLatch
			// 
			this.kSliderLatch.BackgroundColor = System.Drawing.Color.White;
			this.kSliderLatch.Inverted = false;
			this.kSliderLatch.IsEnabled = true;
			this.kSliderLatch.KEditLevel = null;
			this.kSliderLatch.LblLevel = null;
			this.kSliderLatch.Level = 0;
			this.kSliderLatch.Location = new System.Drawing.Point(114, 134);
			this.kSliderLatch.Max = 31;
			this.kSliderLatch.Min = 0;
			this.kSliderLatch.Name = "kSliderLatch";
			this.kSliderLatch.NudLevel = this.numericUpDownLatch;
			this.kSliderLatch.PathColor = System.Drawing.Color.Silver;
			this.kSliderLatch.PathThickness = 1;
			this.kSliderLatch.Size = new System.Drawing.Size(125, 20);
			this.kSliderLatch.SliderImage = null;
			this.kSliderLatch.SliderSize = new System.Drawing.Size(30, 15);
			this.kSliderLatch.TabIndex = 34;
			this.kSliderLatch.ThickStyle = false;
			this.kSliderLatch.Vertical = false;
			this.kSliderLatch.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderLatch_levelValueChange);
			this.kSliderLatch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AllSlider_MouseDown);
			this.kSliderLatch.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AllSlider_MouseUp);
			// 
			// numericUpDownLatch
			// 
			this.numericUpDownLatch.Location = new System.Drawing.Point(264, 134);
			this.numericUpDownLatch.Maximum = new decimal(new int[] {
			31,
			0,
			0,
			0});
			this.numericUpDownLatch.Name = "numericUpDownLatch";
			this.numericUpDownLatch.Size = new System.Drawing.Size(46, 20);
			this.numericUpDownLatch.TabIndex = 35;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.Color.White;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.label8.Location = new System.Drawing.Point(2, 70);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(104, 13);
			this.label8.TabIndex = 32;
			this.label8.Text = "Horizontal Start Pixel";
			// 
			// numericUpDownY
			// 
			this.numericUpDownY.Location = new System.Drawing.Point(264, 102);
			this.numericUpDownY.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownY.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			-2147483648});
			this.numericUpDownY.Name = "numericUpDownY";
			this.numericUpDownY.Size = new System.Drawing.Size(46, 20);
			this.numericUpDownY.TabIndex = 29;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.White;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.label7.Location = new System.Drawing.Point(2, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(90, 13);
			this.label7.TabIndex = 33;
			this.label7.Text = "Vertical Start Line";
			// 
			// kSliderY
			// 
			this.kSliderY.BackgroundColor = System.Drawing.Color.White;
			this.kSliderY.Inverted = false;
			this.kSliderY.IsEnabled = true;
			this.kSliderY.KEditLevel = null;
			this.kSliderY.LblLevel = null;
			this.kSliderY.Level = 0;
			this.kSliderY.Location = new System.Drawing.Point(114, 102);
			this.kSliderY.Max = 50;
			this.kSliderY.Min = -50;
			this.kSliderY.Name = "kSliderY";
			this.kSliderY.NudLevel = this.numericUpDownY;
			this.kSliderY.PathColor = System.Drawing.Color.Silver;
			this.kSliderY.PathThickness = 1;
			this.kSliderY.Size = new System.Drawing.Size(125, 20);
			this.kSliderY.SliderImage = null;
			this.kSliderY.SliderSize = new System.Drawing.Size(30, 15);
			this.kSliderY.TabIndex = 28;
			this.kSliderY.ThickStyle = false;
			this.kSliderY.Vertical = false;
			this.kSliderY.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderY_levelValueChange);
			this.kSliderY.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AllSlider_MouseDown);
			this.kSliderY.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AllSlider_MouseUp);
			// 
			// kSliderX
			// 
			this.kSliderX.BackgroundColor = System.Drawing.Color.White;
			this.kSliderX.Inverted = false;
			this.kSliderX.IsEnabled = true;
			this.kSliderX.KEditLevel = null;
			this.kSliderX.LblLevel = null;
			this.kSliderX.Level = 0;
			this.kSliderX.Location = new System.Drawing.Point(114, 68);
			this.kSliderX.Max = 100;
			this.kSliderX.Min = -100;
			this.kSliderX.Name = "kSliderX";
			this.kSliderX.NudLevel = this.numericUpDownX;
			this.kSliderX.PathColor = System.Drawing.Color.Silver;
			this.kSliderX.PathThickness = 1;
			this.kSliderX.Size = new System.Drawing.Size(125, 20);
			this.kSliderX.SliderImage = null;
			this.kSliderX.SliderSize = new System.Drawing.Size(30, 15);
			this.kSliderX.TabIndex = 30;
			this.kSliderX.ThickStyle = false;
			this.kSliderX.Vertical = false;
			this.kSliderX.levelValueChange += new KMain.KControls.KSlider.levelValueChangeHandler(this.kSliderX_levelValueChange);
			this.kSliderX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AllSlider_MouseDown);
			this.kSliderX.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AllSlider_MouseUp);
			// 
			// numericUpDownX
			// 
			this.numericUpDownX.Location = new System.Drawing.Point(264, 68);
			this.numericUpDownX.Minimum = new decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.numericUpDownX.Name = "numericUpDownX";
			this.numericUpDownX.Size = new System.Drawing.Size(46, 20);
			this.numericUpDownX.TabIndex = 31;
			// 
			// InputPropertiesForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(346, 458);
			this.Controls.Add(this.panelHD);
			this.Controls.Add(this.panelSD);
			this.Controls.Add(this.btnFromFile);
			this.Controls.Add(this.kPanel1);
			this.Controls.Add(this.kEditLabel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.kBtnCancel);
			this.Controls.Add(this.kbtnSave);
			this.Name = "InputPropertiesForm";
			this.Text = "Input Properties";
			this.Load += new System.EventHandler(this.InputPropertiesForm_Load);
			this.Controls.SetChildIndex(this.kbtnSave, 0);
			this.Controls.SetChildIndex(this.kBtnCancel, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.kEditLabel, 0);
			this.Controls.SetChildIndex(this.kPanel1, 0);
			this.Controls.SetChildIndex(this.btnFromFile, 0);
			this.Controls.SetChildIndex(this.panelSD, 0);
			this.Controls.SetChildIndex(this.panelHD, 0);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.kPanel1.ResumeLayout(false);
			this.panelSD.ResumeLayout(false);
			this.panelSD.PerformLayout();
			this.panelHD.ResumeLayout(false);
			this.panelHD.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLatch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownX)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private KMain.KControls.KButton kbtnSave;
		private KMain.KControls.KButton kBtnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label2;
		private KMain.KControls.KEdit kEditLabel;
		private KMain.KControls.KPanel kPanel1;
		private System.Windows.Forms.ImageList imageList1;
		private KMain.KControls.KButton btnFromFile;
		public System.Windows.Forms.ListView listViewIcons;
		private System.Windows.Forms.ImageList imageList2;
		private KMain.KControls.KCombo kComboSD;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panelSD;
		private System.Windows.Forms.Panel panelHD;
		private KMain.KControls.KCombo kComboHD;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown numericUpDownX;
		private KMain.KControls.KSlider kSliderX;
		private KMain.KControls.KSlider kSliderY;
		private System.Windows.Forms.NumericUpDown numericUpDownY;
		private System.Windows.Forms.Label label5;
		private KMain.KControls.KSlider kSliderLatch;
		private System.Windows.Forms.NumericUpDown numericUpDownLatch;
	}
}
