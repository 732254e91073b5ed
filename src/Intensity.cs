/*
 * Summarises an 8x8 character as five weighted sums: left, right, upper and lower bands and a
 * centre block. Each sum is scaled by 256 over the pixel count. Characters are matched by the
 * smallest total absolute difference of these sums. compute must run on both sides of a comparison
 * before findClosestIntensity.
 */
using System;
using System.Collections.Generic;

namespace C64VideoEditor
{
	public class Intensity
    {
		private int		c;
		private float	il;
		private float	ir;
		private float	iu;
		private float	id;
		private float   ic;

		public Intensity()
        {
			this.c = 0;
			reset();
		}

		private void reset()
        {
			this.il = 0;
			this.ir = 0;
			this.iu = 0;
			this.id = 0;
			this.ic = 0;
		}

		/// <summary>
		/// For xs = ys = 8 the band limits are xc = yc = 2 and xe = ye = 6. Left sums columns 0 to
		/// 2, right columns 6 to 7, up rows 0 to 2, down rows 6 to 7, and the centre is columns and
		/// rows 2 to 6. Only the 8x8 antialiased data is read, whatever xs and ys are. With debug
		/// set, column 0 counts as full and every other column as empty.
		/// </summary>
		public void compute(SingleChar sc, int xs, int ys, bool debug)
        {
			int xc = xs >> 2;
			int yc = ys >> 2;
			int xe = xs - xc;
			int ye = ys - yc;

			reset();
			for (int j = 0; j < 8; j++)
			{
				for (int i = 0; i < 8; i++)
				{
					float data = sc.antialiasedData[i, j];
					data *= 255;

					if (debug == true)
					{
						if (i < 1)
						{
							data = 255;
						}
						else
						{
							data = 0;
						}
					}

					if (i <= xc)
					{
						this.il += data;
					}
					if (i >= xe)
					{
						this.ir += data;
					}

					if (j <= yc)
					{
						this.iu += data;
					}
					if (j >= ye)
					{
						this.id += data;
					}

					if ( (i >= xc) && (i <= xe) && (j >= yc) && (j <= ye))
                    {
						this.ic += data;
					}
				}
			}

			float pixelCount = xs * ys;
			this.il = this.il * 256 / pixelCount;
			this.ir = this.ir * 256 / pixelCount;
			this.iu = this.iu * 256 / pixelCount;
			this.id = this.id * 256 / pixelCount;
			this.ic = this.ic * 256 / pixelCount;
		}

		/// <summary>
		/// Truncates each sum to int before differencing. Ties keep the earlier index, because only
		/// a strictly smaller error replaces the best. An empty list returns 0.
		/// </summary>
		public int findClosestIntensity(SingleChar sc, List<SingleChar> charsetList)
		{
			int i;
			int result = 0;
			int error;
			int errorMin = -1;

			for (i = 0; i < charsetList.Count; i++)
			{
				error = Math.Abs((int)charsetList[i].intensity.il - (int)sc.intensity.il);
				error += Math.Abs((int)charsetList[i].intensity.ir - (int)sc.intensity.ir);
				error += Math.Abs((int)charsetList[i].intensity.iu - (int)sc.intensity.iu);
				error += Math.Abs((int)charsetList[i].intensity.id - (int)sc.intensity.id);
				error += Math.Abs((int)charsetList[i].intensity.ic - (int)sc.intensity.ic);

				if( (errorMin < 0) || (errorMin > error) )
                {
					errorMin = error;
					result = i;
				}
            }
			return result;
		}
	}
}
