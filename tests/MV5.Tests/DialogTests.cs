using System;
using System.Windows.Forms;
using KMain.KControls;
using Xunit;

namespace MV5.Tests
{
    /// <summary>
    /// The five dialogs, opened as the main window hands them over, against the device stand-in.
    /// </summary>
    public class DialogTests
    {
        private static void UserPicks(KCombo combo, int index)
        {
            ComboBox list = (ComboBox)combo.Controls[0];
            list.SelectedIndex = index;
            Ui.Call(list, typeof(ComboBox), "OnSelectionChangeCommitted", EventArgs.Empty);
        }

        [Fact]
        public void InputPropertiesSendsTheLabelAndAnalogSettingsAndKeepsTheIcon()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            {
                InputPropertiesForm dlg = main.CreateInputProperties(9);
                dlg.Show();
                Assert.True(device.Got("#ANALOG_HD_TYPE? 1"));
                Ui.Field<NumericUpDown>(dlg, "numericUpDownX").Value = 10;
                Assert.True(device.Got("#H_START_PIXEL 10,1"));
                Ui.Field<KEdit>(dlg, "kEditLabel").EditText = "Camera 2";
                dlg.listViewIcons.Items[0].Selected = true;
                Ui.Field<KButton>(dlg, "kbtnSave").PerformClick();
                Assert.True(device.Got("#INPUT_LABEL 9,Camera 2"));
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("Camera", main.controller.GetSetup().Inputs[9].IconFileName);
                main.ApplyInputProperties(9, dlg);
                Assert.Equal("Camera 2", main.inputList.Controls[9].Text);
            }
        }

