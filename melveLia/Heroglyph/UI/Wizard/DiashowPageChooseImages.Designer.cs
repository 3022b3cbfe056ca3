namespace melveLia.Heroglyph.UI.Wizard
{
	partial class DiashowPageChooseImages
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
			this.wizardPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.statusLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.loadImageButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.imageListView = new melveLia.UI.Controls.ImageListViewControl();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).BeginInit();
			this.wizardPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardPanel
			// 
			this.wizardPanel.Controls.Add(this.statusLabel);
			this.wizardPanel.Controls.Add(this.loadImageButton);
			this.wizardPanel.Controls.Add(this.imageListView);
			this.wizardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPanel.Location = new System.Drawing.Point(0, 0);
			this.wizardPanel.Name = "wizardPanel";
			this.wizardPanel.Size = new System.Drawing.Size(326, 198);
			this.wizardPanel.TabIndex = 0;
			// 
			// statusLabel
			// 
			this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.statusLabel.AutoSize = false;
			this.statusLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
			this.statusLabel.Location = new System.Drawing.Point(192, 169);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(131, 20);
			this.statusLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
			this.statusLabel.TabIndex = 2;
			this.statusLabel.Values.Text = "Status";
			// 
			// loadImageButton
			// 
			this.loadImageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.loadImageButton.AutoSize = true;
			this.loadImageButton.Location = new System.Drawing.Point(3, 169);
			this.loadImageButton.Name = "loadImageButton";
			this.loadImageButton.Size = new System.Drawing.Size(183, 26);
			this.loadImageButton.TabIndex = 1;
			this.loadImageButton.Values.Image = melveLia.Heroglyph.UI.Properties.Resources.Images16;
			this.loadImageButton.Values.Text = "Insert Image...";
			this.loadImageButton.Click += new System.EventHandler(this.loadImageButton_Click);
			// 
			// imageListView
			// 
			this.imageListView.AllowDelImage = true;
			this.imageListView.AllowDropFiles = true;
			this.imageListView.AllowImageMoving = true;
			this.imageListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.imageListView.BackColor = System.Drawing.Color.FromArgb(221, 224, 227);
			this.imageListView.DropHereText = "Bilder hier ablegen";
			this.imageListView.ForeColor = System.Drawing.Color.Black;
			this.imageListView.LabelEdit = true;
			this.imageListView.LargeImageSize = new System.Drawing.Size(120, 80);
			this.imageListView.Location = new System.Drawing.Point(3, 3);
			this.imageListView.Name = "imageListView";
			this.imageListView.Size = new System.Drawing.Size(320, 160);
			this.imageListView.TabIndex = 0;
			this.imageListView.ClickBlank += new System.EventHandler(this.imageListView_ClickBlank);
			this.imageListView.LoadImage += new System.EventHandler<melveLia.UI.Picture.ImageLoadEventArgs>(this.imageListView_LoadImage);
			this.imageListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.imageListView_DragEnter);
			this.imageListView.LoadableImage += new System.EventHandler<melveLia.UI.Picture.ImageLoadableEventArgs>(this.imageListView_LoadableImage);
			this.imageListView.DoubleClickBlank += new System.EventHandler(this.imageListView_ClickBlank);
			this.imageListView.ImagesChanged += new System.EventHandler(this.imageListView_ImagesChanged);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.RestoreDirectory = true;
			// 
			// DiashowPageChooseImages
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.wizardPanel);
			this.Name = "DiashowPageChooseImages";
			this.Size = new System.Drawing.Size(326, 198);
			this.Load += new System.EventHandler(this.DiashowPageChooseImages_Load);
			((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).EndInit();
			this.wizardPanel.ResumeLayout(false);
			this.wizardPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		
		private ComponentFactory.Krypton.Toolkit.KryptonPanel wizardPanel;
		private melveLia.UI.Controls.ImageListViewControl imageListView;
		private ComponentFactory.Krypton.Toolkit.KryptonButton loadImageButton;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel statusLabel;
	}
}
