/*
 * Edits one entry of a DeviceSetup's input list: its label and icon, plus analog HD or SD settings
 * chosen by the input index. The caller sets the input, connection and setup before showing the
 * dialog, because Load and OK index setup.Inputs with them. On load the form fills its controls
 * from the setup and queues one-shot read commands to the device. A 150 ms timer then keeps
 * copying the setup values into the controls. Each control edit sends its command to the device at
 * once and writes the setup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KComm.Connections;
using KMain;
using MV5.Properties;

namespace MV5
{
	public partial class InputPropertiesForm : KMain.KDialog
	{
		private KComm.Connections.Connection connect;
		private DeviceSetup setup;
		private int input;
		/// <summary>
		/// Set while LoadValuesFromSetup fills the controls, so any change handler fired by those
		/// assignments returns early in SetValueToDevice instead of echoing the value back to the
		/// device.
		/// </summary>
		private bool ignoreEvents;

		/// <summary>
		/// Index ranges used throughout: below 8 shows no analog panel, 8–11 is analog HD and 12
		/// and above is analog SD.
		/// </summary>
		public void SetInput(int index)
		{
			input = index;
		}
		public void SetConnection(KComm.Connections.Connection conn)
		{
			connect = conn;
		}
		public void SetDeviceSetup(DeviceSetup device)
		{
			setup = device;
		}

		/// <summary>
		/// After OK this returns the picture box image as it stood when OK was pressed.
		/// </summary>
		public Image _Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public string IconFileName
		{
			get { return iconFileName; }
			set { iconFileName = value; }
		}

		public string InputLabel
		{
			get { return inputLabel; }
			set { inputLabel = value; }
		}

		System.Windows.Forms.Timer refreshTimer = new Timer();

		// options
		[Category("InputPropertiesForm"),
		Description("Set dlg title")]
		string title = "Input Properties";

		[Category("InputPropertiesForm"),
		Description("Set a Icon filename")]
		string iconFileName = string.Empty;

		[Category("InputPropertiesForm"),
		Description("Set a Icon")]
		Image icon = Resources.Telvilor;

		[Category("InputPropertiesForm"),
		Description("Set a Label Text")]
		string inputLabel = "Label 1";

		/// <summary>
		/// The timer handler is attached once here, and FormClosed stops the timer so no tick reads
		/// the setup after the dialog is gone.
		/// </summary>
		public InputPropertiesForm()
		{
			InitializeComponent();
			kComboSD.InitItems();
			kComboHD.InitItems();

			refreshTimer.Interval = 150;
			refreshTimer.Tick += new EventHandler(refreshTimer_Tick);
			this.FormClosed += delegate { refreshTimer.Stop(); };
		}

		private void kBtnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// The label goes to the device only when it differs from the stored label and a connection
		/// is up. The label and icon name are written to the setup in every case. The inputLabel
		/// and icon fields are refreshed so InputLabel and _Icon report the accepted values.
		/// </summary>
		private void kButnSave_Click(object sender, EventArgs e)
		{
			if (kEditLabel.EditText.CompareTo(setup.Inputs[input].Label) != 0)
			{
				setup.Inputs[input].Label = kEditLabel.EditText;
				if (connect != null && connect.isConnected())
				{
					refreshTimer.Stop();
					string[] args = { input.ToString(), kEditLabel.EditText };
					connect.SendCommand("INPUT_LABEL", args, false);
				}
			}

			setup.Inputs[input].IconFileName = this.IconFileName;
			setup.Inputs[input].Label = kEditLabel.EditText;

			setup.GetWindowForInput(input);
			this.inputLabel = kEditLabel.EditText;
			this.icon = pictureBox1.BackgroundImage;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// A built-in icon stores its item text, such as "Camera", as the icon name rather than a
		/// path. GetImageByName maps that text back to the image.
		/// </summary>
		private void listViewIcons_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listViewIcons.SelectedItems.Count == 0)
				return;

			ListViewItem itm = listViewIcons.SelectedItems[0];
			pictureBox1.BackgroundImage = imageList1.Images[itm.ImageIndex];
			iconFileName = itm.Text;
		}

		private void btnFromFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Filter = "Image Files(*.BMP;*.JPEG;*.JPG;*.GIF;*.PNG;*.TIF;*.TIFF;*.ICO)|*.BMP;*.JPEG;*.JPG;*.GIF;*.PNG;*.TIF;*.TIFF;*.ICO|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;

			if (openFileDialog1.ShowDialog() != DialogResult.OK)
				return;

			String name = openFileDialog1.FileName;
			iconFileName = name;
			// The last four characters of the path are checked. "C:\a\b.ico" gives ".ico" and
			// takes the icon branch. The test is case-sensitive, so ".ICO" goes to Image.FromFile.
			String imageType = name.Substring(name.Length - 4);
			try
			{
				if (imageType.Contains("ico"))
				{
					using (Icon imIcon = new Icon(name))
					using (Image image = imIcon.ToBitmap())
					{
						pictureBox1.BackgroundImage = ResizeImage(image, icon.Width, icon.Height);
					}
				}
				else
				{
					// The resized bitmap is a separate image, so disposing the loaded one releases
					// the file.
					using (Image img = Image.FromFile(name))
						pictureBox1.BackgroundImage = ResizeImage(img, 32, 32);
				}
			}
			catch
			{
				MessageDialog dlg = new MessageDialog("Error", "Failed to load image.", false);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// new Bitmap(source, w, h) already holds a scaled copy. It is then redrawn over the full
		/// rectangle with bicubic interpolation. The caller owns the returned image.
		/// </summary>
		public static Image ResizeImage(Image sourceImage, int width, int height)
		{

			Image destImage = new Bitmap(sourceImage, width, height);
			Graphics g = Graphics.FromImage(destImage);
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			Rectangle imageRectangle = new Rectangle(0, 0, width, height);
			g.DrawImage(sourceImage, imageRectangle);
			g.Dispose();
			return destImage;
		}

		private void InputPropertiesForm_Load(object sender, EventArgs e)
		{
			this.Text = title;
			kEditLabel.EditText = inputLabel;
			pictureBox1.BackgroundImage = icon;

			// Panel visibility must be set before LoadValuesFromSetup, which fills only visible
			// panels. For example, input 9 shows the HD panel.
			if (input < 8)
			{
				panelHD.Visible = false;
				panelSD.Visible = false;
			}
			else if (input < 12)
			{
				panelSD.Visible = false;
				panelHD.Visible = true;
			}
			else
			{
				panelHD.Visible = false;
				panelSD.Visible = true;
			}

			// load setup data on startup
			LoadValuesFromSetup();

			// try get data from device
			if (connect != null && connect.isConnected())
			{
				InitSandClock();
				BeginSandClock(200, 5000);
			}

			// load device data on startup
			LoadValuesFromDevice();

			// start timer for refreshes
			refreshTimer.Start();

			ignoreEvents = false;
		}

		/// <summary>
		/// Clears the cycle sender's queue and queues read requests in single-cycle mode, sent 200
		/// ms apart. Commands carry the device-relative index: input 10 sends "2" for HD, and input
		/// 14 sends "2" for SD. Any exception is swallowed.
		/// </summary>
		private void LoadValuesFromDevice()
		{
			if (connect == null || !connect.isConnected())
				return;

			String[] args = new String[1];
			args[0] = input.ToString();

			try
			{
				connect.CycleSender.setEnable(false);
				connect.CycleSender.clearSendQueue();
				connect.CycleSender.setSingleCycle(true);

				if (input >= 8 && input < 12)
				{
					args[0] = (input - 8).ToString();
					connect.CycleSender.addCommandToSendQueue("ANALOG_HD_TYPE", args, true);
					connect.CycleSender.addCommandToSendQueue("H_START_PIXEL", args, true);
					connect.CycleSender.addCommandToSendQueue("PHASE_LATCH", args, true);
					connect.CycleSender.addCommandToSendQueue("V_START_LINE", args, true);
				}
				else if (input >= 12)
				{
					args[0] = (input - 12).ToString();
					connect.CycleSender.addCommandToSendQueue("ANALOG_SD_TYPE", args, true);
				}

				connect.CycleSender.setSendInterval(200);
				connect.CycleSender.setEnable(true);
			}
			catch (Exception)
			{

			}
		}

		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			LoadValuesFromSetup();
		}

		private void LoadValuesFromSetup()
		{
			ignoreEvents = true;

			if (panelHD.Visible == true)
			{
				// The HD combo is assigned only when the stored type differs. The SD combo is
				// assigned on every tick.
				if (kComboHD.SelectedIndex != setup.Inputs[input].AnalogHDType)
					kComboHD.SelectedIndex = setup.Inputs[input].AnalogHDType;

				kSliderX.setLevel(setup.Inputs[input].AnalogHDHorizontalStartPixel);
				kSliderY.setLevel(setup.Inputs[input].AnalogHDVerticalStartLine);
				kSliderLatch.setLevel(setup.Inputs[input].AnalogHDPhaseLatch);
			}
			if (panelSD.Visible == true)
			{
				kComboSD.SelectedIndex = setup.Inputs[input].AnalogSDType;
			}

			ignoreEvents = false;
		}

		private void SetValueToDevice(string commandName, string value)
		{
			if (ignoreEvents)
				return;

			if (connect == null || !connect.isConnected())
				return;

			// The refresh timer is paused during the send so a tick cannot reset the controls to
			// the stored values before they are updated. It is started again only if it was
			// running, so a pause held by a slider drag lasts until the mouse is up.
			bool refreshing = refreshTimer.Enabled;
			refreshTimer.Stop();

			// The value comes first and the device-relative index second. For inputs below 8,
			// args[1] stays null.
			string[] args = new string[2];
			args[0] = value;

			if (input >= 8 && input < 12)
				args[1] = (input - 8).ToString();
			else if (input >= 12)
				args[1] = (input - 12).ToString();

			connect.SendCommand(commandName, args, false);

			if (refreshing)
				refreshTimer.Start();
		}
		/// <summary>
		/// Matches item text exactly and returns null when no item matches. The name itself must
		/// not be null.
		/// </summary>
		public Image GetImageByName(string name)
		{
			foreach (ListViewItem itm in listViewIcons.Items)
			{
				if (name.Equals(itm.Text))
					return imageList1.Images[itm.ImageIndex];
			}
			return null;
		}

		private void kComboHD_SelectionChanged(object sender, string itemText)
		{
			SetValueToDevice("ANALOG_HD_TYPE", kComboHD.SelectedIndex.ToString());
			setup.Inputs[input].AnalogHDType = kComboHD.SelectedIndex;
			// The timer is restarted explicitly because opening the combo's drop-down stopped it,
			// and SetValueToDevice resumes only a timer that was running.
			refreshTimer.Start();
		}

		private void kSliderX_levelValueChange(int level)
		{
			SetValueToDevice("H_START_PIXEL", level.ToString());
			setup.Inputs[input].AnalogHDHorizontalStartPixel = level;
		}

		private void kSliderY_levelValueChange(int level)
		{
			SetValueToDevice("V_START_LINE", level.ToString());
			setup.Inputs[input].AnalogHDVerticalStartLine = level;
		}

		private void kSliderLatch_levelValueChange(int level)
		{
			SetValueToDevice("PHASE_LATCH", level.ToString());
			setup.Inputs[input].AnalogHDPhaseLatch = level;
		}

		private void kComboSD_SelectionChanged(object sender, string itemText)
		{
			SetValueToDevice("ANALOG_SD_TYPE", kComboSD.SelectedIndex.ToString());
			setup.Inputs[input].AnalogSDType = kComboSD.SelectedIndex;
			refreshTimer.Start();
		}

		private void kSliderX_levelChange(int level)
		{

		}
		/// <summary>
		/// The refresh is paused for the whole drag, so a tick cannot call setLevel on the slider
		/// being moved.
		/// </summary>
		private void AllSlider_MouseDown(object sender, MouseEventArgs e)
		{
			refreshTimer.Stop();
		}

		private void AllSlider_MouseUp(object sender, MouseEventArgs e)
		{
			refreshTimer.Start();
		}

		/// <summary>
		/// Both combos share this handler, so opening either drop-down pauses the refresh until a
		/// selection restarts it.
		/// </summary>
		private void kComboHD_comboBoxpopdown()
		{
			refreshTimer.Stop();
		}

	}
}
