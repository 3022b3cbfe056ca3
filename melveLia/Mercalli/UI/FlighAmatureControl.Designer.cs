using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI {
	partial class FlighAmatureControl {
		private IContainer components;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			if(disposing) {
				Amature = null;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "FlighAmatureControl";
			this.ResumeLayout(false);
		}
	}
}
