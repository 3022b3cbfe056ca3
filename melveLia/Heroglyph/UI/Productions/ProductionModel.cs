using System;
using System.Collections.Generic;
using System.ComponentModel;
using melveLiaIntuiUiV1;

namespace melveLia.Heroglyph.UI.Productions
{
	/// <summary>
	/// A list that owns its items: ClearDispose and Dispose dispose every item that can be.
	/// </summary>
	[Serializable]
	public class ProductionCollection<T> : List<T>, IDisposable
	{
		public void ClearDispose()
		{
			foreach (T item in this) {
				IDisposable d = item as IDisposable;
				if (d != null)
					d.Dispose();
			}
			Clear();
		}

		public void Dispose()
		{
			ClearDispose();
		}
	}

	/// <summary>One place of a template project that a behavior fills ("gloc").</summary>
	[Serializable]
	public class Target
	{
		public string GLoc { get; set; }
	}

	[Serializable]
	public class TargetCollection : ProductionCollection<Target>
	{
	}

	/// <summary>
	/// What a production template lets the user fill in: its type, the preset it starts from,
	/// the group it is shown in, and the targets in the template it goes to.
	/// </summary>
	[Serializable]
	public class Behavior
	{
		private readonly TargetCollection mTargets = new TargetCollection();
		private readonly PresetCollection mPresets = new PresetCollection();

		public string ID { get; set; }
		public BehaviorType Type { get; set; }
		public string GroupID { get; set; }
		public EnumValues PresetSource { get; set; }
		public string BlockAlign { get; set; }
		public string Exclude { get; set; }
		/// <summary>The heading of the panel the behavior is shown in ("headline").</summary>
		public string Headline { get; set; }

		public TargetCollection Targets
		{
			get { return mTargets; }
		}

		/// <summary>The pictures an image behavior offers ("presets", each child holding "path").</summary>
		public PresetCollection Presets
		{
			get { return mPresets; }
		}

		/// <summary>Design, effect and image behaviors take a preset (an image its style).</summary>
		public static bool ContainsPreset(BehaviorType type)
		{
			return type == BehaviorType.TextboxDesign || type == BehaviorType.TextlineDesign ||
				type == BehaviorType.Design || type == BehaviorType.Effect || type == BehaviorType.Image;
		}

		public static bool ContainsImage(BehaviorType type)
		{
			return type == BehaviorType.Image;
		}

		public static bool ContainsText(BehaviorType type)
		{
			return type == BehaviorType.Textbox || type == BehaviorType.Textline;
		}

		public static bool ContainsTextScale(BehaviorType type)
		{
			return ContainsText(type);
		}

		public static bool ContainsTime(BehaviorType type)
		{
			return type == BehaviorType.Time || type == BehaviorType.ProjectOverlapTime;
		}

		/// <summary>The shortest and longest time a time behavior takes, in seconds ("mintime", "maxtime").</summary>
		public decimal MinTime { get; set; }
		public decimal MaxTime { get; set; }

		/// <summary>
		/// Reads one entry: "id", "type", "group", "preset", "blockalign", "exclude", "headline",
		/// the "targets" list, each child holding "gloc", and the "presets" list.
		/// </summary>
		internal static Behavior ReadFrom(IGenomeValue value)
		{
			Behavior b = new Behavior();
			b.ID = value.ReadString("id");
			b.Type = (BehaviorType)EnumOf(typeof(BehaviorType), value.ReadString("type"), BehaviorType.Unknown);
			b.GroupID = value.ReadString("group");
			b.PresetSource = (EnumValues)EnumOf(typeof(EnumValues), value.ReadString("preset"), EnumValues.Undefined);
			b.BlockAlign = value.ReadString("blockalign");
			b.Exclude = value.ReadString("exclude");
			b.Headline = value.ReadString("headline");
			b.MinTime = (decimal)value.ReadFloat("mintime");
			b.MaxTime = (decimal)value.ReadFloat("maxtime");
			using (IGenomeValue targets = value.GetValue("targets")) {
				if (targets != null && targets.Begin()) {
					do {
						b.Targets.Add(new Target { GLoc = targets.ReadString("gloc") });
					} while (targets.Next());
				}
			}
			using (IGenomeValue presets = value.GetValue("presets")) {
				if (presets != null && presets.Begin()) {
					do {
						b.Presets.Add(new Preset { Path = presets.ReadString("path") });
					} while (presets.Next());
				}
			}
			return b;
		}

