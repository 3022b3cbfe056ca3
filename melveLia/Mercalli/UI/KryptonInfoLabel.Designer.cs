namespace melveLia.Mercalli.UI {
    using ComponentFactory.Krypton.Toolkit;

    partial class KryptonInfoLabel {
        private System.ComponentModel.IContainer components = null;
        private KryptonLabel kryptonLabel;
        private KryptonLinkLabel kryptonLinkLabel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.kryptonLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.SuspendLayout();
            // 
            // kryptonLabel
            // 
            this.kryptonLabel.Location = new System.Drawing.Point(0, 0);
            this.kryptonLabel.Margin = new System.Windows.Forms.Padding(1);
            this.kryptonLabel.Name = "kryptonLabel";
            this.kryptonLabel.Size = new System.Drawing.Size(38, 19);
            this.kryptonLabel.TabIndex = 0;
            // 
            // kryptonLinkLabel
            // 
            this.kryptonLinkLabel.Location = new System.Drawing.Point(3, 23);
            this.kryptonLinkLabel.Name = "kryptonLinkLabel";
            this.kryptonLinkLabel.Size = new System.Drawing.Size(110, 20);
            this.kryptonLinkLabel.TabIndex = 1;
            this.kryptonLinkLabel.Values.Text = "kryptonLinkLabel1";
            this.kryptonLinkLabel.LinkClicked += new System.EventHandler(this.kryptonLinkLabel_LinkClicked);
            // 
            // KryptonInfoLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.kryptonLinkLabel);
            this.Controls.Add(this.kryptonLabel);
            this.Name = "KryptonInfoLabel";
            this.Size = new System.Drawing.Size(150, 101);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
	}
}
