namespace melveLia.Heroglyph.UI.Controls
{
	partial class AssortmentFilterColorValueControl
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
			button = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			SuspendLayout();
			// 
			// button
			// 
			button.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.NavigatorOverflow;
			button.Location = new System.Drawing.Point(0, 0);
			button.Margin = new System.Windows.Forms.Padding(0);
			button.MinimumSize = new System.Drawing.Size(20, 17);
			button.Name = "button";
			button.Size = new System.Drawing.Size(20, 17);
			button.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TileFlipXY;
			button.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			button.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None;
			button.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			button.StateCommon.Content.Image.ImageV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			button.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
			button.StateCommon.Content.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TileFlipXY;
			button.TabIndex = 0;
			button.Values.Text = "";
			button.Click += new System.EventHandler(button_Click);
			// 
			// AssortmentFilterColorValueControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			AutoSize = true;
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			BackColor = System.Drawing.Color.Transparent;
			Controls.Add(button);
			Name = "AssortmentFilterColorValueControl";
			Size = new System.Drawing.Size(20, 17);
			ResumeLayout(false);

		}

		#endregion

		private ComponentFactory.Krypton.Toolkit.KryptonButton button;
	}
}