        [Fact]
        public void AnalogSDInputsUseTheirIndexInsideTheGroup()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            using (InputPropertiesForm dlg = main.CreateInputProperties(13))
            {
                dlg.Show();
                Assert.True(device.Got("#ANALOG_SD_TYPE? 1"));
                UserPicks(Ui.Field<KCombo>(dlg, "kComboSD"), 3);
                Assert.True(device.Got("#ANALOG_SD_TYPE 3,1"));
                Ui.Field<KButton>(dlg, "kBtnCancel").PerformClick();
                Assert.False(Ui.Field<Timer>(dlg, "refreshTimer").Enabled);
            }
        }

        [Fact]
        public void ImagePropertiesLoadsTheWindowAndSendsChanges()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            using (ImagePropsDlg dlg = main.CreateImageProps())
            {
                dlg.Show();
                KSlider brightness = Ui.Field<KSlider>(dlg, "kSliderBrightness");
                Assert.True(Ui.Until(() => main.controller.GetSetup().Windows[0].Label_Position == 5 && brightness.Level == 100, 10000));
                Assert.Equal(5, Ui.Field<KSlider>(dlg, "kSliderSharp").Level);
                Ui.Field<NumericUpDown>(dlg, "nudBrightness").Value = 120;
                Assert.True(device.Got("#BRIGHTNESS 20,0"));
                Ui.Call(Ui.Field<KToggle>(dlg, "kToggle8"), typeof(Control), "OnClick", EventArgs.Empty);
                Assert.True(device.Got("#LABEL_POSITION 1,0"));

                // A drag holds the refresh off until the mouse is up, though each step sends.
                KSlider sharp = Ui.Field<KSlider>(dlg, "kSliderSharp");
                Timer refresh = Ui.Field<Timer>(dlg, "refreshTimer");
                Ui.Call(sharp, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
                Ui.Call(sharp, typeof(Control), "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 5, 0));
                Assert.False(refresh.Enabled);
                Ui.Call(sharp, typeof(Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60, 5, 0));
                Assert.True(refresh.Enabled);
                dlg.Close();
                Assert.False(refresh.Enabled);
            }
        }

        [Fact]
        public void ImagePropertiesDisablesAControlTheDeviceCannotSet()
        {
            using (MV6Main main = new MV6Main())
            using (ImagePropsDlg dlg = main.CreateImageProps())
            {
                DeviceSetup.Window window = main.controller.GetSetup().Windows[0];
                window.Image_Contrast = -600;
                window.Image_Brightness = 10;
                Ui.Call(dlg, typeof(ImagePropsDlg), "LoadValuesFromSetup");
                Assert.False(Ui.Field<KSlider>(dlg, "kSliderContrast").IsEnabled);
                Assert.True(Ui.Field<KSlider>(dlg, "kSliderBrightness").IsEnabled);
                Assert.Equal(110, Ui.Field<KSlider>(dlg, "kSliderBrightness").Level);
            }
        }

        [Fact]
        public void DialogsWithoutAConnectionTakeTheUsersChangesWithoutSending()
        {
            using (MV6Main main = new MV6Main())
            using (ChromaKeyDlg chroma = main.CreateChromaKey())
            using (ImagePropsDlg image = main.CreateImageProps())
            using (EffectsDlg effects = main.CreateEffects())
            {
                chroma.Show();
                image.Show();
                effects.Show();
                Ui.Field<NumericUpDown>(chroma, "nudYMin").Value = 20;
                Ui.Field<NumericUpDown>(image, "nudBrightness").Value = 120;
                Ui.Field<TrackBar>(effects, "tbBrightness").Value = 10;
                Assert.Equal(20, Ui.Field<KSlider>(chroma, "kSliderYMin").Level);
                Assert.Equal("10", effects.lblBrValue.Text);
            }
        }

        [Fact]
        public void ChromaKeyLoadsTheThresholdsAndSendsAChange()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            using (ChromaKeyDlg dlg = main.CreateChromaKey())
            {
                dlg.Show();
                Assert.True(Ui.Until(() => Ui.Field<KSlider>(dlg, "kSliderVMax").Level == 240 && Ui.Field<KSlider>(dlg, "kSliderYMin").Level == 16, 10000));
                Assert.Equal(235, Ui.Field<KSlider>(dlg, "kSliderYMax").Level);
                Ui.Field<NumericUpDown>(dlg, "nudYMin").Value = 20;
                Assert.True(device.Got("#KEYER_Y_MIN 20,0"));
            }
        }

        [Fact]
        public void DisplayEffectsReadsItsValuesAndWritesATrackBarChange()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            using (EffectsDlg dlg = main.CreateEffects())
            {
                dlg.Show();
                Assert.True(device.Got("#COLOR? 0"));
                Assert.Equal(5, Ui.Field<TrackBar>(dlg, "tbsharpness").Value);
                Ui.Field<TrackBar>(dlg, "tbBrightness").Value = 10;
                Assert.True(device.Got("#BRIGHTNESS 10,0"));
                Assert.Equal("10", dlg.lblBrValue.Text);
            }
        }

        [Fact]
        public void AdvancedPropertiesLoadsTheOutputSettingsAndSendsAChange()
        {
            using (DeviceProcess device = new DeviceProcess())
            using (MV6Main main = Ui.Connected(device))
            using (OutputPropsDlg dlg = main.CreateOutputProps())
            {
                dlg.Show();
                KSlider lcd = Ui.Field<KSlider>(dlg, "kSliderBrightness");
                KCombo noInput = Ui.Field<KCombo>(dlg, "kComboNoInputHandle");
                Assert.True(Ui.Until(() => lcd.Level == 80 && noInput.SelectedIndex == 1, 10000));
                Assert.Equal(20, Ui.Field<KSlider>(dlg, "kSliderSleepBrightness").Level);
                Ui.Field<NumericUpDown>(dlg, "nudBrightness").Value = 50;
                Assert.True(device.Got("#LCD_BRIGHTNESS -50"));
                UserPicks(Ui.Field<KCombo>(dlg, "kComboHDFormat"), 4);
                Assert.True(device.Got("#ANALOG_HD_OUTPUT 4"));
            }
        }
    }
}
