namespace Bohr_Model_Generator
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.previewPanel = new Bohr_Model_Generator.ColorPanel();
			this.elementList = new System.Windows.Forms.ListBox();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// previewPanel
			// 
			this.previewPanel.BackColor = System.Drawing.SystemColors.Control;
			this.previewPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewPanel.Name = "previewPanel";
			// 
			// elementList
			// 
			this.elementList.Dock = System.Windows.Forms.DockStyle.Left;
			this.elementList.Name = "elementList";
			this.elementList.Width = 180;
			this.elementList.SelectedIndexChanged += new System.EventHandler(this.elementList_SelectedIndexChanged);
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Right;
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Width = 320;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(1000, 600);
			this.Controls.Add(this.previewPanel);
			this.Controls.Add(this.elementList);
			this.Controls.Add(this.propertyGrid);
			this.Name = "MainForm";
			this.Text = "Bohr Model Generator";
			this.ResumeLayout(false);
		}

		internal Bohr_Model_Generator.ColorPanel previewPanel;
		internal System.Windows.Forms.ListBox elementList;
		internal System.Windows.Forms.PropertyGrid propertyGrid;
	}
}
