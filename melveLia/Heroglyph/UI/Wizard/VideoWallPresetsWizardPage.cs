/*
 * Wizard page that lists video-wall grid presets and hands the chosen one to the wizard. On load,
 * if a window manager is reachable through the wizard, it localizes the list's labels and fills
 * the list between BeginUpdate and EndUpdate: first the control's own presets, then puzzle presets
 * read from preset definitions through the PuzzelPreset callback. Each puzzle preset's text fields
 * are parsed into sizes, a border, a cell list and nine mask entries. Selecting a grid copies it
 * into the wizard, updates the Next and Finish flags and refreshes the preview; double-clicking
 * advances a page.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Design;
using System.IO.Compression;
using melveLia.UI;
using melveLia.UI.KryptonWizard;
using melveLia.UI.Video;
using melveLia.UI.Controls;
using melveLiaIntuiUiV1;

namespace melveLia.Heroglyph.UI.Wizard
{
	public partial class VideoWallPresetsWizardPage : UserControl, IPage
	{
		#region member fields
		private VideoWallWizard mWizard;
		private INavigation Navigation;
		private PageNavigationStatus mNavigationStatus = new PageNavigationStatus();
		#endregion
		
		#region constructors
		public VideoWallPresetsWizardPage()
		{
			InitializeComponent();
		}
		#endregion
		
		#region public properties
		[Category("Wizard")]
		public VideoWallWizard Wizard
		{
			[DebuggerStepThrough]
			get
			{
				return mWizard;
			}
			set
			{
				mWizard = value;
			}
		}
		
		[Category("Wizard")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PageNavigationStatus PageNavigationStatus
		{
			[DebuggerStepThrough]
			get { return mNavigationStatus; }
		}
		
		[Category("Wizard")]
		public string PageTitle
		{
			[DebuggerStepThrough]
			get
			{
				return this.KryptonPage != null ? this.KryptonPage.TextTitle : "";
			}
			set
			{
				if (this.KryptonPage != null)
				{
					this.KryptonPage.TextTitle = value;
				}
			}
		}
		
		WindowManager WindowManager
		{
			[DebuggerStepThrough]
			get { return (this.Wizard != null) ? this.Wizard.WindowManager : null; }
		}
		
		ComponentFactory.Krypton.Navigator.KryptonPage KryptonPage
		{
			[DebuggerStepThrough]
			get { return this.Parent as ComponentFactory.Krypton.Navigator.KryptonPage; }
		}
		#endregion
		#region methods
		/// <summary>
		/// Read in this order; each adds exactly one mask name and one size, so the two lists
		/// passed to AddPuzzelDefinition stay index-aligned with this array.
		/// </summary>
		private static readonly string[] GridFieldNames = new string[] {
			"midmid",
			"lefttop",
			"righttop",
			"leftbottom",
			"rightbottom",
			"midtop",
			"midbottom",
			"leftmid",
			"rightmid"
		};

		/// <summary>
		/// Uses WindowManager unchecked; only called from the load handler after its null test.
		/// </summary>
		private void Localize()
		{
			PageTitle = WindowManager.LocalizedText(EnumTxt.Presets);
			
			videoWallGridPresets.RootNodeText = WindowManager.LocalizedText(EnumTxt.AllElements);
			videoWallGridPresets.MosaicText = WindowManager.LocalizedText(EnumTxt.VideoWall_Category_Mosaic);
			videoWallGridPresets.CanvasText = WindowManager.LocalizedText(EnumTxt.VideoWall_Category_Canvas);
			videoWallGridPresets.BoardText = WindowManager.LocalizedText(EnumTxt.VideoWall_Category_Board);
			videoWallGridPresets.ClassicText = WindowManager.LocalizedText(EnumTxt.VideoWall_Category_Classic);
			videoWallGridPresets.InlayText = WindowManager.LocalizedText(EnumTxt.VideoWall_Category_Inlay);
			videoWallGridPresets.BorderText = WindowManager.LocalizedText(EnumTxt.VideoWall_Category_Border);
		}
		#endregion
		
		#region IPage implementation
		/// <summary>
		/// Hands the navigation to the view buttons and applies their current view; ViewChanged
		/// keeps the list in step later.
		/// </summary>
		public void OnActivated(INavigation navi)
		{
			this.Navigation = navi;

			this.iconViewButtonSpecs.Navigation = navi;
			this.videoWallGridPresets.View = this.iconViewButtonSpecs.View;
		}

		/// <summary>
		/// Detaches the view buttons from navigation before dropping the page's own reference.
		/// </summary>
		public void OnDeactivated(INavigation navi)
		{
			this.iconViewButtonSpecs.Navigation = null;
			this.Navigation = null;
		}

		bool IPage.Visible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}
		
		public bool Apply()
		{
			return true;
		}
		
		public void Undo()
		{
			// Do nothing
		}
		#endregion
		
		/// <summary>
		/// Entries split on ';' are 'W x H', 'W,H' or one number for a square. Example: '2x3; 4;
		/// 3x0; 0x5; abc' gives (2,3), (4,4), (3,3); entries without a positive first value are
		/// dropped, so an empty string yields an empty array.
		/// </summary>
		private static Size[] ParseCells(string input)
		{
			List<Size> result = new List<Size>();
			foreach (string str in input.Split(';'))
			{
				string[] values = str.Trim().Split('x', ',');
				int val1 = 0;
				int val2 = 0;
				if ((values.Length > 0) && (!int.TryParse(values[0].Trim(), out val1)))
				{
					val1 = 0;
				}
				if ((values.Length > 1) && (!int.TryParse(values[1].Trim(), out val2)))
				{
					val2 = 0;
				}
				if ((val1 > 0) && (val2 > 0))
				{
					result.Add(new Size(val1, val2));
				}
				else if (val1 > 0)
				{
					result.Add(new Size(val1, val1));
				}
			}
			return result.ToArray();
		}
		
		/// <summary>
		/// Needs exactly two parts split on 'x' or ','; '640x480' gives 640 by 480, while '640' or
		/// three parts give Size(0,0). An unparsable part becomes 0.
		/// </summary>
		private static Size ParseSize(string input)
		{
			int val1 = 0;
			int val2 = 0;
			string[] values = input.Trim().Split('x', ',');
			if (values.Length == 2)
			{
				if (!int.TryParse(values[0].Trim(), out val1))
				{
					val1 = 0;
				}
				if (!int.TryParse(values[1].Trim(), out val2))
				{
					val2 = 0;
				}
			}
			return new Size(val1, val2);
		}
		
		/// <summary>
		/// Four values set left, top, right, bottom; two set left and right, then top and bottom;
		/// one sets all sides. Example: '5x10' gives 5 left and right, 10 top and bottom. Three
		/// values, or unparsable parts, leave those sides at 0.
		/// </summary>
		private static Padding ParseBorder(string input)
		{
			Padding result = new Padding(0);
			int val;
			string[] values = input.Trim().Split(',', 'x');
			if (values.Length == 4)
			{
				if (int.TryParse(values[0].Trim(), out val))
				{
					result.Left = val;
				}
				if (int.TryParse(values[1].Trim(), out val))
				{
					result.Top = val;
				}
				if (int.TryParse(values[2].Trim(), out val))
				{
					result.Right = val;
				}
				if (int.TryParse(values[3].Trim(), out val))
				{
					result.Bottom = val;
				}
			} // if
			else if (values.Length == 2)
			{
				if (int.TryParse(values[0].Trim(), out val))
				{
					result.Left = result.Right = val;
				}
				if (int.TryParse(values[1].Trim(), out val))
				{
					result.Top = result.Bottom = val;
				}
			} // else if
			else if (values.Length == 1)
			{
				if (int.TryParse(values[0].Trim(), out val))
				{
					result.Left = result.Right = result.Top = result.Bottom = val;
				}
			} // else if	
					
			return result;
		}
		
		/// <summary>
		/// 'rectangle' is stored as an empty string; any other name, null included, is added
		/// unchanged.
		/// </summary>
		private static void AddMask(StringCollection maskFileNames, string name)
		{
			if (name == "rectangle")
			{
				name = "";
			} // if
				
			maskFileNames.Add(name);
		}
		
		/// <summary>
		/// Always adds one name and one size: a missing field adds null and Size.Empty. The value
		/// read is disposed in finally, also if reading throws.
		/// </summary>
		private static void AddMask(PresetDefinition.Data data, string name, StringCollection fileNames, List<Size> pixSizeArray)
		{
			IGenomeValue gnImage = null;
			try
			{
				string name1 = null;
				Size size = Size.Empty;
				if (data.Preset.Exists(name))
				{
					gnImage = data.Preset.GetValue(name);
					if (gnImage != null)
					{
						name1 = gnImage.ReadString("image");
						size = ParseSize(gnImage.ReadString("size"));
					}
				}
				// add values
				AddMask(fileNames, name1);
				pixSizeArray.Add(size);
			}
			finally
			{
				if (gnImage != null)
				{
					gnImage.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Group and item titles become category and display name; the other text fields pass
		/// through the Parse helpers first.
		/// </summary>
		private void PuzzelPreset(PresetDefinition.Data data)
		{
			string category = data.Group.ReadString("title");
			string name = data.Item.ReadString("title");
			string puzzelType = data.Preset.ReadString("type");
			string cells = data.Preset.ReadString("cells");
			string grid = data.Preset.ReadString("grid");
			string border = data.Preset.ReadString("border");
			// create child values
			StringCollection maskFileNames = new StringCollection();
			List<Size> pixSizeArray = new List<Size>();
			
			foreach (string field in GridFieldNames)
			{
				AddMask(data, field, maskFileNames, pixSizeArray);
			} // foreach
			
			float gridx = (float)data.Preset.ReadFloat("horizontalkerning");
			float gridy = (float)data.Preset.ReadFloat("verticalkerning");
			SizeF kerning = new SizeF(gridx, gridy);
			this.videoWallGridPresets.AddPuzzelDefinition(puzzelType, maskFileNames, pixSizeArray.ToArray(), category, name, kerning, ParseSize(grid), ParseBorder(border), ParseCells(cells));
		}
		
		/// <summary>
		/// Passes PuzzelPreset as the callback that receives the definition data.
		/// </summary>
		private void CreatePuzzelPresets()
		{
			PresetDefinition.Read(this.WindowManager, EnumValues.VideoWallPuzzlePresets, new PresetDefinition.Preset(this.PuzzelPreset));
		}
			
		// EVENT 
		private void largeIconViewNavigatorButtonSpecs_ViewChanged(object sender, EventArgs e)
		{
			this.videoWallGridPresets.View = this.iconViewButtonSpecs.View;
		}
		
		private void videoWallGridPresets_SelectedGridChanged(object sender, EventArgs e)
		{
			// A null selection changes nothing, so the flags keep their last values.
			VideoWallGrid grid = this.videoWallGridPresets.SelectedGrid;
			if ((this.Wizard != null) && (grid != null))
			{
				// The wizard gets a clone rather than the list's own grid object.
				this.Wizard.Grid = (VideoWallGrid)grid.Clone();
				this.Wizard.MaskFileNames = grid.MaskFileNames;
				this.PageNavigationStatus.NextEnabled = (grid != null) ? ComponentFactory.Krypton.Toolkit.InheritBool.True : ComponentFactory.Krypton.Toolkit.InheritBool.False;
				// Finish follows the wizard's own FinishEnabled, not only this page.
				this.PageNavigationStatus.FinishEnabled = this.Wizard.FinishEnabled ? ComponentFactory.Krypton.Toolkit.InheritBool.True : ComponentFactory.Krypton.Toolkit.InheritBool.False;
				this.Wizard.UpdateVideoWallPreview(true);
			}
		}
		
		private void videoWallGridPresets_DoubleClick(object sender, EventArgs e)
		{
			if (this.Wizard != null)
			{
				this.Wizard.PerformNextPage();
			}
		}
		
		/// <summary>
		/// Without a window manager the list stays unfilled and unlocalized.
		/// </summary>
		private void VideoWallPresetsWizardPage_Load(object sender, EventArgs e)
		{
			if (this.WindowManager != null)
			{
				Localize();
				this.videoWallGridPresets.BeginUpdate();
				this.videoWallGridPresets.CreatePresets();
				CreatePuzzelPresets();
				this.videoWallGridPresets.EndUpdate();
			} // if
		}

		/// <summary>
		/// Leaves e.Image untouched when there is no window manager.
		/// </summary>
		private void videoWallGridPresets_LoadImage(object sender, melveLia.UI.Picture.ImageLoadEventArgs e)
		{
			if (this.WindowManager != null)
			{
				e.Image = this.WindowManager.ImageCache.LoadImage(e.FileName);
			} // if
		}
	}
}
