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
			this.exportPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.exportButton = new System.Windows.Forms.Button();
			this.formatBox = new System.Windows.Forms.ComboBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.cancelButton = new System.Windows.Forms.Button();
			this.exportWorker = new Bohr_Model_Generator.DiagramExportWorker();
			this.exportPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// previewPanel
			// 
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
			// exportPanel
			// 
			this.exportPanel.AutoSize = true;
			this.exportPanel.Controls.Add(this.exportButton);
			this.exportPanel.Controls.Add(this.formatBox);
			this.exportPanel.Controls.Add(this.progressBar);
			this.exportPanel.Controls.Add(this.cancelButton);
			this.exportPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.exportPanel.Name = "exportPanel";
			// 
			// exportButton
			// 
			this.exportButton.Name = "exportButton";
			this.exportButton.Text = "Export";
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			// 
			// formatBox
			// 
			this.formatBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.formatBox.Name = "formatBox";
			// 
			// progressBar
			// 
			this.progressBar.Name = "progressBar";
			this.progressBar.Width = 400;
			// 
			// cancelButton
			// 
			this.cancelButton.Enabled = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// exportWorker
			// 
			this.exportWorker.WorkerReportsProgress = true;
			this.exportWorker.WorkerSupportsCancellation = true;
			this.exportWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.exportWorker_ProgressChanged);
			this.exportWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.exportWorker_RunWorkerCompleted);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(1000, 600);
			this.Controls.Add(this.previewPanel);
			this.Controls.Add(this.elementList);
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.exportPanel);
			this.Name = "MainForm";
			this.Text = "Bohr Model Generator";
			this.exportPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal Bohr_Model_Generator.ColorPanel previewPanel;
		internal System.Windows.Forms.ListBox elementList;
		internal System.Windows.Forms.PropertyGrid propertyGrid;
		private System.Windows.Forms.FlowLayoutPanel exportPanel;
		internal System.Windows.Forms.Button exportButton;
		internal System.Windows.Forms.ComboBox formatBox;
		internal System.Windows.Forms.ProgressBar progressBar;
		internal System.Windows.Forms.Button cancelButton;
		private Bohr_Model_Generator.DiagramExportWorker exportWorker;
	}
}
