/*
 * Exports one image per element into a Diagrams folder under the chosen directory, on a background
 * thread. DiagramExportParams brings in the model, elements, directory and format through the work
 * argument. Each element is loaded into the shared model, drawn, saved as its name plus the format
 * extension, and reported. When not cancelled, the worker announces completion and opens the
 * folder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Bohr_Model_Generator
{
	class DiagramExportWorker : BackgroundWorker
	{
		const string _SUB_DIR = "Diagrams";
		
		protected override void OnDoWork(DoWorkEventArgs e)
		{
			base.OnDoWork(e);
			
			int count = 0;
			DiagramExportParams p = (DiagramExportParams)e.Argument;
			
			//get extension of format
			string ext = "." + p.Format.ToString().ToLower();
			
			//create directory
			string dir = Path.Combine(p.Directory, _SUB_DIR) + Path.DirectorySeparatorChar;
				
			if (!Directory.Exists(dir))
			{
				try
				{
					Directory.CreateDirectory(dir);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, 
					                Application.ProductName, 
					                MessageBoxButtons.OK, 
					                MessageBoxIcon.Error);
			
					CancelAsync();
					return;
				}
			}
			
			foreach (Element el in p.Elements)
			{
				//check cancel
				if (CancellationPending)
					break;
				
				// The bitmap is the model's shared one, so it is saved before the next element
				// redraws it; the last element stays loaded afterwards.
				p.Model.Element = el;
				Bitmap bm = p.Model.GetDiagram();
				
				string filename = dir + el.Name + ext;
				
				try
				{
					bm.Save(filename, p.Format);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, 
					                Application.ProductName, 
					                MessageBoxButtons.OK, 
					                MessageBoxIcon.Error);
				}
				
				// A failed save is still counted, so the progress value is elements attempted
				// rather than files written.
				++count;
				ReportProgress(count);
			}

			if (!CancellationPending)
			{
				MessageBox.Show("Exporting Finished!", 
				                Application.ProductName, 
				                MessageBoxButtons.OK, 
				                MessageBoxIcon.Information);
				
				try
				{
					Process.Start(dir);
				}
				catch (Win32Exception)
				{
				}
			}
		}
	}
	
	class DiagramExportParams
	{
		public BohrModel Model { get; private set; }
		public Element[] Elements { get; private set; }
		public string Directory { get; private set; }
		public ImageFormat Format { get; private set; }
		
		public DiagramExportParams(BohrModel model, Element[] elements, string dir, ImageFormat format)
		{
			Model = model;
			Elements = elements;
			Directory = dir;
			Format = format;
			
		}
	}
}
