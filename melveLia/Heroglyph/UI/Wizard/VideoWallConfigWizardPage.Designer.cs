namespace melveLia.Heroglyph.UI.Wizard
{
    partial class VideoWallConfigWizardPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            melveLia.UI.Video.VideoWallCell videoWallCell1 = new melveLia.UI.Video.VideoWallCell();
            melveLia.UI.Video.VideoWallCell videoWallCell2 = new melveLia.UI.Video.VideoWallCell();
            melveLia.UI.Video.VideoWallCell videoWallCell3 = new melveLia.UI.Video.VideoWallCell();
            melveLia.UI.Video.VideoWallCell videoWallCell4 = new melveLia.UI.Video.VideoWallCell();
            melveLia.UI.Video.VideoWallCell videoWallCell5 = new melveLia.UI.Video.VideoWallCell();
            melveLia.UI.Video.VideoWallCell videoWallCell6 = new melveLia.UI.Video.VideoWallCell();
            melveLia.UI.Video.VideoWallCell videoWallCell7 = new melveLia.UI.Video.VideoWallCell();
            melveLia.UI.Video.VideoWallCell videoWallCell8 = new melveLia.UI.Video.VideoWallCell();
            melveLia.UI.Video.VideoWallCell videoWallCell9 = new melveLia.UI.Video.VideoWallCell();
            this.videoWallPage = new melveLia.UI.Controls.VideoWallPageControl();
            this.SuspendLayout();
            // 
            // videoWallCell1
            // 
            videoWallCell1.Location = new System.Drawing.Point(0, 0);
            videoWallCell1.Tag = null;
            videoWallCell1.TextureAligment = melveLia.UI.Video.VideoWallTextureAligment.Center;
            videoWallCell1.TextureFlip = melveLia.UI.Video.VideoWallTextureFlip.None;
            videoWallCell1.TextureID = 0;
            // 
            // videoWallCell2
            // 
            videoWallCell2.Location = new System.Drawing.Point(1, 0);
            videoWallCell2.Tag = null;
            videoWallCell2.TextureAligment = melveLia.UI.Video.VideoWallTextureAligment.Center;
            videoWallCell2.TextureFlip = melveLia.UI.Video.VideoWallTextureFlip.None;
            videoWallCell2.TextureID = 1;
            // 
            // videoWallCell3
            // 
            videoWallCell3.Location = new System.Drawing.Point(2, 0);
            videoWallCell3.Tag = null;
            videoWallCell3.TextureAligment = melveLia.UI.Video.VideoWallTextureAligment.Center;
            videoWallCell3.TextureFlip = melveLia.UI.Video.VideoWallTextureFlip.None;
            videoWallCell3.TextureID = 0;
            // 
            // videoWallCell4
            // 
            videoWallCell4.Location = new System.Drawing.Point(0, 1);
            videoWallCell4.Tag = null;
            videoWallCell4.TextureAligment = melveLia.UI.Video.VideoWallTextureAligment.Center;
            videoWallCell4.TextureFlip = melveLia.UI.Video.VideoWallTextureFlip.None;
            videoWallCell4.TextureID = 1;
            // 
            // videoWallCell5
            // 
            videoWallCell5.Location = new System.Drawing.Point(1, 1);
            videoWallCell5.Tag = null;
            videoWallCell5.TextureAligment = melveLia.UI.Video.VideoWallTextureAligment.Center;
            videoWallCell5.TextureFlip = melveLia.UI.Video.VideoWallTextureFlip.None;
            videoWallCell5.TextureID = 1;
            // 
            // videoWallCell6
            // 
            videoWallCell6.Location = new System.Drawing.Point(2, 1);
            videoWallCell6.Tag = null;
            videoWallCell6.TextureAligment = melveLia.UI.Video.VideoWallTextureAligment.Center;
            videoWallCell6.TextureFlip = melveLia.UI.Video.VideoWallTextureFlip.None;
            videoWallCell6.TextureID = 1;
            // 
            // videoWallCell7
            // 
            videoWallCell7.Location = new System.Drawing.Point(0, 2);
            videoWallCell7.Tag = null;
            videoWallCell7.TextureAligment = melveLia.UI.Video.VideoWallTextureAligment.Center;
            videoWallCell7.TextureFlip = melveLia.UI.Video.VideoWallTextureFlip.None;
            videoWallCell7.TextureID = 0;
            // 
            // videoWallCell8
            // 
            videoWallCell8.Location = new System.Drawing.Point(1, 2);
            videoWallCell8.Tag = null;
            videoWallCell8.TextureAligment = melveLia.UI.Video.VideoWallTextureAligment.Center;
            videoWallCell8.TextureFlip = melveLia.UI.Video.VideoWallTextureFlip.None;
            videoWallCell8.TextureID = 1;
            // 
            // videoWallCell9
            // 
            videoWallCell9.Location = new System.Drawing.Point(2, 2);
            videoWallCell9.Tag = null;
            videoWallCell9.TextureAligment = melveLia.UI.Video.VideoWallTextureAligment.Center;
            videoWallCell9.TextureFlip = melveLia.UI.Video.VideoWallTextureFlip.None;
            videoWallCell9.TextureID = 0;
            // 
            // videoWallPage
            // 
            this.videoWallPage.Cells.AddRange(new melveLia.UI.Video.VideoWallCell[] {
            videoWallCell1,
            videoWallCell2,
            videoWallCell3,
            videoWallCell4,
            videoWallCell5,
            videoWallCell6,
            videoWallCell7,
            videoWallCell8,
            videoWallCell9});
            this.videoWallPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoWallPage.InfoText = "Drop Files Here";
            this.videoWallPage.Location = new System.Drawing.Point(0, 0);
            this.videoWallPage.Name = "videoWallPage";
            this.videoWallPage.Size = new System.Drawing.Size(510, 345);
            this.videoWallPage.TabIndex = 1;
            this.videoWallPage.GridChanged += new System.EventHandler(this.videoWallPage_GridChanged);
            this.videoWallPage.LoadImage += new System.EventHandler<melveLia.UI.Picture.ImageLoadEventArgs>(this.videoWallPage_LoadImage);
            this.videoWallPage.LoadableImage += new System.EventHandler<melveLia.UI.Picture.ImageLoadableEventArgs>(this.videoWallPage_LoadableImage);
            this.videoWallPage.FileNamesChanged += new System.EventHandler(this.videoWallPage_FileNamesChanged);
            this.videoWallPage.StartingVisualEdit += new System.EventHandler(this.videoWallPage_StartingVisualEdit);
            // 
            // VideoWallConfigWizardPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.videoWallPage);
            this.Name = "VideoWallConfigWizardPage";
            this.Size = new System.Drawing.Size(510, 345);
            this.Load += new System.EventHandler(this.VideoWallConfigWizardPage_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private melveLia.UI.Controls.VideoWallPageControl videoWallPage;



    }
}
