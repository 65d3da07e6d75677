using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Bohr_Model_Generator
{
	internal partial class MainForm : Form
	{
		const string _ELEMENTS_FILE = "Elements.txt";
		
		private readonly BohrModel _model;
		private readonly Element[] _elements;
		
		public MainForm()
		{
			InitializeComponent();
			
			//the data file ships beside the exe
			_elements = LoadElements(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _ELEMENTS_FILE));
			_model = new BohrModel(_elements[0], 1000);
			
			elementList.Items.AddRange(_elements);
			propertyGrid.SelectedObject = _model;
			elementList.SelectedIndex = 0;
			
			formatBox.Items.AddRange(new object[] { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Gif });
			formatBox.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Reads one element a line: name, atomic number, shells split by spaces, atomic mass, symbol.
		/// </summary>
		internal static Element[] LoadElements(string path)
		{
			return File.ReadAllLines(path)
				.Select(line => line.Split(','))
				.Select(v => new Element(v[0], 
				                         int.Parse(v[1], CultureInfo.InvariantCulture), 
				                         v[2].Split(' ').Select(s => uint.Parse(s, CultureInfo.InvariantCulture)).ToArray(), 
				                         double.Parse(v[3], CultureInfo.InvariantCulture), 
				                         v[4]))
				.ToArray();
		}
		
		private void DrawPreview()
		{
			//the element setter recalculates the layout that some properties need
			_model.Element = (Element)elementList.SelectedItem;
			previewPanel.BackgroundImage = _model.GetDiagram();
			
			//the same bitmap comes back every time, so repaint it
			previewPanel.Invalidate();
		}
		
		private void elementList_SelectedIndexChanged(object sender, EventArgs e)
		{
			DrawPreview();
			propertyGrid.Refresh();
		}
		
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			DrawPreview();
		}
		
		private void exportButton_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog fbd = new FolderBrowserDialog())
			{
				if (fbd.ShowDialog() == DialogResult.OK)
					Export(fbd.SelectedPath);
			}
		}
		
		/// <summary>
		/// Saves every loaded element into folder/Diagrams with the current drawing options.
		/// </summary>
		internal void Export(string folder)
		{
			progressBar.Maximum = _elements.Length;
			progressBar.Value = 0;
			SetExporting(true);
			
			//the worker draws into the preview's bitmap on its own thread
			previewPanel.BackgroundImage = null;
			exportWorker.RunWorkerAsync(new DiagramExportParams(_model, _elements, folder, (ImageFormat)formatBox.SelectedItem));
		}
		
		private void SetExporting(bool exporting)
		{
			//the worker uses the model, so nothing may change it meanwhile
			elementList.Enabled = !exporting;
			propertyGrid.Enabled = !exporting;
			exportButton.Enabled = !exporting;
			cancelButton.Enabled = exporting;
		}
		
		private void cancelButton_Click(object sender, EventArgs e)
		{
			exportWorker.CancelAsync();
		}
		
		private void exportWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			progressBar.Value = e.ProgressPercentage;
		}
		
		private void exportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			SetExporting(false);
			
			//the worker left the last element in the model
			DrawPreview();
			propertyGrid.Refresh();
		}
	}
}
