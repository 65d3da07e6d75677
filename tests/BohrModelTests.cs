using System.Drawing;
using Bohr_Model_Generator;
using Xunit;

namespace BohrModelGenerator.Tests
{
	public class BohrModelTests
	{
		//boron at 1000 px: nucleus 140, electron 125, orbit spacing (1000 - 140 - 125 - 25) / 2 = 355
		static BohrModel Boron()
		{
			var model = new BohrModel(new Element("Boron", 5, new uint[] { 2, 3 }, 10.81, "B"), 1000);
			model.BackColor = Color.Blue;
			model.NucleusColor = Color.Green;
			model.ElectronColor1 = Color.Yellow;
			model.ElectronColor2 = Color.Magenta;
			return model;
		}

		[Fact]
		public void DiagramDrawsBackgroundNucleusAndElectronsInPlace()
		{
			using (var model = Boron())
			{
				Bitmap bm = model.GetDiagram();

				Assert.Equal(1000, bm.Width);
				Assert.Equal(Color.Blue.ToArgb(), bm.GetPixel(0, 0).ToArgb());
				//inside the nucleus, below the caption and above its outline
				Assert.Equal(Color.Green.ToArgb(), bm.GetPixel(500, 555).ToArgb());
				//first shell radius (140 + 355) / 2 = 247, second (140 + 710) / 2 = 425
				Assert.Equal(Color.Yellow.ToArgb(), bm.GetPixel(500, 253).ToArgb());
				Assert.Equal(Color.Magenta.ToArgb(), bm.GetPixel(500, 75).ToArgb());
				Assert.NotEqual(Color.Magenta.ToArgb(), bm.GetPixel(500, 925).ToArgb());
			}
		}

		[Fact]
		public void SymbolSectionDashedAndGradientOptionsDraw()
		{
			using (var model = Boron())
			{
				model.NucleusType = Nucleus.Symbol;
				model.UseSectionOrbits = true;
				model.DashOrbits = true;
				model.UseGradientForElectrons = true;
				//the element setter recalculates the layout
				model.Element = model.Element;
				Bitmap bm = model.GetDiagram();

				//the left stroke of the symbol "B", where the info caption leaves the nucleus bare
				Assert.Equal(Color.Black.ToArgb(), bm.GetPixel(465, 500).ToArgb());
				//the extra inner ring of sections, radius (140 + 311 - 188) / 2 = 131, is dashed
				Assert.Equal(Color.Black.ToArgb(), bm.GetPixel(500, 369).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bm.GetPixel(523, 371).ToArgb());
				//section spacing 311 puts the first electron at radius 225; its gradient darkens outward
				Assert.Equal(Color.Yellow.ToArgb(), bm.GetPixel(500, 275).ToArgb());
				Assert.InRange(bm.GetPixel(500, 235).R, 1, 254);
			}
		}

		[Fact]
		public void DimensionsBelowSixteenBecomeSixteen()
		{
			using (var model = Boron())
			{
				model.Dimensions = 5;

				Assert.Equal(16, model.Dimensions);
				Assert.Equal(16, model.GetDiagram().Width);
			}
		}
	}
}
