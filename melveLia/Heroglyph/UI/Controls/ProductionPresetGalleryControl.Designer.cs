using melveLia.Heroglyph.UI.Components;
using System.ComponentModel;
namespace melveLia.Heroglyph.UI.Controls
{
	partial class ProductionPresetGalleryControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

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
			components = new System.ComponentModel.Container();
			gallery = new ComponentFactory.Krypton.Ribbon.KryptonGallery();
			presetGalleryGear = new melveLia.Heroglyph.UI.Components.PresetGalleryGearComponent(components);
			this.SuspendLayout();
			// 
			// gallery
			// 
			gallery.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			gallery.Dock = System.Windows.Forms.DockStyle.Fill;
			gallery.Ghosting = false;
			gallery.HorizontalTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionH.Left;
			gallery.ImageList = null;
			gallery.Location = new System.Drawing.Point(0, 0);
			gallery.Name = "gallery";
			gallery.ShowImageToolTip = true;
			gallery.Size = new System.Drawing.Size(226, 150);
			gallery.TabIndex = 0;
			gallery.VerticalTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Bottom;
			gallery.SelectedIndexChanged += new System.EventHandler(gallery_SelectedIndexChanged);
			// 
			// presetGalleryGear
			// 
			presetGalleryGear.GalleryControl = gallery;
			presetGalleryGear.ImageSize = new System.Drawing.Size(70, 50);
			presetGalleryGear.MenuImageSelect = null;
			presetGalleryGear.PresetImageProvider = null;
			presetGalleryGear.RibbonGalleryControl = null;
			presetGalleryGear.ToolTipImageSize = new System.Drawing.Size(180, 120);
			presetGalleryGear.WindowManagerComponent = null;
			// 
			// ProductionPresetGalleryControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(gallery);
			this.Name = "ProductionPresetGalleryControl";
			this.Size = new System.Drawing.Size(226, 150);
			this.ResumeLayout(false);

		}

		#endregion

		private ComponentFactory.Krypton.Ribbon.KryptonGallery gallery;
		private PresetGalleryGearComponent presetGalleryGear;
	}
}
