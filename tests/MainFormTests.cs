using System;
using System.Drawing;
using System.IO;
using Bohr_Model_Generator;
using Xunit;

namespace BohrModelGenerator.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void DataFileLoadsAllElementsWithTheirElectrons()
		{
			Element[] elements = MainForm.LoadElements(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Elements.txt"));

			Assert.Equal(118, elements.Length);
			for (int i = 0; i < elements.Length; ++i)
			{
				Assert.Equal(i + 1, elements[i].AtomicNumber);
				Assert.Equal((uint)(i + 1), elements[i].GetTotalElectrons);
			}
			Assert.Equal("Gold Au", elements[78].ToString());
			Assert.Equal(new uint[] { 2, 8, 18, 32, 18, 1 }, elements[78].Shells);
			Assert.Equal(196.97, elements[78].AtomicMass);
		}

		[Fact]
		public void StartsWithPreviewAndDrawsTheSelectedElement()
		{
			using (var form = new MainForm())
			{
				var model = (BohrModel)form.propertyGrid.SelectedObject;
				var preview = (Bitmap)form.previewPanel.BackgroundImage;

				Assert.Equal(118, form.elementList.Items.Count);
				Assert.Same(form.elementList.Items[0], model.Element);
				//hydrogen leaves the north point of gold's first shell, radius 137, empty
				Assert.Equal(Color.White.ToArgb(), preview.GetPixel(500, 363).ToArgb());

				form.elementList.SelectedIndex = 78;

				Assert.Same(form.elementList.Items[78], model.Element);
				Assert.Equal(Color.Red.ToArgb(), preview.GetPixel(500, 363).ToArgb());
			}
		}
	}
}
