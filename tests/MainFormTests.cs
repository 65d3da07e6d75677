/*
 * Checks that the element data file loads fully, that the form previews the chosen element, and
 * that export writes one image per element, reports a folder it cannot create, and stops on
 * cancel. Each test builds a real form and drives it as a user would. The export tests share a
 * helper that pumps the message loop until the export button is enabled again, closing and
 * counting the message boxes that appear on the way.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
			// Elements must come in atomic-number order, and each neutral atom carries as many
			// electrons as its number.
			for (int i = 0; i < elements.Length; ++i)
			{
				Assert.Equal(i + 1, elements[i].AtomicNumber);
				Assert.Equal((uint)(i + 1), elements[i].GetTotalElectrons);
			}
			// Index 78 is atomic number 79, gold, whose shells sum to 2+8+18+32+18+1 = 79.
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

				// The model and bitmap were read before this change, so the selection must update
				// that same model and redraw that same bitmap.
				form.elementList.SelectedIndex = 78;

				Assert.Same(form.elementList.Items[78], model.Element);
				Assert.Equal(Color.Red.ToArgb(), preview.GetPixel(500, 363).ToArgb());
			}
		}

		[Fact]
		public void ExportWritesOneImagePerElementIntoDiagrams()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			using (var form = new MainForm())
			{
				((BohrModel)form.propertyGrid.SelectedObject).Dimensions = 32;
				form.formatBox.SelectedItem = ImageFormat.Gif;

				//one message box: "Exporting Finished!"
				Assert.Equal(1, ExportAndAnswer(form, folder));
				// A full run leaves the progress bar at the element count, 118.
				Assert.Equal(118, form.progressBar.Value);
				Assert.Equal(118, Directory.GetFiles(Path.Combine(folder, "Diagrams")).Length);
				foreach (Element el in form.elementList.Items)
				{
					using (var image = Image.FromFile(Path.Combine(folder, "Diagrams", el.Name + ".gif")))
					{
						Assert.Equal(ImageFormat.Gif, image.RawFormat);
						Assert.Equal(32, image.Width);
					}
				}
			}
			Directory.Delete(folder, true);
		}

		[Fact]
		public void ExportIntoAFolderThatCannotBeMadeReportsAndWritesNothing()
		{
			//a file stands where the folder would be
			string file = Path.GetTempFileName();
			using (var form = new MainForm())
			{
				//one message box: the error, and no "Exporting Finished!"
				Assert.Equal(1, ExportAndAnswer(form, file));
				// Progress never moved, and the blocking temp file, created empty, was not written
				// to.
				Assert.Equal(0, form.progressBar.Value);
				Assert.True(File.Exists(file));
				Assert.Equal(0, new FileInfo(file).Length);
			}
			File.Delete(file);
		}

		[Fact]
		public void CancelStopsTheExportPartWay()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			using (var form = new MainForm())
			{
				//a button clicks only while it is shown
				form.Show();

				//no "Exporting Finished!" after a cancel
				Assert.Equal(0, ExportAndAnswer(form, folder, true));
				// Cancel is clicked right after starting, so anywhere from none to all but one
				// image may exist.
				Assert.InRange(Directory.GetFiles(Path.Combine(folder, "Diagrams")).Length, 0, 117);
				Assert.True(form.elementList.Enabled);
			}
			Directory.Delete(folder, true);
		}

		//runs the form's export, closes each message box the worker shows and counts them
		static int ExportAndAnswer(MainForm form, string folder, bool cancel = false)
		{
			int boxes = 0;
			// A stuck export fails the assertion below after two minutes instead of hanging the
			// test run.
			DateTime end = DateTime.Now.AddMinutes(2);

			form.Export(folder);
			if (cancel)
				form.cancelButton.PerformClick();
			// DoEvents lets worker events and message boxes run on this thread while the loop
			// waits.
			while (!form.exportButton.Enabled && DateTime.Now < end)
			{
				Application.DoEvents();
				// ToArray takes a snapshot, because closing a box changes the open-forms
				// collection during enumeration.
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
				{
					++boxes;
					// Close goes through Invoke so it runs on the thread that owns the box.
					box.Invoke((Action)box.Close);
				}
			}
			Assert.True(form.exportButton.Enabled);
			return boxes;
		}
	}
}
