/*
 * Shows a modal filter dialog where the user ticks which effect-parameter groups to use and picks
 * a time range. The caller first selects a mode with SetMosaicMode or SetInpaintMode, then calls
 * ShowClipboardFilterDialog. The mode decides which tree groups appear and which flag bits the
 * result may keep. A confirmed selection is stored as an environment value under a fixed GUID, and
 * that value is read back as the default when the caller passes None. AppForm is the dialog's
 * owner, and VidInpaintMediaService is passed on to the time-range header control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI
{
	using Medulla = melveLia.MedullaClr.Medulla;

	public class VidImpRequestComponent : System.ComponentModel.Component, ISupportInitialize
	{
		#region enums
		private enum ModesEnum { Mosaic, Inpaint };
		#endregion enums

		#region fields
		// input values
		private ModesEnum Mode;
		// properties
		private Form mAppForm = null;
		private VidInpaintMediaServiceComponent mVidInpaintMediaService = null;
		// local components
		private System.ComponentModel.IContainer components = null;
		#endregion fields

		#region public methods 
		public VidImpRequestComponent()
		{
			InitializeComponent();
		}
		public VidImpRequestComponent(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		#endregion public methods

		#region private methods
		private void PrvDispose()
		{
			// This only drops the references; neither linked object is disposed here.
			this.AppForm = null;
			this.VidInpaintMediaService = null;
		}
		#endregion private methods

		#region System.ComponentModel.ISupportInitialize Members
		void ISupportInitialize.BeginInit()
		{
		}
		void ISupportInitialize.EndInit()
		{
		}
		#endregion System.ComponentModel.ISupportInitialize Members

		#region properties
		[CategoryAttribute("Linking")]
		public Form AppForm
		{
			get { return mAppForm; }
			set { mAppForm = value; }
		}
		[CategoryAttribute("Linking")]
		public VidInpaintMediaServiceComponent VidInpaintMediaService
		{
			get { return this.mVidInpaintMediaService; }
			set
			{
				if (this.mVidInpaintMediaService != value)
				{
					this.mVidInpaintMediaService = value;
				}
			}
		}
		#endregion properties

		#region actions
		/// <summary>
		/// The method returns true only when the dialog ends with OK and at least one bit allowed
		/// for the current mode is checked. outFlags is assigned on every path, including cancel
		/// and exceptions, and timeRange stays Disabled unless OK was pressed.
		/// </summary>
		public bool ShowClipboardFilterDialog(out EffectParamFilterType outFlags, out TimeBounds timeRange, EffectParamFilterType initFlags)
		{
			bool Ok = false;
			var EnvarName = new Guid("{54BF77D3-AD8D-4911-B5DD-F5D365BC61E4}");
			int Flags = 0;
			EffectParamFilterType UsedFlags;
			timeRange = TimeBounds.Disabled;

			try
			{
				// A non-None initFlags overrides the stored selection, and the value it replaces
				// is not read at all.
				if (initFlags == EffectParamFilterType.None)
				{
					Medulla.EnvarcGetSINT32(EnvarName, out Flags, 0xffff);
				}
				else
				{
					Flags = (int)initFlags;
				}
				using (PropPageTreeOptions PropPage = new PropPageTreeOptions())
				{
					// Each call ties a label to one flag bit and returns an object whose Node is
					// placed into a group below. Some labels repeat: Smoothing covers both the
					// block and pencil bits, and Color covers both Color and Contour, so only the
					// parent group tells them apart.
					var n0 = PropPage.RegisterTag(Localize.Standard_BlockSize_A28B6D1E43E34C098891D97DE24F9781, VidInpaintServive.EffectParamFilterType.BlockSize);
					var n1 = PropPage.RegisterTag(Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720, VidInpaintServive.EffectParamFilterType.BlockSmoothing);
					var n2 = PropPage.RegisterTag(Localize.Standard_Bold_A737A4F2B3FD46E3803DE7976A127E47, VidInpaintServive.EffectParamFilterType.Pencil);
					var n3 = PropPage.RegisterTag(Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720, VidInpaintServive.EffectParamFilterType.PencilSmoothing);
					var n4 = PropPage.RegisterTag(Localize.Standard_Color_DC420FC48EFC4911B1074A0DBB356FC4, VidInpaintServive.EffectParamFilterType.Color);
					var n5 = PropPage.RegisterTag(Localize.Standard_Visible_65AF643AD5D7455F8E034123C0D59D19, VidInpaintServive.EffectParamFilterType.Visibility);
					var n6 = PropPage.RegisterTag(Localize.Standard_Color_DC420FC48EFC4911B1074A0DBB356FC4, VidInpaintServive.EffectParamFilterType.Contour);
					var n7 = PropPage.RegisterTag(Localize.Standard_Method_D899095CDE41426AB85B16F6C8CF474D, VidInpaintServive.EffectParamFilterType.Method);
					var n8 = PropPage.RegisterTag(Localize.Standard_Thickness_6BC964ED33BC4F46AF1FE7E09EF7B310, VidInpaintServive.EffectParamFilterType.Thickness);
					var n9 = PropPage.RegisterTag(Localize.Standard_FileName_87530FC133FF4EA7A604C20564332190, VidInpaintServive.EffectParamFilterType.SymbolFileName);
					var n10 = PropPage.RegisterTag(Localize.Standard_Location_970F65C77481449695483C34CDFC974E, VidInpaintServive.EffectParamFilterType.SymbolLocation);
					var n11 = PropPage.RegisterTag(Localize.Title_Radius_83A67D699DB04F9CB39A3F40B5F2DC57, VidInpaintServive.EffectParamFilterType.Radius);
					var n12 = PropPage.RegisterTag(Localize.Title_Stepping_D36E103A044D4CEAA76C55441D9D5543, VidInpaintServive.EffectParamFilterType.Stepping);
					TreeNode AttributesNode = new TreeNode(Localize.Standard_Mosaic_E9C0EDEC71BB48D08887B03113710863);
					TreeNode PaintNode = new TreeNode(Localize.Standard_Paint_983C3C7EC43D4A21BBA07AA98BDB45E8);
					TreeNode GeneralNode = new TreeNode(Localize.Standard_Attributes_7820ABAF769945498F8F4B3E0E8A7AEA);
					TreeNode MaskNode = new TreeNode(Localize.Standard_Mask_6F858F60F2814EE1888DE26C6D0B029B);
					TreeNode ContourNode = new TreeNode(Localize.Standard_Contour_D45B0BA98D764665B380AC46486F3959);
					TreeNode SymbolNode = new TreeNode(Localize.Standard_Symbol_9A6254A0814C45FBA545F63AD8BC8A14);
					TreeNode FillingNode = new TreeNode(Localize.Standard_Filling_63054E73E60E4314A9A4138742AA7612);
					FillingNode.Nodes.Add(n7.Node);
					FillingNode.Nodes.Add(n11.Node);
					FillingNode.Nodes.Add(n12.Node);
					AttributesNode.Nodes.Add(n0.Node);
					AttributesNode.Nodes.Add(n1.Node);
					PaintNode.Nodes.Add(n4.Node);
					ContourNode.Nodes.Add(n6.Node);
					ContourNode.Nodes.Add(n8.Node);
					SymbolNode.Nodes.Add(n9.Node);
					SymbolNode.Nodes.Add(n10.Node);
					MaskNode.Nodes.Add(n2.Node);
					// The pencil-smoothing bit gets a node only in Mosaic mode.
					if (this.Mode == ModesEnum.Mosaic)
					{
						MaskNode.Nodes.Add(n3.Node);
					}
					GeneralNode.Nodes.Add(n5.Node);
					// Inpaint shows the General, Filling and Mask groups. Mosaic, which is also
					// the fallback, shows General, Attributes, Mask, Paint, Contour and Symbol, so
					// the Filling nodes never appear there.
					switch (this.Mode)
					{
						case ModesEnum.Inpaint:
							// add mode-dependent nodes
							PropPage.Nodes.Add(GeneralNode);
							PropPage.Nodes.Add(FillingNode);
							PropPage.Nodes.Add(MaskNode);
							// define allowed bits
							UsedFlags = VidInpaintServive.EffectParamFilterType.Inpaint;
							break;
						case ModesEnum.Mosaic:
						default:
							// add mode-dependent nodes
							PropPage.Nodes.Add(GeneralNode);
							PropPage.Nodes.Add(AttributesNode);
							PropPage.Nodes.Add(MaskNode);
							PropPage.Nodes.Add(PaintNode);
							PropPage.Nodes.Add(ContourNode);
							PropPage.Nodes.Add(SymbolNode);
							// define allowed bits
							UsedFlags = VidInpaintServive.EffectParamFilterType.Mosaic;
							break;
					}
					// The nodes are pre-checked from Flags, whether Flags came from the stored
					// value or from initFlags.
					PropPage.SetCheckedByTagBits(Flags);

					PropPage.MinimumSize = new System.Drawing.Size(300, 200);

					// use tabform's custom header to add timerange control
					ActivateWorkAreaControl TimeRangeControl = new ActivateWorkAreaControl() { VidInpaintMediaService = this.VidInpaintMediaService };

					using (FormTabProperties TabForm = new FormTabProperties())
					{
						TabForm.Text = Localize.Standard_Filter_8467DA1283FC4E38956CF9556FC86F6C;
						TabForm.WindowID = new Guid("{7702D7A4-B0E8-4fe1-82D9-AA15C7A67D32}");
						TabForm.ShowApplyButton = false;
						TabForm.ShowUndoButton = false;
						TabForm.SetHeaderControl(TimeRangeControl);
						TabForm.Pages.Add(PropPage);
						if (TabForm.ShowDialog(this.AppForm) == DialogResult.OK)
						{
							// define result and return-value
							Ok = true;
							// Masking with UsedFlags removes any bits that do not belong to the
							// current mode. If nothing allowed is checked, Flags becomes 0, the
							// method returns false, and outFlags comes back as 0 instead of the
							// starting flags.
							Flags = PropPage.GetCheckedAsTagBits() & (int)UsedFlags;
							if (Flags == 0)
							{
								Ok = false;
							}
							// The time range is read only after OK.
							timeRange = TimeRangeControl.TimeRange;
						}
					}
					TimeRangeControl.Dispose();
				}
				// The selection is saved only when it is non-empty and confirmed, so cancelling
				// keeps the previously stored value.
				if (Ok)
				{
					Medulla.EnvarcSetSINT32(EnvarName, Flags);
				}
			}
			catch (Exception ex)
			{
				// The exception is reported and then swallowed, and execution continues to the out
				// assignment.
				Medulla.VerboseException(ex);
			}
			// On cancel, outFlags still holds the starting flags, either the loaded value or
			// initFlags.
			outFlags = (EffectParamFilterType)Flags;
			return Ok;
		}
		#endregion actions

		#region linking
		/// <summary>
		/// Call this before ShowClipboardFilterDialog, because the dialog reads Mode only while it
		/// builds the tree.
		/// </summary>
		public void SetMosaicMode()
		{
			this.Mode = ModesEnum.Mosaic;
		}
		public void SetInpaintMode()
		{
			this.Mode = ModesEnum.Inpaint;
		}
		#endregion linking

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The links are cleared before the designer container and the base class are
				// disposed.
				PrvDispose();
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion Component Designer generated code
	}
}
