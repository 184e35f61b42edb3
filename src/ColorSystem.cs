using System;
using System.Drawing;

namespace DvmCvsViewer
{
	/// <summary>
	/// Contains methods for generating colors.
	/// </summary>
	class ColorSystem
	{
		/// <summary>
		/// Creates a ColorSystem.
		/// </summary>
		/// <param name="count">The number of colors.</param>
		public ColorSystem(int count)
		{
			this.count = count;
		}
		private int count;
		/// <summary>
		/// Calculates a certain number of colors that can be differentiated from each other.
		/// </summary>
		/// <returns>An array containing the colors.</returns>
		public Color[] GenerateColors()
		{
			Color[] colors = new Color[count];
			if (count > 0)
			{	
				// 320 / count is integer division, so the hue step is whole degrees, e.g. count 3
				// gives 106.
				double f = 320 / count;
				double val = 1;
				for (int i = 0; i < count; i++)
				{
					double col = f * i;
					// Hues are pushed past two bands to keep neighbouring colours apart, e.g. with
					// count 4, 80 becomes 110 and 160 becomes 220.
					if (col > 50) col += 30;
					if (col > 120) col += 30;
					// The highest hue is below 380, so h never exceeds 6, which shares the red
					// sector with 0.
					int h = (int)Math.Floor(col / 60);
					double f1 = col / 60 - h;
					double p = 0;
					double q = val * (1 - f1);
					double t = val * (1 - (1 - f1));
					double r, g, b;
					switch (h)
					{
						case 0:
						case 6:
							r = val;
							g = t;
							b = p;
							break;
						case 1:
							r = q;
							g = val;
							b = p;
							break;
						case 2:
							r = p;
							g = val;
							b = t;
							break;
						case 3:
							r = p;
							g = q;
							b = val;
							break;
						case 4:
							r = t;
							g = p;
							b = val;
							break;
						case 5:
							r = val;
							g = p;
							b = q;
							break;
						default:
							r = g = b = 1;
							break;
					}
					r = r * 255;
					g = g * 255;
					b = b * 255;
					colors[i] = Color.FromArgb((int)r, (int)g, (int)b);
					// Each later colour is slightly darker; brightness stays above 0.5, e.g. count
					// 4 steps 1, 0.875, 0.75, 0.625.
					val = val - 0.5 / count;
				}
			}
			return colors;
		}

	}
}
