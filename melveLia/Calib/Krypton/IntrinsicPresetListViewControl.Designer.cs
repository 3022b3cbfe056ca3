using System;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.Calib.Krypton
{
	partial class IntrinsicPresetListViewControl
	{
		#region Construction	

		protected override void Dispose(bool disposing)
		{
			if ( disposing ) 
			{
				if ( components != null )
					components.Dispose();
				PrvDispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			listView = new ListView();
			nameColumnHeader = new ColumnHeader();
			angularApertureColumnHeader = new ColumnHeader();
			angularApertureUndistortColumnHeader = new ColumnHeader();

			SuspendLayout();
			
			listView.BackColor = Color.LightGray;
			listView.Columns.AddRange(new[] {
				this.nameColumnHeader,
				this.angularApertureColumnHeader,
				this.angularApertureUndistortColumnHeader});
			listView.Dock = DockStyle.Fill;
			listView.FullRowSelect = true;
			listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			listView.HideSelection = false;
			listView.LabelEdit = true;
			listView.Location = new Point(0, 0);
			listView.Name = "listView";
			listView.ShowItemToolTips = true;
			listView.Size = new Size(292, 150);
			listView.TabIndex = 0;
			listView.UseCompatibleStateImageBehavior = false;
			listView.View = View.Details;
			listView.AfterLabelEdit += new LabelEditEventHandler(this.listView_AfterLabelEdit);
			listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
			listView.BeforeLabelEdit += new LabelEditEventHandler(this.listView_BeforeLabelEdit);

			nameColumnHeader.Text = "Name";
			angularApertureColumnHeader.Text = "Angular Aperture";
			angularApertureUndistortColumnHeader.Text = "Undistort Angular Aperture";

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(listView);
			Name = "IntrinsicPresetListViewControl";
			Size = new Size(292, 150);
			ResumeLayout(false);
		}
		#endregion
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader nameColumnHeader;
		private System.Windows.Forms.ColumnHeader angularApertureColumnHeader;
		private System.Windows.Forms.ColumnHeader angularApertureUndistortColumnHeader;
	}
}
