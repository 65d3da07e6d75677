using System;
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
		
		public MainForm()
		{
			InitializeComponent();
			
			//the data file ships beside the exe
			Element[] elements = LoadElements(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _ELEMENTS_FILE));
			_model = new BohrModel(elements[0], 1000);
			
			elementList.Items.AddRange(elements);
			propertyGrid.SelectedObject = _model;
			elementList.SelectedIndex = 0;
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
	}
}
