/*
 * Two WinForms user controls. ProductionPresetGalleryControl shows one thumbnail per preset: once
 * both Presets and WindowManager are set, MakeItems builds a PresetImageProvider from the window
 * manager's project image provider, adds each preset's FileName to it, and hands it to the gear
 * component with one range covering every index. Selection changes made by the user are re-raised
 * as SelectedIndexChanged, while changes the control makes itself are held back by a counter.
 * AssortmentFilterColorValueControl is a small toggle button whose image is a 13x13 circle in the
 * color named by Text, filled when checked and dotted when not; each click flips Checked and
 * raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using melveLia;
using melveLia.Heroglyph.UI.Productions;
using melveLia.Heroglyph.UI.Components;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI.Data;
using ComponentFactory.Krypton.Ribbon;

namespace melveLia.Heroglyph.UI.Controls
{
	public partial class ProductionPresetGalleryControl : UserControl, IWindowManagerRef
	{
		/// <summary>
		/// Suppression depth: gallery_SelectedIndexChanged forwards events only while this is zero,
		/// and every increment is paired with a decrement, so nested suppression unwinds correctly.
		/// </summary>
		private int DisableNotifyCount = 0;
		/// <summary>
		/// Created by MakeItems and disposed by ClearImageLists, which runs on disposal, on a
		/// window manager change and before each rebuild.
		/// </summary>
		private PresetImageProvider ListProvider = null;

		public ProductionPresetGalleryControl()
		{
			InitializeComponent();
			Disposed += new EventHandler(ProductionPresetGalleryControl_Disposed);

			// Hands the gallery's DropRangeGroups to the gear, whose range group collection
			// MakeItems clears and refills.
			presetGalleryGear.ImageSelectRangeGroupCollection = gallery.DropRangeGroups;
		}

		private void ProductionPresetGalleryControl_Disposed(object sender, EventArgs e)
		{
			Disposed -= new EventHandler(ProductionPresetGalleryControl_Disposed);

			ClearImageLists();
		}

		#region Linking
		WindowManager mWindowManager = null;
		public event EventHandler SelectedIndexChanged;
		public virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, e);
		}

		[Browsable(false)]
		public WindowManager WindowManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mWindowManager; }
			set
			{
				// The provider was built from the old manager's image provider, so it is disposed
				// here and UpdateItems below rebuilds it from the new one.
				if (mWindowManager != null && mWindowManager != value)
				{
					ClearImageLists();
				}

				if (mWindowManager != value)
				{
					mWindowManager = value;
				}

				// Runs even when the value is unchanged, but rebuilds only when no provider
				// exists.
				this.UpdateItems();
				presetGalleryGear.WindowManager = value;
			}
		}

		private WindowManagerComponent mWindowManagerComponent = null;
		public WindowManagerComponent WindowManagerComponent
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mWindowManagerComponent; }
			set
			{
				// Unregisters from the old component before registering with the new one, so the
				// old component no longer holds this control.
				if (mWindowManagerComponent != null)
					mWindowManagerComponent.Remove(this);
				mWindowManagerComponent = value;
				if (mWindowManagerComponent != null)
					mWindowManagerComponent.Add(this);
			}
		}
		#endregion

		#region Properties
		PresetProjectCollection mPresets = null;
		[Browsable(true)]
		[Category("Linking")]
		public PresetProjectCollection Presets
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mPresets; }
			set
			{
				if (mPresets != value)
				{
					mPresets = value;

					// With no WindowManager yet, MakeItems only clears and returns; the
					// WindowManager setter builds the items later.
					MakeItems();
				}
			}
		}

		[Browsable(true), Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return gallery.SelectedIndex; }
			set 
			{
				// Programmatic selection does not raise SelectedIndexChanged.
				DisableNotifyCount++;
				gallery.SelectedIndex = value;
				DisableNotifyCount--;
			}
		}

		[Browsable(true), Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(typeof(PresetProject), "null")]
		public PresetProject SelectedPreset
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{
				if (Presets != null && SelectedIndex >= 0 && SelectedIndex < Presets.Count)
					return this.Presets[SelectedIndex]; 
				return null;
			}
			set 
			{
				// A null value or missing Presets selects index -1.
				int s = -1;
				if (value != null && Presets != null)
					s = Presets.IndexOf(value);

				SelectedIndex = s;
			}
		}

		[Browsable(true), Category("Behavior"), DefaultValue(typeof(bool), "true")]
		public bool RenderImage
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return gallery.Visible; }
			set { gallery.Visible = value; }
		}
		#endregion

		#region image-data
		/// <summary>Clears all image-resources </summary>
		private void ClearImageLists()
		{
			if (ListProvider != null)
			{
				ListProvider.Dispose();
				ListProvider = null;
			}
		}

		/// <summary>Creates the resources if necessary</summary>
		private void UpdateItems()
		{
			if (ListProvider == null)
				MakeItems();
		}

		/// <summary>Creates the images</summary>
		private void MakeItems()
		{
			// Rebuilding the gallery can change its selection, so notifications are suppressed;
			// the finally block keeps the count balanced on the early returns.
			DisableNotifyCount++;
			try
			{//Load Images
				presetGalleryGear.ImageSelectRangeGroupCollection.Clear();
				presetGalleryGear.PresetImageProvider = null;
				ClearImageLists();

				// Images are already cleared above, so the gallery stays empty until both Presets
				// and WindowManager are set.
				if (Presets == null)
					return;
				if (this.WindowManager == null)
					return;

				melveLiaIntuiUiV1.IImageProvider pip = WindowManager.ProjectImageProvider();

				ListProvider = new PresetImageProvider(pip);
				ListProvider.Caching = true;

				int ic = Presets.Count;

				KryptonImageSelectRangeGroup isrg = new KryptonImageSelectRangeGroup();
				KryptonImageSelectRange isr = new KryptonImageSelectRange();
				isr.Heading = "";
				isr.ImageIndexStart = 0;
				// For example, 5 presets give the range 0..4, and an empty collection gives 0..-1.
				isr.ImageIndexEnd = ic - 1;//last index offset
				isrg.Items.Add(isr);//all items

				for (int i = 0; i < ic; i++)
				{
					// IDs are added in preset order so that image index i matches Presets[i],
					// which SelectedPreset relies on.
					ListProvider.AddID(Presets[i].FileName);
				}

				presetGalleryGear.ImageSelectRangeGroupCollection.Add(isrg);
				// Assigned last, after the ranges and IDs are complete.
				presetGalleryGear.PresetImageProvider = ListProvider;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}
		#endregion

		#region Events
		private void gallery_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
				OnSelectedIndexChanged(e);
		}
		#endregion
	}

	public partial class AssortmentFilterColorValueControl : UserControl, IAssortmentFilterControl, INotifyPropertyChanged
	{
		public AssortmentFilterColorValueControl()
		{
			InitializeComponent();
			UpdateDesign();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// Starts checked, so the constructor draws the filled image.
		/// </summary>
		private bool mChecked = true;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Checked
		{
			get { return mChecked; }
			set
			{
				if (mChecked != value)
				{
					mChecked = value;
					UpdateDesign();
				}
			}
		}

		private string mText = "Red";
		public override string Text
		{
			get { return mText; }
			set
			{
				mText = value;
				UpdateDesign();
			}
		}

		private Color mHighlight = Color.DarkGreen;
		public Color Highlight
		{
			get { return mHighlight; }
			set { mHighlight = value; }
		}

		public AssortmentFilterPrintColor PrintColors
		{
			get;
			set;
		}


		static readonly Size ImageSize = new Size(13, 13);
		private Image CreateColorImage(bool selected)
		{
			Bitmap bm = new Bitmap(ImageSize.Width, ImageSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			// Text is read as a known color name; an unrecognised name gives a fully transparent
			// color, so the circle is invisible.
			Color clr = Color.FromName(Text);
			Graphics g = Graphics.FromImage(bm);
			try
			{
				g.FillRectangle(Brushes.Transparent, 0, 0, ImageSize.Width, ImageSize.Height);

				g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

				if (selected)
				{
					using (Brush brush = new SolidBrush(clr))
					{
						// Subtracting 1 keeps the ellipse's right and bottom edges inside the
						// 13-pixel bitmap.
						g.FillEllipse(brush, 0, 0, ImageSize.Width - 1, ImageSize.Height - 1);
					}
				}
				else
				{
					using (Pen pen = new Pen(clr, 2))
					{
						pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						g.DrawEllipse(pen, 0, 0, ImageSize.Width - 1, ImageSize.Height - 1);
					}
				}
			}
			finally
			{
				g.Dispose();
			}

			return bm;
		}

		private void UpdateDesign()
		{
			button.Values.Image = CreateColorImage(Checked);
		}

		private void button_Click(object sender, EventArgs e)
		{
			// The Checked setter redraws the image, but PropertyChanged is raised only here, for
			// clicks, and not when Checked is set in code.
			Checked = !Checked;
			OnPropertyChanged("Checked");
		}
	}
}
