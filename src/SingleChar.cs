/*
 * Holds one 8x8 character cell. Its pixels are read from an image as greyscale bytes and then
 * turned into a 0 to 1 coverage grid, optionally softened at the edges. From that grid an
 * Intensity summary is made and matched against a charset. Two loaders exist: one reads a
 * monochrome image directly, the other works from the current frame's converted and greyscale
 * images and treats background-coloured pixels as empty.
 */
using System.Collections.Generic;
using System.Drawing;

namespace C64VideoEditor
{
	public class SingleChar
	{
		public bool			enabled;
		public Intensity	intensity;
		public byte[,]		greyScaleData;
		public float[,]		antialiasedData;
		public int			originalIndex;
		public int			closestMatchIndex;

		private int testCount = 0;
		public SingleChar(int i)
        {
			this.intensity = new Intensity();
			this.originalIndex = i;
			this.greyScaleData = new byte[8,8];
			this.enabled = true;
		}

		// Charset data

		public void storeMonochromeData(System.Drawing.Image image, int x, int y, bool doAntialias, float antiAliasAmount, bool debug)
        {
			int imageXPos = (x * 8);
			int imageYPos = (y * 8);

			Form1.FastImageAccess fastImageAccess = new Form1.FastImageAccess();
			Bitmap b = (Bitmap)image;
			fastImageAccess.sourceBitmapData = b.LockBits(new System.Drawing.Rectangle(0, 0, b.Width, b.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, b.PixelFormat);
			fastImageAccess.bytesPerPixel = System.Drawing.Image.GetPixelFormatSize(b.PixelFormat) / 8;
			fastImageAccess.widthInBytes = fastImageAccess.sourceBitmapData.Width * fastImageAccess.bytesPerPixel;

			Color color = new Color();
			for( int j=0;j<8;j++)
            {
				for (int i = 0; i < 8; i++)
                {
					Form1.getPixel(imageXPos + i, imageYPos + j, fastImageAccess, ref color);
					greyScaleData[i, j] = color.R;
				}
            }
			createAntialiasVersion(doAntialias, antiAliasAmount);
			this.intensity.compute(this, 8, 8, debug);

			b.UnlockBits(fastImageAccess.sourceBitmapData);
		}

		/// <summary>
		/// Reads the frame selected by Form1.editingParamIndex. A pixel equal to backgroundColor
		/// becomes 0. Other pixels use the factor (brightness - 0.75) * 4, so brightness 1.0 gives
		/// 1 and 1.25 gives 2. Without greyscale, that factor cast to a byte is stored. With
		/// greyscale, palette colour 0 starts at 32 and any other colour starts at the greyscale
		/// image's red value, and the start is multiplied by the factor. For example, 200 at factor
		/// 2 becomes 255. Intensity is not recomputed here.
		/// </summary>
		public int storeMonochromeDataAndCalculateBrightnessFromC64RGB(bool UseGreyScale, Form1.ImageInfo imageInfo, int x, int y, bool doAntialias, float antiAliasAmount, Color backgroundColor, float brightness)
		{
			int dataValue = 0;

			int imageXPos = (x * 8);
			int imageYPos = (y * 8);

			testCount++;

			Form1.FastImageAccess fastImageAccessGrey = new Form1.FastImageAccess();
			Form1.FastImageAccess fastImageAccessRGB = new Form1.FastImageAccess();
			
			// origin image
			Bitmap bGrey = (Bitmap)(imageInfo.frameList[Form1.editingParamIndex].greyScaleImage);
			fastImageAccessGrey.sourceBitmapData = bGrey.LockBits(new System.Drawing.Rectangle(0, 0, bGrey.Width, bGrey.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, bGrey.PixelFormat);
			fastImageAccessGrey.bytesPerPixel = System.Drawing.Image.GetPixelFormatSize(bGrey.PixelFormat) / 8;
			fastImageAccessGrey.widthInBytes = fastImageAccessGrey.sourceBitmapData.Width * fastImageAccessGrey.bytesPerPixel;

			// c64 image
			Bitmap bRGB = (Bitmap)(imageInfo.frameList[Form1.editingParamIndex].c64Image);
			fastImageAccessRGB.sourceBitmapData = bRGB.LockBits(new System.Drawing.Rectangle(0, 0, bRGB.Width, bRGB.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, bRGB.PixelFormat);
			fastImageAccessRGB.bytesPerPixel = System.Drawing.Image.GetPixelFormatSize(bRGB.PixelFormat) / 8;
			fastImageAccessRGB.widthInBytes = fastImageAccessRGB.sourceBitmapData.Width * fastImageAccessRGB.bytesPerPixel;

			Color color = new Color();
			Color c64Color = new Color();
			for (int j = 0; j < 8; j++)
			{
				for (int i = 0; i < 8; i++)
				{
					Form1.getPixel(imageXPos + i, imageYPos + j, fastImageAccessRGB, ref c64Color);

					if (c64Color == backgroundColor )
					{
						greyScaleData[i, j] = 0;
					}
					else
					{
						float localBrightness = brightness;
						localBrightness -= 0.75f;
						localBrightness *= 4.0f;

						byte greyValue = (byte)localBrightness;
						if (UseGreyScale == true)
						{
							if (c64Color == Form1.c64RGBArray[0])
							{
								greyValue = 32;
							}
							else
							{
								Form1.getPixel(imageXPos + i, imageYPos + j, fastImageAccessGrey, ref color);
								greyValue = color.R;
							}
							// Factors above 1 can take the product past 255, so it stops at 255.
							greyValue = (byte)System.Math.Min(255f, greyValue * localBrightness);
						}
						greyScaleData[i, j] = greyValue;
					}
				}
			}
			createAntialiasVersion(doAntialias, antiAliasAmount);
			bRGB.UnlockBits(fastImageAccessRGB.sourceBitmapData);
			bGrey.UnlockBits(fastImageAccessGrey.sourceBitmapData);
			testCount--;
			return dataValue;
		}

		/// <summary>
		/// Any nonzero grey value counts as fully lit (1.0) and zero as empty, so only zero versus
		/// nonzero survives from the grey levels.
		/// </summary>
		public void createAntialiasVersion(bool doAntialias, float antiAliasAmount)
        {
			this.antialiasedData = new float[8, 8];
			for (int j = 0; j < 8; j++)
			{
				for (int i = 0; i < 8; i++)
				{
					if (this.greyScaleData[i, j] != 0)
					{
						this.antialiasedData[i, j] = 1.0f;
					}
					else
					{
						this.antialiasedData[i, j] = 0.0f;
					}
				}
			}
			if (doAntialias == true)
			{
				antialias(antiAliasAmount);
			}
		}

		/// <summary>
		/// Works in place, scanning rows top to bottom. Each pixel at exactly 1.0 writes
		/// antiAliasAmount into its empty up, down, left and right neighbours. An amount of 1.0
		/// makes those written neighbours count as lit when the scan reaches them, while an amount
		/// of 0 leaves the grid unchanged.
		/// </summary>
		public void antialias(float antiAliasAmount)
        {
			for (int j = 0; j < 8; j++)
			{
				for (int i = 0; i < 8; i++)
				{
					if (this.antialiasedData[i, j] == 1.0f)
					{
						if (checkSurrounding(i - 1, j) == true)
                        {
							this.antialiasedData[i-1, j] = antiAliasAmount;
						}
						if (checkSurrounding(i + 1, j) == true)
						{
							this.antialiasedData[i + 1, j] = antiAliasAmount;
						}
						if (checkSurrounding(i, j - 1) == true)
						{
							this.antialiasedData[i, j - 1] = antiAliasAmount;
						}
						if (checkSurrounding(i, j + 1) == true)
						{
							this.antialiasedData[i, j + 1] = antiAliasAmount;
						}
					}
				}
			}
		}

		/// <summary>
		/// True only for a position inside the 8x8 grid whose value is exactly 0, so edges and
		/// already-softened pixels are never overwritten.
		/// </summary>
		public bool checkSurrounding(int x, int y)
        {
			if( (x < 0) ||
				(x > 7) ||
				(y < 0) ||
				(y > 7) )
            {
				return false;
            }

			if (this.antialiasedData[x, y] == 0.0f)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Recomputes this cell's intensity before comparing. Charset entries are compared using
		/// whatever intensity they last stored, which is all zeros if it was never computed.
		/// </summary>
		public int findClosestIntensity(List<SingleChar> charsetList, bool debug)
		{
			this.intensity.compute(this, 8, 8, debug);
			return this.intensity.findClosestIntensity(this, charsetList);
		}
	}
}
