/*
 * Lists the project presets of a Production, shows the selected preset's file name and position in
 * a header, and previews its project. LoadPrests reads definitions into the Production, rebinds
 * the list and selects the first preset. While it runs, DisableNotifyCount keeps
 * SelectedPresetIndexChanged from firing. Every selection change updates the header and preview.
 * Double-clicking a selected preset closes the preview and is forwarded as this control's
 * DoubleClick, which IPresetController.DoubleClick also exposes.
 */
namespace melveLia.Heroglyph.UI.Controls
{
	using melveLia.Heroglyph.UI.Components;
	using melveLia.Heroglyph.UI.Productions;
	using melveLia.UI.Picture;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	public class ProductionWizardInfoControl : UserControl, IPresetController, IWindowManagerRef
	{
		public event EventHandler SelectedPresetIndexChanged;

		/// <summary>
		/// A nonzero value suppresses SelectedPresetIndexChanged; LoadPrests raises and lowers it
		/// around the reload.
		/// </summary>
		private int DisableNotifyCount;

		private System.ComponentModel.IContainer components;
		private ProductionPresetListBoxControl listBox;
		private WindowManagerComponent windowManagerComponent;
		private Production production;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader header;
		private PreviewComponent preview;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager
		{
			get { return windowManagerComponent.WindowManager; }
			set { windowManagerComponent.WindowManager = value; }
		}

		public int SelectedPresetIndex
		{
			get { return listBox.SelectedIndex; }
			private set { listBox.SelectedIndex = value; }
		}

		private PresetProject SelectedPreset
		{
			get
			{
				// A negative list index means no selection and yields null; otherwise the index
				// selects from production.ProjectPresets.
				if (SelectedPresetIndex < 0)
				{
					return null;
				}
				return production.ProjectPresets[SelectedPresetIndex];
			}
		}

		public ProductionWizardInfoControl()
		{
			InitializeComponent();
			var timeDecor = new ImageTimeCursorDecor();
			timeDecor.ShowTime = false;
			// The checkerboard background is added before the time cursor decorator, which has its
			// time display turned off.
			this.preview.Decoraters.Add(ImageHatchBackgroundDecor.MakeLargeCheckerBoard());
			this.preview.Decoraters.Add(timeDecor);
		}

		public void LoadPrests(melveLiaIntuiUiV1.IGenomeValue value)
		{
			DisableNotifyCount++;
			production.ReadDefinitionsFrom(value);
			// The presets are cleared before being assigned again, so the list receives the
			// collection afresh even when it is the same object.
			listBox.Presets = null;
			listBox.Presets = production.ProjectPresets;
			if (production.ProjectPresets.Count > 0)
			{
				SelectedPresetIndex = 0;
			}
			DisableNotifyCount--;
			// The header is refreshed after the load whether or not the selection-changed handler
			// ran.
			UpdateHeader();
		}

		private void UpdateHeader()
		{
			if (SelectedPresetIndex < 0)
			{
				header.Values.Heading = "?";
				header.Values.Description = "";
			}
			else
			{
				// Example: index 2 of 5 presets shows the bare file name as the heading and "3/5"
				// as the description.
				header.Values.Heading = Path.GetFileName(SelectedPreset.FileName);
				header.Values.Description = string.Format("{0}/{1}",
					SelectedPresetIndex + 1,
					production.ProjectPresets.Count);
			}
		}

		private void UpdatePreview()
		{
			if (SelectedPresetIndex < 0)
			{
				preview.ClosePreview();
			}
			else
			{
				preview.OpenProjectPreview(SelectedPreset.FileName, true);
			}
		}

		private void listBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateHeader();
			UpdatePreview();
			// The header and preview always follow the selection; only the outward event is held
			// back during a load.
			if (DisableNotifyCount == 0)
			{
				if (SelectedPresetIndexChanged != null)
				{
					SelectedPresetIndexChanged(this, e);
				}
			}
		}

		private void listBox_DoubleClick(object sender, EventArgs e)
		{
			preview.ClosePreview();
			if (SelectedPresetIndex >= 0)
			{
				// The double-click is forwarded only when a preset is selected; the preview is
				// closed in either case.
				OnDoubleClick(e);
			}
		}

		private void listBox_Leave(object sender, EventArgs e)
		{
			preview.ClosePreview();
		}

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
			this.header = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.listBox = new ProductionPresetListBoxControl();
			this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
			this.production = new melveLia.Heroglyph.UI.Productions.Production(this.components);
			this.preview = new melveLia.Heroglyph.UI.Components.PreviewComponent(this.components);
			this.SuspendLayout();
			// 
			// header
			// 
			this.header.Dock = System.Windows.Forms.DockStyle.Top;
			this.header.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
			this.header.Location = new System.Drawing.Point(0, 0);
			this.header.Name = "header";
			this.header.Size = new System.Drawing.Size(150, 21);
			this.header.TabIndex = 1;
			this.header.Values.Description = "";
			this.header.Values.Heading = "?";
			this.header.Values.Image = null;
			// 
			// listBox
			// 
			this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox.KryptonContextMenu = null;
			this.listBox.Location = new System.Drawing.Point(0, 21);
			this.listBox.Name = "listBox";
			this.listBox.Presets = null;
			this.listBox.Size = new System.Drawing.Size(150, 368);
			this.listBox.TabIndex = 0;
			this.listBox.WindowManagerComponent = this.windowManagerComponent;
			this.listBox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
			this.listBox.Leave += new System.EventHandler(this.listBox_Leave);
			this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
			// 
			// windowManagerComponent
			// 
			this.windowManagerComponent.WindowManager = null;
			// 
			// preview
			// 
			this.preview.BoundsControl = this.listBox;
			this.preview.ImageSize = new System.Drawing.Size(320, 200);
			this.preview.WindowManager = null;
			this.preview.WindowManagerComponent = this.windowManagerComponent;
			// 
			// ProductionWizardInfoControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.listBox);
			this.Controls.Add(this.header);
			this.Name = "ProductionWizardInfoControl";
			this.Size = new System.Drawing.Size(150, 389);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The interface event maps onto Control.DoubleClick, which listBox_DoubleClick raises
		/// through OnDoubleClick.
		/// </summary>
		event EventHandler IPresetController.DoubleClick
		{
			add { DoubleClick += value; }
			remove { DoubleClick -= value; }
		}
	}
}
