/*
 * Hosts a video wall grid editor beside a tabbed options panel, and keeps the two in sync.
 * Selection and file changes from the grid call UpdateStatus, which mirrors the selected cells'
 * texture alignment and visibility into the radio buttons and check box. User edits on those
 * controls write back to the selected cells and raise GridChanged. Style, effect, duration,
 * mask-align and safe-area settings live in the child controls and preset gears and are exposed as
 * properties. A shared counter, DisableNotifyCount, suppresses handler reactions while the code
 * itself is changing control values; notifications go out only while it is 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;

using melveLia.Heroglyph.UI;
using melveLia.UI;
using melveLia.UI.Picture;
using melveLia.UI.Video;

namespace melveLia.UI.Controls
{
	public partial class VideoWallPageControl : UserControl
	{
		/// <summary>
		/// Combo box entry for one CellSizeAlignMode; Name is what the combo shows (DisplayMember
		/// is "Name") and starts as the enum's ToString until Localize replaces it.
		/// </summary>
		private class CellSizeAlignItem
		{
			public string Name {
				get;
				set;
			}

			public CellSizeAlignMode Mode;

			public CellSizeAlignItem(CellSizeAlignMode m)
			{
				Mode = m;
				Name = m.ToString();
			}
		}

		/// <summary>
		/// Set by EffectAs when its value actually changes, and cleared by Perform and
		/// PerformForce; Perform only notifies while this is true.
		/// </summary>
		private bool Modified;

		/// <summary>
		/// Fixed list of the four size-align modes offered in textureMaskAlignComboBox;
		/// CellSizeAlign maps modes to and from these instances by reference.
		/// </summary>
		private CellSizeAlignItem[] CellSizeAlignItems = new CellSizeAlignItem[]{
			new CellSizeAlignItem(CellSizeAlignMode.Original),
			new CellSizeAlignItem(CellSizeAlignMode.X2),
			new CellSizeAlignItem(CellSizeAlignMode.FouceOutX2),
			new CellSizeAlignItem(CellSizeAlignMode.Fit)
		};

		public VideoWallPageControl()
		{
			// Runs while DisableNotifyCount still holds its initializer value of 1, so
			// CheckedChanged and ValueChanged events fired by designer setup are ignored by the
			// gated handlers.
			InitializeComponent();

			Disposed += new EventHandler(VideoWallPageControl_Disposed);

			// Adds three handlers to the grid's CustomHandlers in a fixed order: external image
			// drop, cell selection, then cell image import.
			videoWallControl.CustomHandlers.Add(new VideoWallControl.ExternalImageDropHandler());
			videoWallControl.CustomHandlers.Add(new VideoWallControl.CellSelectHandler());
			videoWallControl.CustomHandlers.Add(new VideoWallControl.CellImageImportHandler());
			textureMaskAlignComboBox.Items.AddRange(CellSizeAlignItems);
			textureMaskAlignComboBox.DisplayMember = "Name";
			// Setting the counter to 0 here is what enables notifications; EnableNotify and
			// DisableNotify adjust it from this baseline.
			DisableNotifyCount = 0;
		}

		private void VideoWallPageControl_Disposed(object sender, System.EventArgs e)
		{
			// Drops all outside subscribers when the control is disposed, so this control no
			// longer holds references to them.
			LoadableImage = null;
			LoadImage = null;
			SelectedChanged=null;
			FileNamesChanged = null;
			GridChanged = null;
			StartingVisualEdit = null;
		}

		#region Events

		[Category("Grid")]
		public event EventHandler<ImageLoadableEventArgs> LoadableImage;

		[Category("Grid")]
		public event EventHandler<ImageLoadEventArgs> LoadImage;

		[Category("Grid")]
		public event EventHandler SelectedChanged;

		[Category("Grid")]
		public event EventHandler FileNamesChanged;

		[Category("Grid")]
		public event EventHandler GridChanged;

		[Category("Grid")]
		public event EventHandler StartingVisualEdit;

		/// <summary>
		/// Raised when a preset drop-down opens or the grid reports it is starting a visual edit.
		/// </summary>
		public virtual void OnStartingVisualEdit(EventArgs e) {
			if (StartingVisualEdit != null)
			{
				StartingVisualEdit(this, e);
			}
		}

		public virtual void OnGridChanged(EventArgs e) {
			if (GridChanged != null)
			{
				GridChanged(this, e);
			}
		}
		#endregion

		#region Properties

		public melveLia.Heroglyph.UI.WindowManager WindowManager {
			get {
				return mWindowManager;
			}
			// Holds notifications off for the whole assignment. The component always gets the new
			// value. Localization runs only for a non-null manager that differs from the current
			// one, and the status refresh runs on any change, including a change to null.
			set {
				DisableNotifyCount++;
				windowManagerComponent.WindowManager = value;
				if (mWindowManager != value)
				{
					mWindowManager = value;
					if (value != null)
					{
						Localize();
					}
					// Resolves to this class's private Update, which hides Control.Update, so it
					// refreshes control state rather than forcing a repaint.
					Update();
				}
				DisableNotifyCount--;
			}
		}

		private melveLia.Heroglyph.UI.WindowManager mWindowManager;

		[Category("Grid")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public VideoWallCellCollection Cells
		{
			get
			{
				return videoWallControl.Cells;
			}
		}

		[Category("Grid")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VideoWallCell[] SelectedCells
		{
			get
			{
				return videoWallControl.SelectedCells;
			}
		}

		[Category("Grid")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StringCollection TextureFileNames
		{
			get
			{
				return videoWallControl.TextureFileNames;
			}
		}

		[Category("Grid")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StringCollection MaskFileNames
		{
			get
			{
				return videoWallControl.MaskFileNames;
			}
		}

		[Category("Grid")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VideoWallGrid Grid
		{
			get
			{
				return videoWallControl.Grid;
			}
			set
			{
				videoWallControl.Grid = value;
			}
		}

		[Category("Grid")]
		public string InfoText
		{
			get
			{
				return videoWallControl.InfoText;
			}
			set
			{
				videoWallControl.InfoText = value;
			}
		}

		/// <summary>
		/// Passes straight through to the style preset gear; setting it may raise
		/// SelectedPresetChanged, which leads to PerformForce.
		/// </summary>
		[Category("Grid")]
		[DefaultValue("")]
		public string CellStylePreset {
			get {
				return stylePresetDropButtonGear.SelectedPreset;
			}
			set {
				stylePresetDropButtonGear.SelectedPreset = value;
			}
		}

		public enum EffectType{
			None,
			Full,
			InOut
		}
		private EffectType mEffectAs = EffectType.None;
		[Category("Grid")]
		public EffectType EffectAs {
			get {	return mEffectAs;}
			// Only records the change; nothing is raised here, so callers follow it with Perform
			// to notify and resync the radio buttons.
			set { 
				if(mEffectAs != value) {
					mEffectAs = value; 
					Modified = true;
				}
			}
		}


		[Category("Grid")]
		[DefaultValue("")]
		public string FullEffectPreset {
			get {
				return FXPresetDropButtonGear.SelectedPreset;
			}
			set {
				FXPresetDropButtonGear.SelectedPreset = value;
			}
		}

		[Category("Grid")]
		[DefaultValue("")]
		public string InEffectPreset {
			get {
				return InEffectPresetDropButtonGear.SelectedPreset;
			}
			set {
				InEffectPresetDropButtonGear.SelectedPreset = value;
			}
		}

		[Category("Grid")]
		[DefaultValue("")]
		public string OutEffectPreset {
			get {
				return OutEffectPresetDropButtonGear.SelectedPreset;
			}
			set {
				OutEffectPresetDropButtonGear.SelectedPreset = value;
			}
		}

		/// <summary>
		/// Backed by the numeric control, which is set to one decimal place with a maximum of
		/// 10000; setting it raises ValueChanged and so PerformForce.
		/// </summary>
		[Category("Grid")]
		[DefaultValue(typeof(decimal), "5")]
		public decimal Duration {
			get {
				return animDurationNumericUpDown.Value;
			}
			set {
				animDurationNumericUpDown.Value = value;
			}
		}

		[Category("Grid")]
		[DefaultValue(typeof(decimal), "1")]
		public decimal InEffectDuration {
			get {
				return effectInDurationNumericUpDown.Value;
			}
			set {
				effectInDurationNumericUpDown.Value = value;
			}
		}

		[Category("Grid")]
		[DefaultValue(typeof(decimal), "1")]
		public decimal OutEffectDuration {
			get {
				return effectOutDurationNumericUpDown.Value;
			}
			set {
				effectOutDurationNumericUpDown.Value = value;
			}
		}

		[Category("Grid")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CellSizeAlignMode CellSizeAlign {
			// When nothing is selected in the combo, the getter reports Original.
			get {
				var e = SelectedCellSizeAlignItem;
				if(e != null) {
					return e.Mode;
				}
				return CellSizeAlignMode.Original;
			}
			// Selects the matching item by mode. A mode not in CellSizeAlignItems leaves the
			// current selection unchanged. A real change raises SelectedIndexChanged, which runs
			// PerformForce.
			set {
				foreach(var e in CellSizeAlignItems) {
					if(e.Mode == value) {
						SelectedCellSizeAlignItem = e;
						return;
					}
				}
			}
		}

		[Category("Grid")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SafeArea {
			get {
				return textureAlignSafeAreaCheckBox.Checked;
			}
			set {
				textureAlignSafeAreaCheckBox.Checked = value;
			}
		}

		#endregion

		private CellSizeAlignItem SelectedCellSizeAlignItem {
			get {
				return (CellSizeAlignItem)textureMaskAlignComboBox.SelectedItem;
			}
			set {
				textureMaskAlignComboBox.SelectedItem = value;
			}
		}

		/// <summary>
		/// Nesting counter for notification suppression. Every increment must be matched by a
		/// decrement, and handlers act only at 0. For example, WindowManager's setter calling
		/// UpdateStatus takes it 0 -&gt; 1 -&gt; 2 -&gt; 1 -&gt; 0.
		/// </summary>
		int DisableNotifyCount = 1;

		#region DisableEnable

		/// <summary>
		/// Public callers must pair this with DisableNotify; an unmatched call leaves the counter
		/// off 0 and silences the gated handlers.
		/// </summary>
		public void EnableNotify()
		{
			DisableNotifyCount--;
		}

		public void DisableNotify()
		{
			DisableNotifyCount++;
		}
		#endregion
		#region Update

		void Update()
		{
			UpdateStatus();		
		}

		/// <summary>
		/// Requires a non-null WindowManager, which the setter guarantees. All three "seconds"
		/// labels share one lookup, and the combo item names are replaced with localized mode text.
		/// </summary>
		private void Localize() {
			var seconds = WindowManager.LocalizedText(EnumTxt.Seconds);

			alignCellRadioButton.Text = WindowManager.LocalizedText(EnumTxt.VideoWall_AlignCell);
			alignBlockRadioButton.Text = WindowManager.LocalizedText(EnumTxt.VideoWall_AlignBlock);
			alignRowRadioButton.Text = WindowManager.LocalizedText(EnumTxt.VideoWall_AlignLine);
			alignColumnRadioButton.Text = WindowManager.LocalizedText(EnumTxt.VideoWall_AlignColumn);
			visibleCellCheckBox.Text = WindowManager.LocalizedText(EnumTxt.VideoWall_CellVisible);
			loadTextureButton.Text = WindowManager.LocalizedText(EnumTxt.VideoWall_AddImage);

			texturePage.TextTitle = WindowManager.LocalizedText(EnumTxt.Texture);
			stylePage.TextTitle = WindowManager.LocalizedText(EnumTxt.Style);
			durationSekundenLabel.Values.Text = seconds;
			effectOutSekundenLabel.Values.Text = seconds;
			effectInSekundenLabel.Values.Text = seconds;

			texturePage.Text = WindowManager.LocalizedText(EnumTxt.Texture);
			stylePage.Text = WindowManager.LocalizedText(EnumTxt.Style);
			animPage.Text = WindowManager.LocalizedText(EnumTxt.Animation);
			textureAlignGroupBox.Values.Heading = WindowManager.LocalizedText(EnumTxt.VideoWall_Heading_Align);
			textureOptionGroupBox.Values.Heading = WindowManager.LocalizedText(EnumTxt.VideoWall_Heading_Options);
			animDurationGroupBox.Values.Heading= WindowManager.LocalizedText(EnumTxt.Duration);
			effectGroupBox.Values.Heading = WindowManager.LocalizedText(EnumTxt.Effect);
			styleGroupBox.Values.Heading= WindowManager.LocalizedText(EnumTxt.Design);
			effectRangeFxLabel.Values.Text = WindowManager.LocalizedText(EnumTxt.Effect) + ":";
			effectInLabel.Values.Text = WindowManager.LocalizedText(EnumTxt.InFX) + ":";
			effectOutLabel.Values.Text = WindowManager.LocalizedText(EnumTxt.OutFX) + ":";

			effectNoneRadioButton.Values.Text = WindowManager.LocalizedText(EnumTxt.VideoWall_FX_None);
			effectRangeRadioButton.Values.Text = WindowManager.LocalizedText(EnumTxt.VideoWall_FX_Total);
			effectInOutRadioButton.Values.Text = WindowManager.LocalizedText(EnumTxt.VideoWall_FX_InOut);

			foreach(var i in CellSizeAlignItems) {
				i.Name = WindowManager.LocalizedText(i.Mode);
			}
			textureAlignSafeAreaCheckBox.Text = WindowManager.LocalizedLabelText(EnumOptions.BlockAlignSafeArea);
	}

	void UpdateStatus()
	{
			// Increments the counter before assigning Checked and Enabled values, so the
			// CheckedChanged handlers those assignments fire do not write back to the cells.
			var cells =  SelectedCells;

			DisableNotifyCount++;

			// Only hides the drop hint; nothing here shows it again. videoWallControl_Load turns
			// it on.
			if(cells.Length > 0 )
			{
				videoWallControl.InfoVisible = false;
			}
			if(cells.Length == 0)
			{
				textureAlignTableLayoutPanel1.Enabled = false;
				visibleCellCheckBox.Enabled = false;
			}
			else{

				// Each alignment sets its own bit: Block 1, Cell 2, Row 4, Column 8. A single bit
				// means every selected cell agrees. A mix such as one ToCell and one ToRow cell
				// gives 6, and alignments outside the four cases add nothing; both land in the
				// default branch, which clears every alignment radio button.
				int flag = 0;
				bool atLeastOneHidden = false;
				foreach(var cell in cells)
				{
					switch(cell.TextureAligment)
					{
					case VideoWallTextureAligment.ToCell:
						flag |= 2;
						break;
					case VideoWallTextureAligment.ToRow:
						flag |= 4;
						break;
					case VideoWallTextureAligment.ToColumn:
						flag |= 8;
						break;
					case VideoWallTextureAligment.ToBlock:
						flag |= 1;
						break;
					}
					if(!cell.Visible)
					{
						atLeastOneHidden = true;
					}
				}

				loadTextureButton.Enabled = true;
				visibleCellCheckBox.Enabled = true;
				visibleCellCheckBox.Checked = !atLeastOneHidden;
				// A single hidden cell among the selection unchecks the visibility box and
				// disables the alignment choices.
				textureAlignTableLayoutPanel1.Enabled = !atLeastOneHidden;

				switch(flag)
				{
				case 1:
					alignBlockRadioButton.Checked = true;
					alignCellRadioButton.Checked = false;
					alignRowRadioButton.Checked = false;
					alignColumnRadioButton.Checked = false;
					break;
				case 2:
					alignBlockRadioButton.Checked = false;
					alignCellRadioButton.Checked = true;
					alignRowRadioButton.Checked = false;
					alignColumnRadioButton.Checked = false;
					break;
				case 4:
					alignBlockRadioButton.Checked = false;
					alignCellRadioButton.Checked = false;
					alignRowRadioButton.Checked = true;
					alignColumnRadioButton.Checked = false;
					break;
				case 8:
					alignBlockRadioButton.Checked = false;
					alignCellRadioButton.Checked = false;
					alignRowRadioButton.Checked = false;
					alignColumnRadioButton.Checked = true;
					break;
				default:
					alignBlockRadioButton.Checked = false;
					alignCellRadioButton.Checked = false;
					alignRowRadioButton.Checked = false;
					alignColumnRadioButton.Checked = false;
					break;
				}
			}
			// The effect radio buttons and their option groups follow EffectAs whether or not any
			// cell is selected.
			effectNoneRadioButton.Checked = (EffectAs==EffectType.None);
			effectRangeRadioButton.Checked = (EffectAs==EffectType.Full);
			effectInOutRadioButton.Checked = (EffectAs == EffectType.InOut);
			effectFullGroup.Enabled = (EffectAs==EffectType.Full);
			effectIOGroup.Enabled = (EffectAs==EffectType.InOut);

			DisableNotifyCount--;
	}
	#endregion

	/// <summary>
	/// Applies visibility to every selected cell. It then repaints the grid, resyncs the controls
	/// and raises GridChanged, in that order, so listeners see updated controls.
	/// </summary>
	private void ModifyVisibleCells(bool visible)
	{
		foreach(var cell in SelectedCells)
		{
			cell.Visible = visible;
		}

		videoWallControl.Invalidate();
		UpdateStatus();
		OnGridChanged(EventArgs.Empty);
	}

	private void ModifyTextureAligment(VideoWallTextureAligment align)
	{
		foreach(var cell in SelectedCells)
		{		
			cell.TextureAligment = align;
		}
		videoWallControl.Invalidate();
		UpdateStatus();
		OnGridChanged(EventArgs.Empty);
	}

	/// <summary>
	/// Notifies only when EffectAs has changed and notifications are enabled. The temporary
	/// increment keeps the Checked assignments in UpdateStatus from re-entering the effect
	/// handlers.
	/// </summary>
	void Perform()
	{
		if (Modified && DisableNotifyCount == 0) {
			DisableNotifyCount++;
			Modified = false;
			UpdateStatus ();
			OnGridChanged (EventArgs.Empty);
			DisableNotifyCount--;
		}
	}

	/// <summary>
	/// Same as Perform but without the Modified check. It is used for value and preset changes that
	/// have no dirty flag of their own, and it still clears Modified.
	/// </summary>
	void PerformForce()
	{
		if (DisableNotifyCount == 0) {
			DisableNotifyCount++;
			Modified = false;
			UpdateStatus ();
			OnGridChanged (EventArgs.Empty);
			DisableNotifyCount--;
		}
	}
	

	private void importImageButton_Click(object sender, System.EventArgs e)
	{
		try
		{
			// The edit texture IDs are read before the file dialog opens.
			var ids = videoWallControl.SortedEditTextureIDs;
			var fileNames = (videoWallControl.FileNamesFromDialog());
			if (fileNames != null)
			{
				var cells = SelectedCells;
				// With one selected cell, only the first chosen file is used. Otherwise IDs and
				// files are paired by index up to the shorter list: 3 IDs and 2 files give 2
				// assignments.
				if (cells.Length == 1)
				{
					videoWallControl.SetCellTexture(cells[0], fileNames[0]);
				}
				else
				{
					for (int i = 0; i < ids.Count && i < fileNames.Length; i++)
					{
						videoWallControl.SetTextureFileName(ids[i], fileNames[i]);
					}
				}
				// All selected cells are made visible after a load.
				videoWallControl.SetCellVisible(cells, true);
				videoWallControl.Invalidate();
				UpdateStatus();
				OnGridChanged(EventArgs.Empty);
			}
		}
		catch(Exception) 
		{
		}
	}
	
	#region videoWallControl Events
	private void videoWallControl_LoadableImage(object sender, melveLia.UI.Picture.ImageLoadableEventArgs e)
	{
		// With no outside subscriber, every image is treated as loadable.
		if(LoadableImage!=null)
			LoadableImage(this,e);
		else
			e.Valid=true;
	}

	private void videoWallControl_LoadImage(object sender, melveLia.UI.Picture.ImageLoadEventArgs e)
	{
		// With no outside subscriber, the image is read straight from the file path in the event
		// args.
		if(LoadImage!=null)
			LoadImage(this,e);
		else
			e.Image=System.Drawing.Image.FromFile(e.FileName);		
	}

	private void videoWallControl_SelectedChanged(object sender, EventArgs e)
	{
		UpdateStatus();
		if(SelectedChanged!=null)
		{
			SelectedChanged(this,e);
		}
	}

	private void videoWallControl_FileNamesChanged(object sender, EventArgs e)
	{
		UpdateStatus();
		if(FileNamesChanged!=null)
		{
			FileNamesChanged(this,e);
		}
	}
	#endregion

	#region Control Events

	private void videoWallControl_Load(object sender, EventArgs e)
	{
		// The drop hint is shown after the status refresh, so the first UpdateStatus cannot hide
		// it.
		UpdateStatus();
		videoWallControl.InfoVisible = true;
	}

	private void videoWallControl_StartingVisualEdit(object sender, EventArgs e)
	{
		OnStartingVisualEdit(EventArgs.Empty);
	}

	private void visibleCellCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		// Gated so that the programmatic Checked changes made in UpdateStatus do not write back to
		// the cells.
		if (DisableNotifyCount == 0)
		{
			ModifyVisibleCells(visibleCellCheckBox.Checked);
		}
	}

	/// <summary>
	/// Each alignment radio button writes its own alignment to the selected cells only while
	/// notifications are enabled.
	/// </summary>
	private void alignCellRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0)
		{
			ModifyTextureAligment(VideoWallTextureAligment.ToCell);
		}
	}

	private void alignColumnRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0)
		{
			ModifyTextureAligment(VideoWallTextureAligment.ToColumn);
		}
	}

	private void alignRowRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0)
		{
			ModifyTextureAligment(VideoWallTextureAligment.ToRow);
		}
	}

	private void alignBlockRadioButton_CheckedChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0)
		{
			ModifyTextureAligment(VideoWallTextureAligment.ToBlock);
		}
	}

	/// <summary>
	/// Shared by all four preset drop buttons; opening any of them announces a visual edit.
	/// </summary>
	private void presetDropButton_DropDown(object sender, ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs e)
	{
		OnStartingVisualEdit(EventArgs.Empty);
	}

	private void stylePresetDropButtonGear_SelectedPresetChanged(object sender, EventArgs e) {
		PerformForce();
	}

	#endregion

	private void effectNumericUpDown_ValueChanged(object sender, EventArgs e) {
			PerformForce();
	}

	private void effectPresetDropButtonGear_SelectedPresetChanged(object sender, EventArgs e) {
		PerformForce();
	}

	/// <summary>
	/// The three effect handlers set EffectAs themselves and leave the counter check to Perform.
	/// </summary>
	private void effectNoneRadioButton_CheckedChanged(object sender, EventArgs e) {
			EffectAs = EffectType.None;
			Perform();
	}

	private void effectRangeRadioButton_CheckedChanged(object sender, EventArgs e) {
			EffectAs = EffectType.Full;
			Perform();
	}

	private void effectInOutRadioButton_CheckedChanged(object sender, EventArgs e) {
			EffectAs = EffectType.InOut;
			Perform();
	}

	private void textureMaskAlignComboBox_SelectedIndexChanged(object sender, EventArgs e) {
		PerformForce();
	}

	private void textureAlignSafeAreaCheckBox_CheckedChanged(object sender, EventArgs e) {
		PerformForce();
	}
	
}
}
