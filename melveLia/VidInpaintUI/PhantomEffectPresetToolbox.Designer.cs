namespace melveLia.VidInpaintUI {
    partial class PhantomEffectPresetToolbox {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
                PrvDispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            layoutToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStrip = new System.Windows.Forms.ToolStrip();
            toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutToolStripLabel
            // 
            layoutToolStripLabel.AutoSize = false;
            layoutToolStripLabel.Name = "layoutToolStripLabel";
            layoutToolStripLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            layoutToolStripLabel.Size = new System.Drawing.Size(20, 22);
            // 
            // copyToolStripButton
            // 
            copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            copyToolStripButton.Image = melveLia.VidInpaintUI.Properties.Resources.Flat_clipboard_copy_s16;
            copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            copyToolStripButton.Name = "copyToolStripButton";
            copyToolStripButton.Size = new System.Drawing.Size(23, 22);
            copyToolStripButton.Text = "Copy";
            copyToolStripButton.ToolTipText = "Copy effect parameter";
            copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // pasteToolStripButton
            // 
            pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            pasteToolStripButton.Image = melveLia.VidInpaintUI.Properties.Resources.Flat_clipboard_s16;
            pasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            pasteToolStripButton.Name = "pasteToolStripButton";
            pasteToolStripButton.Size = new System.Drawing.Size(23, 22);
            pasteToolStripButton.Text = "Paste";
            pasteToolStripButton.ToolTipText = "Paste effect parameter";
            pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripButton_Click);
            // 
            // toolStrip
            // 
            toolStrip.Font = new System.Drawing.Font( "Segoe UI", 9F );
            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            layoutToolStripLabel,
            copyToolStripButton,
            pasteToolStripButton} );
            toolStrip.Location = new System.Drawing.Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new System.Drawing.Size(249, 25);
            toolStrip.TabIndex = 1;
            toolStrip.Text = "toolStrip1";
            // 
            // PhantomEffectPresetToolbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Name = "PhantomEffectPresetToolbox";
            this.Size = new System.Drawing.Size(249, 30);
            toolStrip.ResumeLayout( false );
            toolStrip.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        private System.Windows.Forms.ToolStripLabel layoutToolStripLabel;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStrip toolStrip;

        #endregion
    }
}