		static object EnumOf(Type enumType, string name, object defaultValue)
		{
			return Enum.IsDefined(enumType, name ?? "") ? Enum.Parse(enumType, name) : defaultValue;
		}
	}

	/// <summary>A picture an image behavior offers.</summary>
	[Serializable]
	public class Preset
	{
		public string Path { get; set; }
	}

	[Serializable]
	public class PresetCollection : ProductionCollection<Preset>
	{
	}

	[Serializable]
	public class BehaviorCollection : ProductionCollection<Behavior>
	{
		public Behavior Find(string id)
		{
			return Find(b => b.ID == id);
		}

		/// <summary>Adds a behavior for every child of value.</summary>
		public void ReadFrom(IGenomeValue value, BehaviorCollection known)
		{
			if (value.Begin()) {
				do {
					Add(Behavior.ReadFrom(value));
				} while (value.Next());
			}
		}
	}

	/// <summary>
	/// A production template: the project file it is made from and the behaviors a user fills.
	/// </summary>
	[Serializable]
	public class PresetProject : IDisposable
	{
		private readonly BehaviorCollection mBehaviors = new BehaviorCollection();

		public string FileName { get; set; }

		/// <summary>The template's behaviors; they belong to the production's collection.</summary>
		public BehaviorCollection Behaviors
		{
			get { return mBehaviors; }
		}

		public override string ToString()
		{
			return System.IO.Path.GetFileNameWithoutExtension(FileName ?? "");
		}

		public void Dispose()
		{
			mBehaviors.Clear();
		}
	}

	[Serializable]
	public class PresetProjectCollection : ProductionCollection<PresetProject>
	{
		/// <summary>
		/// Adds a template for every child of value: its "filename" and the "behaviors" list,
		/// whose children name behaviors of the given collection by id.
		/// </summary>
		public void ReadFrom(IGenomeValue value, BehaviorCollection behaviors)
		{
			if (value.Begin()) {
				do {
					PresetProject p = new PresetProject();
					p.FileName = value.ReadString("filename");
					using (IGenomeValue ids = value.GetValue("behaviors")) {
						if (ids != null && ids.Begin()) {
							do {
								Behavior b = behaviors.Find(ids.ReadString(""));
								if (b != null)
									p.Behaviors.Add(b);
							} while (ids.Next());
						}
					}
					Add(p);
				} while (value.Next());
			}
		}
	}

	/// <summary>What the user set for one behavior of a template on one page.</summary>
	[Serializable]
	public class Stock
	{
		public Behavior Behavior { get; set; }
		public int PageIndex { get; set; }
		public string Text { get; set; }
		public string ImagePath { get; set; }
		public string PresetID { get; set; }
		public string Texture { get; set; }
		public string Alignment { get; set; }
		public decimal Time { get; set; }
		public decimal TextScale { get; set; }
		public bool Enabled { get; set; }

		public Stock()
		{
			Enabled = true;
			TextScale = 1;
		}

		public BehaviorType Type
		{
			get { return Behavior == null ? BehaviorType.Unknown : Behavior.Type; }
		}

		#region Alignment text: parts "Mode" or "Mode=value", separated by ';'

		const char AlignmentSeparator = ';';

		public static string AligmentToString(StockAligment mode)
		{
			return mode.ToString();
		}

