/*
 * Declares the data types shared across the editor. They cover per-frame conversion settings that
 * System.Text.Json can write, the images each frame holds, the project file root and a small
 * holder for locked bitmap access. An ImageInfo always starts with one frame. Each new
 * ImageInfoFrame is given default settings whose palette is copied from the static c64RGBArray, so
 * that array should be filled before frames are created. Character grids everywhere are 40 outer
 * arrays of 25 ints, indexed [column][row].
 */
namespace C64VideoEditor
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Security.Cryptography;
	using System.Windows.Forms;
	using System.Text.Json;


	public partial class Form1 : Form
	{
		/// <summary>
		/// Selects which entry of ImageInfo.frameList the character routines in SingleChar read
		/// their greyscale and palette images from; it must be a valid index into that list.
		/// </summary>
		public static int			editingParamIndex = 0;

		/// <summary>
		/// Holds a bitmap locked with LockBits together with its bytes per pixel and row width in
		/// bytes, so pixel reads can work out byte offsets; the caller must unlock sourceBitmapData
		/// when done.
		/// </summary>
		public class FastImageAccess
		{
			public System.Drawing.Imaging.BitmapData	sourceBitmapData;
			public int									bytesPerPixel;
			public int									widthInBytes;
		}

		/// <summary>
		/// Per-frame conversion settings, written as public get/set properties so System.Text.Json
		/// can serialize and deserialize them.
		/// </summary>
		public class ImageInfoParameters_JSON
		{
			public string             imageFilePath { get; set; }
			public float weightR { get; set; }
			public float weightG { get; set; }
			public float weightB { get; set; }
			public float weightBrightness { get; set; }
			public float brightness { get; set; }
			public bool singleColourEnabled { get; set; }
			public bool moreCharsEnabled { get; set; }
			public bool useLowerCaseFlag { get; set; }
			public bool HSVToRGBFlag { get; set; }
			public float antialiasAmount { get; set; }
			public Rectangle selectRegion { get; set; }
			public int backgroundColorIndex { get; set; }
			public int borderColorIndex { get; set; }
			public int[]              colorRemapIndexArray { get; set; }
			public int[][]            charColorIndexArray { get; set; }
			public int[][]            charIndexArray { get; set; }
			public uint xDisplayOffset { get; set; }
			public uint yDisplayOffset { get; set; }
			public byte[]             paletteTargetColoursR { get; set; }
			public byte[]             paletteTargetColoursG { get; set; }
			public byte[]             paletteTargetColoursB { get; set; }

			/// <summary>
			/// Sizes every array so a fresh object is usable without loading: 16 palette entries
			/// per channel, a 40 by 25 character grid, and a colour remap where each index n maps
			/// to itself (for example entry 5 holds 5).
			/// </summary>
			public ImageInfoParameters_JSON()
			{
				this.paletteTargetColoursR = new byte[16];
				this.paletteTargetColoursG = new byte[16];
				this.paletteTargetColoursB = new byte[16];
				this.charColorIndexArray = new int[40][];
				this.charIndexArray = new int[40][];
				this.colorRemapIndexArray = new int[16];
				for( int n = 0; n < 16; n++)
                {
					this.colorRemapIndexArray[n] = n;
				}
				for (int i = 0; i < 40; i++)
				{
					this.charColorIndexArray[i] = new int[25];
					this.charIndexArray[i] = new int[25];
				}
			}
		}

		/// <summary>
		/// Sixteen palette colours; ImageInfoFrame.addParameters copies their channels into each
		/// frame's palette targets, and SingleChar compares pixels against entry 0.
		/// </summary>
		public static Color[] c64RGBArray = new Color[16];

		/// <summary>
		/// Wraps one settings object, created with the settings constructor's defaults.
		/// </summary>
		public class ImageInfoParameters
		{
			public ImageInfoParameters_JSON json;

			public ImageInfoParameters()
			{
				this.json = new ImageInfoParameters_JSON();
			}
		}

		/// <summary>
		/// One frame: its source, greyscale, converted, character-screen and colour images plus its
		/// settings.
		/// </summary>
		public class ImageInfoFrame
		{
			public System.Drawing.Image selectedImage;
			public System.Drawing.Image greyScaleImage;
			public System.Drawing.Image	c64Image;
			public System.Drawing.Image	charScreenImage;
			public System.Drawing.Image colorsImage;
			public ImageInfoParameters_JSON parameters;

			/// <summary>
			/// The settings built first are replaced straight away by addParameters, which supplies
			/// the working defaults.
			/// </summary>
			public ImageInfoFrame()
			{
				this.parameters = new ImageInfoParameters_JSON();
				this.addParameters();
			}

			/// <summary>
			/// Builds a new settings object with unit colour weights, brightness 0.75, antialiasing
			/// off, extra characters on and palette targets taken from c64RGBArray. If that array
			/// is unfilled, its entries are default colours and every channel becomes 0.
			/// </summary>
			public void addParameters()
			{
				ImageInfoParameters_JSON p = new ImageInfoParameters_JSON();

				p.weightR = 1.0f;
				p.weightG = 1.0f;
				p.weightB = 1.0f;
				p.weightBrightness = 1.0f;
				p.brightness = 0.75f;
				p.antialiasAmount = 0.0f;
				p.singleColourEnabled = false;
				p.moreCharsEnabled = true;
				p.useLowerCaseFlag = false;
				p.HSVToRGBFlag = true;

				p.xDisplayOffset = 0;
				p.yDisplayOffset = 0;

				p.backgroundColorIndex = 0;
				p.borderColorIndex = 0;
				for (int i=0;i<16;i++)
                {
					p.paletteTargetColoursR[i] = c64RGBArray[i].R;
					p.paletteTargetColoursG[i] = c64RGBArray[i].G;
					p.paletteTargetColoursB[i] = c64RGBArray[i].B;
				}
				this.parameters = p;
			}

			/// <summary>
			/// Copies the scalar settings, selection rectangle, file path, colour indices and the
			/// 16 palette entries element by element into a new object, so later edits to
			/// sourceParams do not reach this frame. The remap and character grids keep the new
			/// object's constructor defaults.
			/// </summary>
			public void addParameters(ImageInfoParameters_JSON sourceParams)
			{
				ImageInfoParameters_JSON p = new ImageInfoParameters_JSON();

				p.weightR = sourceParams.weightR;
				p.weightG = sourceParams.weightG;
				p.weightB = sourceParams.weightB;
				p.weightBrightness = sourceParams.weightBrightness;
				p.brightness = sourceParams.brightness;
				p.singleColourEnabled = sourceParams.singleColourEnabled;
				p.moreCharsEnabled = sourceParams.moreCharsEnabled;
				p.useLowerCaseFlag = sourceParams.useLowerCaseFlag;
				p.HSVToRGBFlag = sourceParams.HSVToRGBFlag;
				p.antialiasAmount = sourceParams.antialiasAmount;
				p.selectRegion = new Rectangle(sourceParams.selectRegion.Location, sourceParams.selectRegion.Size);

				p.xDisplayOffset = sourceParams.xDisplayOffset;
				p.yDisplayOffset = sourceParams.yDisplayOffset;

				p.imageFilePath = sourceParams.imageFilePath;

				p.backgroundColorIndex = sourceParams.backgroundColorIndex;
				p.borderColorIndex = sourceParams.borderColorIndex;
				for (int i = 0; i < 16; i++)
				{
					p.paletteTargetColoursR[i] = sourceParams.paletteTargetColoursR[i];
					p.paletteTargetColoursG[i] = sourceParams.paletteTargetColoursG[i];
					p.paletteTargetColoursB[i] = sourceParams.paletteTargetColoursB[i];
				}
				this.parameters = p;
			}
		}

		/// <summary>
		/// Character grids for the final image, each 40 columns of 25 entries.
		/// </summary>
		public class ImageInfo_JSON
		{
			public int[][] test { get; set; }
			public int[][] charColorIndexArray { get; set; }
			public int[][] charIndexArray { get; set; }

			public ImageInfo_JSON()
			{
				this.test = new int[40][];
				for (int j = 0; j < 40; j++)
				{
					this.test[j] = new int[25];
				}

				this.charColorIndexArray = new int[40][];
				this.charIndexArray = new int[40][];
				for (int j = 0; j < 40; j++)
				{
					this.charColorIndexArray[j] = new int[25];
					this.charIndexArray[j] = new int[25];
				}
			}
		}

		public class FinalImageInfo
		{
			public ImageInfo_JSON json;

			public FinalImageInfo()
			{
				this.json = new ImageInfo_JSON();
			}
		}

		/// <summary>
		/// An image with its file name, palette choice and list of frames; currentFrame starts at
		/// 0.
		/// </summary>
		public class ImageInfo
		{
			public bool usePlus4Palette;
			public string filename;
			public int currentFrame;
			public List<ImageInfoFrame> frameList;
			public System.Drawing.Image image;

			/// <summary>
			/// Appends a frame holding clones of the source frame's converted, greyscale and
			/// selected images, so either frame can be drawn on without changing the other. The new
			/// frame gets default settings rather than the source's, and all three source images
			/// must be non-null.
			/// </summary>
			public void addFrame( ImageInfoFrame sourceFrame)
            {
				ImageInfoFrame n = new ImageInfoFrame();
				n.c64Image = (Image)sourceFrame.c64Image.Clone();
				n.greyScaleImage = (Image)sourceFrame.greyScaleImage.Clone();
				n.selectedImage = (Image)sourceFrame.selectedImage.Clone();

				frameList.Add(n);
            }

			/// <summary>
			/// Starts with one default frame so index 0 is always present.
			/// </summary>
			public ImageInfo()
			{
				this.currentFrame = 0;
				this.frameList = new List<ImageInfoFrame>();
				ImageInfoFrame f = new ImageInfoFrame();
				this.frameList.Add(f);
			}
		}

		public class Vector3
		{
			public Vector3(double a, double b, double c)
			{
				this.v1 = a;
				this.v2 = b;
				this.v3 = c;
			}
			public double	v1;
			public double	v2;
			public double	v3;
		}

		/// <summary>
		/// Root of the saved project: version and platform strings plus one settings object per
		/// frame.
		/// </summary>
		public class JSONProject
		{
			public string version { get; set; }
			public string platform { get; set; }
			public List<ImageInfoParameters_JSON> imageInfoList { get; set; }
		}

		private class yPbPr
		{
			public Color c;
			public int r;
			public int g;
			public int b;
		}

		/// <summary>
		/// Delegate shape for a method taking a control and the text to put on it.
		/// </summary>
		private delegate void SetTextCallback( Control ctrl, string text);
	}
}
