using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using melveLia.UI.Video;
using melveLia.Heroglyph.UI.Controls;

namespace melveLia.Heroglyph.UI
{
	///<summary>
	/// information about assortment items from wizerd
	///</summary>
	public class WizardAssortmentInfo : IDisposable
	{
		public WizardAssortmentInfo()
		{
		}
		public WizardAssortmentInfo(string text, string imageName, string performObjectType, object performParam)
		{
			this.Text = text;
			this.ImageName = imageName;
			this.PerformObjectType = performObjectType;
			this.PerformObjectParam = performParam;
		}
		void IDisposable.Dispose()
		{
			// The param may implement the .NET IDisposable, the library's own IDisposable, or
			// both; each interface is disposed in turn.
			IDisposable par1 = this.PerformObjectParam as IDisposable;
			if (par1 != null)
			{
				par1.Dispose();
			}
			melveLiaIntuiUiV1.IDisposable par2 = this.PerformObjectParam as melveLiaIntuiUiV1.IDisposable;
			if (par2 != null)
			{
				par2.Dispose();
			}
			this.PerformObjectParam = null;
		} // Dispose()

		#region Helper
		private static Bitmap GlobImage(string name)
		{
			try
			{
				var res = Properties.Resources.ResourceManager.GetObject(name, Properties.Resources.Culture);
				return (Bitmap)res;
			}
			catch (Exception)
			{
				// A missing or non-bitmap resource falls back to the Exit24 image instead of
				// throwing.
				return Properties.Resources.Exit24;
			}
		}
		#endregion
		#region properties (white Box)
		///<summary>
		/// LargeImage from AssortmentItem (from ImageName)
		///</summary>
		public Image LargeImage
		{
			get {
				return GlobImage(this.ImageName);
			}
		}
		
		///<summary>
		/// Content Control Type, for rendering it on a form (example: ProductionInfoControl: information for a production)
		///</summary>
		public Type InfoControlType
		{
			get
			{
				switch (GetDataType())
				{
					case DataType.Production   : return typeof(ProductionWizardInfoControl);
					default                    : return null;
				}
			}
		}
		///<summary>
		/// ClusterText
		///</summary>
		public string ClusterText
		{
			get;
			set;
		}
		///<summary>
		/// GroupText
		///</summary>
		public string GroupText
		{
			get;
			set;
		}
		///<summary>
		/// Left Line in White Box
		///</summary>
		public string Text
		{
			get;
			set;
		}
		///<summary>
		/// Filename of resource (LargeImage)
		///</summary>
		public string ImageName
		{
			get;
			set;
		}
		///<summary>
		/// CreatePerformObject - Typename
		///</summary>
		public string PerformObjectType
		{
			get;
			set;
		}
		///<summary>
		/// CreatePerformObject - objectparam from defaults.gv
		///</summary>
		public object PerformObjectParam
		{
			get;
			set;
		}
		#endregion
		#region tags and defaults
		private enum DataType
		{
			Unknown = 0,
			Production = 1
		}
		private DataType GetDataType()
		{
			// Only the exact type name "SmartProductionWizard" gets a production info control.
			if (this.PerformObjectType == "SmartProductionWizard")
			{
				return DataType.Production;
			}
			return DataType.Unknown;
		}
		#endregion
		#region CreatePerformObject - from ItemType
		///<summary>
		/// CreatePerformObject - name + Job ; name
		///</summary>
		public object CreatePerformObject(WindowManager wm, VideoFormat videoFormat)
		{
			object result = null;
			if (String.IsNullOrEmpty(PerformObjectType))
			{
				return null;
			}
			else
			try {
				Type type_general = null;
				// First tries the short name as "melveLia.Heroglyph.UI.Jobs.<name>Job", then the
				// name as a full type name. Type.GetType without an assembly qualifier finds only
				// types in the calling assembly or mscorlib.
				if (type_general == null) { type_general = Type.GetType("melveLia.Heroglyph.UI.Jobs." + PerformObjectType + "Job"); } // find Old-Compatible-Jobfiles
				if (type_general == null) { type_general = Type.GetType(PerformObjectType); } // find fullname
				if (type_general == null) { throw new TypeLoadException(this.PerformObjectType + " Unknown Type for PerformObject via Wizard-Assortments"); }
				// CreateInstance of melveLia Namespace is more safety in this context
				result = type_general.Assembly.CreateInstance(type_general.FullName);
				melveLia.Heroglyph.UI.PerformObject.SetValue(result, this.Text);
				melveLia.Heroglyph.UI.PerformObject.Perform(result, wm, videoFormat, this.PerformObjectParam);
				return result;
			}
			catch(Exception applicationException1)
			{
				WindowManager.HandleError(applicationException1);
			}
			// Reached only after an exception; a partly set-up object is disposed and null is
			// returned.
			if (result != null && result is IDisposable)
			{
				((IDisposable)result).Dispose();
			}
			return null;
		}
		///<summary>
		/// default PerformPbject for PerformObjectParam
		///</summary>
		public static bool PerformObject(WindowManager wm, VideoFormat videoFormat, object obj)
		{
			try {
				// default: Perform IPerformObject
				melveLia.Heroglyph.UI.PerformObject.Perform(obj, wm, videoFormat, null);
				return true;
			}
			catch(Exception applicationException1)
			{
				WindowManager.HandleError(applicationException1);
			}
			return false;
		}
		#endregion
		#region CreateInfoControl - translation by DataType
		///<summary>
		/// It creates a information window for the assortmentItem
		///</summary>
		public Control CreateInfoControl()
		{
			DataType dt = GetDataType();
			if (dt == DataType.Production)
			{
				return new ProductionWizardInfoControl()
				{
					Dock = DockStyle.Fill
				};
			}
			return null;
		}
		#endregion
		#region UpdateInfoControl - translation by DataType
		///<summary>
		/// It updates the information window for the assortmentItem
		///</summary>
		public void UpdateInfoControl(Control ctrl)
		{
			DataType dt = GetDataType();
			if (dt != DataType.Production)
			{
				return;
			}
			ProductionWizardInfoControl proctrl = ctrl as ProductionWizardInfoControl;
			if (proctrl != null)
			{
				// PerformObjectParam has to be an GenomeValue
				proctrl.LoadPrests((melveLiaIntuiUiV1.IGenomeValue) this.PerformObjectParam);
			}
		}
		#endregion
	} // class WizardAssortmentInfo
} // namespace melveLia.Heroglyph.UI