		public static string ComposeAlignmentString(StockAligment mode, decimal value)
		{
			return AligmentToString(mode) + "=" + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		static string PartName(string part)
		{
			int i = part.IndexOf('=');
			return (i < 0 ? part : part.Substring(0, i)).Trim();
		}

		static List<string> Parts(string alignment)
		{
			return new List<string>((alignment ?? "").Split(new[] { AlignmentSeparator }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>The part of the alignment for the mode, or null.</summary>
		public static string FindAlignment(string alignment, StockAligment mode)
		{
			return Parts(alignment).Find(p => PartName(p) == AligmentToString(mode));
		}

		public static bool ContainsAlignment(string alignment, StockAligment mode)
		{
			return FindAlignment(alignment, mode) != null;
		}

		/// <summary>The value of a part "Mode=value"; 0 for none.</summary>
		public static decimal ExtractAlignmentDecimalData(string part)
		{
			decimal value;
			int i = part == null ? -1 : part.IndexOf('=');
			return i >= 0 && decimal.TryParse(part.Substring(i + 1), System.Globalization.NumberStyles.Number,
				System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		/// <summary>Puts the part in, in place of a part of the same mode.</summary>
		public static string AddAlignment(string alignment, string part)
		{
			List<string> parts = Parts(alignment);
			int i = parts.FindIndex(p => PartName(p) == PartName(part));
			if (i < 0)
				parts.Add(part);
			else
				parts[i] = part;
			return string.Join(AlignmentSeparator.ToString(), parts.ToArray());
		}

		public static string AddAlignment(string alignment, StockAligment mode)
		{
			return AddAlignment(alignment, AligmentToString(mode));
		}

		public static string RemoveAlignment(string alignment, string[] modes)
		{
			List<string> parts = Parts(alignment);
			parts.RemoveAll(p => Array.IndexOf(modes, PartName(p)) >= 0);
			return string.Join(AlignmentSeparator.ToString(), parts.ToArray());
		}

		#endregion

		#region Texture of a plain colour: "#RRGGBB"

		public static string TextureFrom(System.Drawing.Color color)
		{
			return System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(color.R, color.G, color.B));
		}

		public static bool TryColorFromTexture(string texture, out System.Drawing.Color color)
		{
			color = System.Drawing.Color.Empty;
			if (string.IsNullOrEmpty(texture) || texture[0] != '#' || texture.Length != 7)
				return false;
			int rgb;
			if (!int.TryParse(texture.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out rgb))
				return false;
			color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(rgb));
			return true;
		}

		#endregion

		/// <summary>Takes the user's values of another stock, not its behavior or page.</summary>
		public void AssignFromMaster(Stock master)
		{
			Text = master.Text;
			ImagePath = master.ImagePath;
			PresetID = master.PresetID;
			Texture = master.Texture;
			Alignment = master.Alignment;
			Time = master.Time;
			TextScale = master.TextScale;
			Enabled = master.Enabled;
		}
	}

	[Serializable]
	public class StockCollection : ProductionCollection<Stock>
	{
	}

	/// <summary>
	/// Edits one stock: every value set is written to the stock and raises PropertyChanged.
	/// </summary>
	public class StockEdit : INotifyPropertyChanged, IDisposable
	{
		private Stock mStock;

		public StockEdit(Stock stock)
		{
			mStock = stock;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public Stock Stock
		{
			get { return mStock; }
		}

		void Changed(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		public string Text
		{
			get { return mStock.Text; }
			set { mStock.Text = value; Changed("Text"); }
		}

		public string ImagePath
		{
			get { return mStock.ImagePath; }
			set { mStock.ImagePath = value; Changed("ImagePath"); }
		}

		public string PresetID
		{
			get { return mStock.PresetID; }
			set { mStock.PresetID = value; Changed("PresetID"); }
		}

		public string Texture
		{
			get { return mStock.Texture; }
			set { mStock.Texture = value; Changed("Texture"); }
		}

		public string Alignment
		{
			get { return mStock.Alignment; }
			set { mStock.Alignment = value; Changed("Alignment"); }
		}

		public decimal Time
		{
			get { return mStock.Time; }
			set { mStock.Time = value; Changed("Time"); }
		}

		public decimal TextScale
		{
			get { return mStock.TextScale; }
			set { mStock.TextScale = value; Changed("TextScale"); }
		}

		public void Dispose()
		{
			PropertyChanged = null;
		}
	}

	/// <summary>
	/// One page of a production: the template it is made from, its stocks, its length and
	/// whether the template's background is left out.
	/// </summary>
	[Serializable]
	public class ResultProject
	{
		private readonly StockCollection mStocks = new StockCollection();

		public PresetProject Preset { get; set; }
		public bool RemoveBackground { get; set; }
		public decimal Duration { get; set; }
		/// <summary>The index of Preset among the production's templates while the page is saved.</summary>
		public int PresetSerializeIndex { get; set; }

		public StockCollection Stocks
		{
			get { return mStocks; }
		}
	}

	[Serializable]
	public class ResultProjectCollection : ProductionCollection<ResultProject>
	{
	}

	/// <summary>
	/// Reads saved production pages back into this build's types, whatever version of the
	/// assembly saved them.
	/// </summary>
	public class DeserializeBinder : System.Runtime.Serialization.SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			return typeof(Production).Assembly.GetType(typeName) ?? Type.GetType(typeName + ", " + assemblyName);
		}
	}
}
