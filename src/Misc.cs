/*
 * Extension helpers for System.Drawing: one shifts a color's red, green and blue channels by a
 * signed amount clamped to 0–255, the other switches a Graphics object to anti-aliased,
 * high-quality rendering.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

// ReSharper disable once CheckNamespace
namespace Bohr_Model_Generator
{
	internal static class Misc
	{
		/// <summary>
		/// Adds factor to each channel, so R=250 with factor 10 gives 255, and factor -300 gives 0;
		/// the result from FromArgb(r, g, b) is fully opaque.
		/// </summary>
		public static Color ChangeBrightness(this Color color, int factor)
		{
			var r = color.R + factor > 255 ? 255 : color.R + factor;
			var g = color.G + factor > 255 ? 255 : color.G + factor;
			var b = color.B + factor > 255 ? 255 : color.B + factor;
			// Sums below zero replace the value from the upper clamp above.
			r = color.R + factor < 0 ? 0 : r;
			g = color.G + factor < 0 ? 0 : g;
			b = color.B + factor < 0 ? 0 : b;

			if (r < 0)
				r = 0;
			if (g < 0)
				g = 0;
			if (b < 0)
				b = 0;

			return Color.FromArgb(r, g, b);
		}
		
		/// <summary>
		/// Sets anti-aliased, highest-quality drawing and text rendering.
		/// </summary>
		public static void SetHighestQuality(this Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.CompositingQuality = CompositingQuality.HighQuality;
			g.TextRenderingHint = TextRenderingHint.AntiAlias;
		}
	}
}
