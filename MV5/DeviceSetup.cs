/*
 * Holds a video device's settings: a list of windows, a list of inputs, output and panel options,
 * and background colour. It saves them to an XML file and reads them back. The layer helpers
 * always touch exactly the first four windows, so they need at least four windows in the list.
 * Most numeric settings start as ParamValue.UNINITIALIZED rather than a real value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Linq;

namespace MV5
{
	[Serializable]
	public class DeviceSetup
	{
		public List<Window> Windows = new List<Window>();
		public List<Input> Inputs = new List<Input>();
		public Size OutputResolution = new Size(1280, 720);
		public int OutputResolutionIndex;
		/// <summary>
		/// Starts at -1, which is not a valid index into Windows.
		/// </summary>
		public int ActiveWindow = -1;
		public string modelName = string.Empty;
		public int LCD_Brightness = (int)ParamValue.UNINITIALIZED;
		public int Sleep_LCD_Brightness = (int)ParamValue.UNINITIALIZED;
		public int NoInputHandleMode = (int)ParamValue.UNINITIALIZED;
		public int OutputStandardMode = (int)ParamValue.UNINITIALIZED;
		public int AnalogHDOutputformat = (int)ParamValue.UNINITIALIZED;
		public int AnalogSDOutputformat = (int)ParamValue.UNINITIALIZED;
        	public int GenLock;
		public bool BackgroundDVI;
		public bool BackgroundFreeze;
		public int CropPreview;
		public int BckgColorR;
		public int BckgColorG;
		public int BckgColorB;
		public bool WinBorder;
		public bool MuteOn;
		public DeviceSetup()
		{
		}
		public DeviceSetup(int numWindows, int numinputs)
		{
			for (int i = 0; i < numWindows; i++)
			{
				// Window i gets index i+1, input i and layer 3-i, so with four windows window 0 is
				// on layer 3 and window 3 is on layer 0.
				this.Windows.Add(new Window(i + 1, 3 - i, "Label " + (i + 1).ToString(), new Size(50, 50), new Point(0, 0), i));
			}
			for (int j = 0; j < numinputs; j++)
			{
				this.Inputs.Add(new Input(j + 1, "Label " + (j + 1).ToString(), "telvilorLogo.rsc"));
			}
		}
		/// <summary>
		/// Excluded from XML, so only the three int components are saved. The getter builds an
		/// opaque colour and throws if a component is outside 0–255; the setter drops alpha.
		/// </summary>
		[XmlIgnore]
		public Color BckgColor
		{
			get
			{
				return Color.FromArgb(this.BckgColorR, this.BckgColorG, this.BckgColorB);
			}
			set
			{
				this.BckgColorR = value.R;
				this.BckgColorG = value.G;
				this.BckgColorB = value.B;
			}
		}
		/// <summary>
		/// panelsOrder[L] names the window put on layer L, which makes this the inverse of
		/// GetWindowsLayers. It needs at least four entries, each a valid window index.
		/// </summary>
		public void SetWindowsLayers(List<int> panelsOrder)
		{
			for (int i = 0; i < 4; i++)
			{
				this.Windows[panelsOrder[i]].Layer = i;
			}
		}
		/// <summary>
		/// Renumbers the four windows' layers to 0–3 by their current order, with blank windows
		/// ranked below all others (key -1). For example, layers 3,7,1,0 with window 1 blank give
		/// keys 3,-1,1,0. Sorting gives windows 1,3,2,0, so their layers become 0,1,2,3. Ties are
		/// ordered by an unstable sort.
		/// </summary>
		private void ReorderLayers()
		{
			Dictionary<int, int> sortKeys = new Dictionary<int, int>(4);
			for (int i = 0; i < 4; i++)
			{
				if (this.Windows[i].Blank)
				{
					sortKeys.Add(i, -1);
				}
				else
				{
					sortKeys.Add(i, this.Windows[i].Layer);
				}
			}
			List<KeyValuePair<int, int>> sortedKeys = sortKeys.ToList();
			sortedKeys.Sort((firstPair, nextPair) =>
			{
				return firstPair.Value.CompareTo(nextPair.Value);
			});
			for (int j = 0; j < 4; j++)
			{
				this.Windows[sortedKeys[j].Key].Layer = j;
			}
		}
		public List<int> GetWindowsLayers()
		{
			// Renumbering first makes the layers a permutation of 0–3, so every slot below is
			// filled and none is out of range.
			this.ReorderLayers();
			List<int> windowsByLayer = new List<int>(4);
			for (int i = 0; i < 4; i++)
			{
				windowsByLayer.Add(0);
			}
			for (int j = 0; j < 4; j++)
			{
				// Inverts the mapping: slot L receives the window sitting on layer L.
				windowsByLayer[this.Windows[j].Layer] = j;
			}
			return windowsByLayer;
		}
		/// <summary>
		/// Returns the first of the four windows showing the given input. When none matches it
		/// returns 0, which cannot be told apart from a match on window 0.
		/// </summary>
		public int GetWindowForInput(int inputindex)
		{
			for (int i = 0; i < 4; i++)
			{
				if (this.Windows[i].Input == inputindex)
				{
					return i;
				}
			}
			return 0;
		}
		/// <summary>
		/// Serializes into memory, then writes the bytes to the file. It never throws: callers must
		/// check for the string "OK" or get the exception message.
		/// </summary>
		public static string CreateXml(string filename, DeviceSetup setup)
		{
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(DeviceSetup));
				MemoryStream memoryStream = new MemoryStream();
				StreamWriter streamWriter = new StreamWriter(memoryStream);
				xmlSerializer.Serialize(streamWriter, setup);
				File.WriteAllBytes(filename, memoryStream.ToArray());
				streamWriter.Close();
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
			return "OK";
		}
		/// <summary>
		/// device is replaced only after deserialization succeeds. On any failure, such as a
		/// missing file, it is left unchanged and the message is returned. Elements missing from
		/// the XML keep their field initializer values.
		/// </summary>
		public static string ReadXml(string filename, ref DeviceSetup device)
		{
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(DeviceSetup));
				using (FileStream fileStream = new FileStream(filename, FileMode.Open))
				{
					device = (DeviceSetup)xmlSerializer.Deserialize(fileStream);
				}
			}
			catch(Exception ex)
			{
				return ex.Message;
			}
			return "OK";
		}
		public class Window
		{
			public int Index;
			public int Layer;
			public string Label;
			public Size Size;
			public Point Position;
            		public Point ZoomPosition = new Point((int)ParamValue.UNINITIALIZED, (int)ParamValue.UNINITIALIZED);
            		public Size ZoomSize = new Size((int)ParamValue.UNINITIALIZED, (int)ParamValue.UNINITIALIZED);
			public int Input;
			public int AspectRatio = (int)ParamValue.UNINITIALIZED;
			public int ZoomAspectRatio = (int)ParamValue.UNINITIALIZED;
			public bool AspectEnable;
			public bool ZoomAspectEnable;
			public bool Freeze;
			public bool Blank;
			public int Image_Brightness = (int)ParamValue.UNINITIALIZED;
			public int Image_Contrast = (int)ParamValue.UNINITIALIZED;
			public int Image_Color = (int)ParamValue.UNINITIALIZED;
			public int Border_Blue = (int)ParamValue.UNINITIALIZED;
			public int Border_Green = (int)ParamValue.UNINITIALIZED;
			public int Border_Red = (int)ParamValue.UNINITIALIZED;
			public int Border_Thickness = (int)ParamValue.UNINITIALIZED;
			public int Image_Transparency = (int)ParamValue.UNINITIALIZED;
			public int Image_Sharpness = (int)ParamValue.UNINITIALIZED;
			public int Label_Mode = (int)ParamValue.UNINITIALIZED;
			public int Label_Position = (int)ParamValue.UNINITIALIZED;
			/// <summary>
			/// XmlSerializer needs this parameterless constructor to rebuild windows.
			/// </summary>
			public Window()
			{
			}
			public Window(int index, int layer, string label, Size size, Point position, int input)
			{
				this.Index = index;
				this.Layer = layer;
				this.Label = label;
				this.Size = size;
				this.Position = position;
				this.Input = input;
			}
			public bool Keyer_enable = false;
			public int Keyer_YMin = (int)ParamValue.UNINITIALIZED;
			public int Keyer_UMin = (int)ParamValue.UNINITIALIZED;
			public int Keyer_VMin = (int)ParamValue.UNINITIALIZED;
			public int Keyer_YMax = (int)ParamValue.UNINITIALIZED;
			public int Keyer_UMax = (int)ParamValue.UNINITIALIZED;
			public int Keyer_VMax = (int)ParamValue.UNINITIALIZED;
		}
		public class Input
		{
			public int Index;
			public string Label = string.Empty;
			public string Info = string.Empty;
			public string IconFileName = string.Empty;
			public int AnalogHDType;
			public int AnalogSDType;
			public int AnalogHDHorizontalStartPixel;
			public int AnalogHDVerticalStartLine;
			public int AnalogHDPhaseLatch;
			public int InputResolutionIndex;
			/// <summary>
			/// XmlSerializer needs this parameterless constructor to rebuild inputs.
			/// </summary>
			public Input()
			{
			}
			public Input(int index, string label, string iconFileName)
			{
				this.Index = index;
				this.Label = label;
				this.IconFileName = iconFileName;
			}
		}
	}
}
