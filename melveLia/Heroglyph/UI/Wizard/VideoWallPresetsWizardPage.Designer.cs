namespace melveLia.Heroglyph.UI.Wizard
{
	partial class VideoWallPresetsWizardPage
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
			this.components = new System.ComponentModel.Container();
			this.iconViewButtonSpecs = new melveLia.UI.KryptonWizard.LargeIconViewNavigatorButtonSpecs(this.components);
			this.videoWallGridPresets = new melveLia.UI.Controls.VideoWallGridPresetsPageControl();
			this.SuspendLayout();
			// 
			// iconViewButtonSpecs
			// 
			this.iconViewButtonSpecs.Navigation = null;
			this.iconViewButtonSpecs.ViewChanged += new System.EventHandler(this.largeIconViewNavigatorButtonSpecs_ViewChanged);
			// 
			// videoWallGridPresets
			// 
			this.videoWallGridPresets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.videoWallGridPresets.LargeImageSize = new System.Drawing.Size(120, 110);
			this.videoWallGridPresets.Location = new System.Drawing.Point(0, 0);
			this.videoWallGridPresets.Name = "videoWallGridPresets";
			this.videoWallGridPresets.Size = new System.Drawing.Size(547, 302);
			this.videoWallGridPresets.SmallImageSize = new System.Drawing.Size(80, 60);
			this.videoWallGridPresets.TabIndex = 0;
			this.videoWallGridPresets.DoubleClick += new System.EventHandler(this.videoWallGridPresets_DoubleClick);
			this.videoWallGridPresets.LoadImage += new System.EventHandler<melveLia.UI.Picture.ImageLoadEventArgs>(this.videoWallGridPresets_LoadImage);
			this.videoWallGridPresets.SelectedGridChanged += new System.EventHandler(this.videoWallGridPresets_SelectedGridChanged);
			// 
			// VideoWallPresetsWizardPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.videoWallGridPresets);
			this.Name = "VideoWallPresetsWizardPage";
			this.Size = new System.Drawing.Size(547, 302);
			this.Load += new System.EventHandler(this.VideoWallPresetsWizardPage_Load);
			this.ResumeLayout(false);
		}
		
		private melveLia.UI.Controls.VideoWallGridPresetsPageControl videoWallGridPresets;
		private melveLia.UI.KryptonWizard.LargeIconViewNavigatorButtonSpecs iconViewButtonSpecs;
	}
}
