/*
 * Wraps the untyped IGenomeValue records that a WindowManager holds for editor state (clipboard,
 * edit mode, text, block, font, effect and design settings) in classes with typed properties.
 * Reading goes through Current, which wraps the record stored in wm.Values under the class's
 * EnumValues key. Classes that can also write pair Empty with SendAndDispose. Empty wraps a new
 * record from wm.MakeValue(). The caller sets properties on it, then SendAndDispose passes it to
 * wm.SendAndDisposeValue under that same key and clears the wrapper. Flags are stored as Int32
 * values where any nonzero value means true. The ValueState properties report whether a key exists
 * and whether its value is in range.
 */
using System;
using System.IO;
using System.Drawing;
using melveLiaIntuiUiV1;
using melveLiaIntuiUi;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI
{
	#region --- ClipboardStatus ---

	/// <summary>
	/// Read-only view of which clipboard commands are available. It has no Empty or SendAndDispose,
	/// so it only reads the record the WindowManager currently holds.
	/// </summary>
	public class ClipboardStatus
	{
		/// <summary>
		/// The record that every property reads and writes. Properties do no null checks, so the
		/// wrapper cannot be used with a null record.
		/// </summary>
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public ClipboardStatus(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		/// <summary>
		/// Wraps the stored clipboard record directly rather than a copy made here, so later reads
		/// see whatever that record holds at the time of the read.
		/// </summary>
		static public ClipboardStatus Current(WindowManager wm)
		{
			return new ClipboardStatus(wm.Values[EnumValues.ClipboardStatus]);
		}

		/// <summary>
		/// Any nonzero stored value means enabled, so for example 1 and -1 both give true.
		/// </summary>
		public bool CutEnabled
		{
			get { return GenomeValue.ReadInt32("cut") != 0; }
		}
		public bool CopyEnabled
		{
			get { return GenomeValue.ReadInt32("copy") != 0; }
		}
		public bool PasteEnabled
		{
			get { return GenomeValue.ReadInt32("paste") != 0; }
		}
		public bool DeleteEnabled
		{
			get { return GenomeValue.ReadInt32("delete") != 0; }
		}
	}

	#endregion

	#region --- EditMode ---

	/// <summary>
	/// Reads and requests the editor's active mode through a single "mode" string key.
	/// </summary>
	public class EditMode
	{
		/// <summary>
		/// Members are stored by their names through ToString and parsed back with Enum.Parse, so
		/// renaming a member changes the stored text and stops older text from parsing.
		/// </summary>
		public enum Modes
		{
			/// <summary>
			/// 不明なモード
			/// </summary>
			Unknown,
			/// <summary>
			/// ジェネリックモード
			/// </summary>
			Gereric,
			/// <summary>
			/// テキストモード
			/// </summary>
			Text,
			/// <summary>
			/// カーニングモード
			/// </summary>
			Kerning,
			/// <summary>
			/// パスモード
			/// </summary>
			Path,
			/// <summary>
			/// アニメーションモード
			/// </summary>
			Animate,
		};

		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public EditMode(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public EditMode Current(WindowManager wm)
		{
			return new EditMode(wm.Values[EnumValues.EditMode]);
		}

		static public EditMode Empty(WindowManager wm)
		{
			return new EditMode(wm.MakeValue());
		}

		/// <summary>
		/// Hands the record to the WindowManager under the EditMode key, then drops the reference.
		/// The wrapper must not be used after this call, because any property access would then
		/// dereference null.
		/// </summary>
		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.EditMode, GenomeValue);
			GenomeValue = null;
		}

		/// <summary>
		/// Converts the stored text to and from Modes by member name, for example Modes.Kerning is
		/// stored as "Kerning".
		/// </summary>
		public EditMode.Modes Mode
		{
			get
			{
				string ss = GenomeValue.ReadString("mode");
				// An absent or empty "mode" string is read as Gereric, not as Unknown.
				if (string.IsNullOrEmpty(ss))
					return Modes.Gereric;
				// Text that names no Modes member makes Enum.Parse throw an ArgumentException.
				return (Modes)Enum.Parse(typeof(Modes), ss);
			}
			set
			{
				GenomeValue.SetString("mode", value.ToString());
			}
		}
		/// <summary>
		/// Requests a mode change by sending a new record that holds only the "mode" key. The order
		/// is build, set, then send, and the wrapper is finished once the send is done.
		/// </summary>
		static public void ActivateMode(WindowManager wm, EditMode.Modes mode)
		{
			EditMode ed = Empty(wm);
			ed.Mode = mode;
			ed.SendAndDispose(wm);
		}
		/// <summary>
		/// Reads the mode from the stored EditMode record, so it reports the stored value and not a
		/// request that has not yet been sent.
		/// </summary>
		static public EditMode.Modes ActivatedMode(WindowManager wm)
		{
			EditMode ed = Current(wm);
			return ed.Mode;
		}
	}

	#endregion

	#region --- Text Info ---

	/// <summary>
	/// Read-only view of text justification buttons. Each of the five alignments has an
	/// "enabled/..." key for availability and a "checked/..." key for selection, and the two are
	/// read independently.
	/// </summary>
	public class TextJustifyStatus
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public TextJustifyStatus(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public TextJustifyStatus Current(WindowManager wm)
		{
			return new TextJustifyStatus(wm.Values[EnumValues.TextJustifyStatus]);
		}

		public bool LeftEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/left") != 0); }
		}
		public bool RightEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/right") != 0); }
		}
		public bool CenterEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/center") != 0); }
		}
		public bool BlockEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/block") != 0); }
		}
		public bool WordsEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/words") != 0); }
		}
		/// <summary>
		/// Checked state comes from its own key, so a button can read as checked while its enabled
		/// key is zero.
		/// </summary>
		public bool LeftChecked
		{
			get { return (GenomeValue.ReadInt32("checked/left") != 0); }
		}
		public bool RightChecked
		{
			get { return (GenomeValue.ReadInt32("checked/right") != 0); }
		}
		public bool CenterChecked
		{
			get { return (GenomeValue.ReadInt32("checked/center") != 0); }
		}
		public bool BlockChecked
		{
			get { return (GenomeValue.ReadInt32("checked/block") != 0); }
		}
		public bool WordsChecked
		{
			get { return (GenomeValue.ReadInt32("checked/words") != 0); }
		}
	}

	/// <summary>
	/// Horizontal spacing and baseline shift for kerning. It can be read from the current record or
	/// built and sent back.
	/// </summary>
	public class Kerning
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public Kerning(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public Kerning Current(WindowManager wm)
		{
			return new Kerning(wm.Values[EnumValues.Kerning]);
		}

		static public Kerning Empty(WindowManager wm)
		{
			return new Kerning(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.Kerning, GenomeValue);
			GenomeValue = null;
		}

		/// <summary>
		/// The availability flag for Spacing uses the same "hrz" suffix as the value key.
		/// </summary>
		public bool SpacingEnabled
		{
			get { return GenomeValue.ReadInt32("enabled/hrz") != 0; }
		}

		public bool BaselineEnabled
		{
			get { return GenomeValue.ReadInt32("enabled/baseline") != 0; }
		}

		public float Spacing
		{
			get { return (float)GenomeValue.ReadFloat("hrz"); }
			set { GenomeValue.SetFloat("hrz", value); }
		}

		/// <summary>
		/// Prefers the "baseline" key and falls back to "vrt" only when "baseline" is absent.
		/// </summary>
		public float Baseline
		{
			get 
			{
				if (GenomeValue.Exists("baseline"))
					return (float)GenomeValue.ReadFloat("baseline");
				return (float)GenomeValue.ReadFloat("vrt");
			}
			set
			{
				// Writes only "baseline". Once it is set, the getter no longer consults "vrt" for
				// this record.
				GenomeValue.SetFloat("baseline", value);
			}
		}
	}

	#endregion

	#region --- Block Info ---

	/// <summary>
	/// Read-only flags for the four stacking-order moves of a block (first, last, front, back).
	/// </summary>
	public class BlockDeepStatus
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public BlockDeepStatus(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public BlockDeepStatus Current(WindowManager wm)
		{
			return new BlockDeepStatus(wm.Values[EnumValues.BlockDeepStatus]);
		}

		public bool ToFirstEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/first") != 0); }
		}
		public bool ToLastEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/last") != 0); }
		}
		public bool ToFrontEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/front") != 0); }
		}
		public bool ToBackEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/back") != 0); }
		}
	}

	/// <summary>
	/// Read-only flags for block alignment and size-matching commands. Each flag is its own
	/// "enabled/..." key.
	/// </summary>
	public class BlockAlignStatus
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public BlockAlignStatus(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public BlockAlignStatus Current(WindowManager wm)
		{
			return new BlockAlignStatus(wm.Values[EnumValues.BlockAlignStatus]);
		}

		public bool LeftEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/left") != 0); }
		}
		public bool RightEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/right") != 0); }
		}
		public bool TopEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/top") != 0); }
		}
		public bool BottomEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/bottom") != 0); }
		}
		/// <summary>
		/// The horizontal and vertical center flags are stored as "hcenter" and "vcenter".
		/// </summary>
		public bool HrzCenterEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/hcenter") != 0); }
		}
		public bool VrtCenterEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/vcenter") != 0); }
		}
		public bool JustifyWidthEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/fullwidth") != 0); }
		}
		public bool JustifyHeightEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/fullheight") != 0); }
		}
		public bool JustifySizeEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/fullsize") != 0); }
		}
	}

	/// <summary>
	/// Position and size of the selected block, read from the current record or built and sent
	/// back. Each coordinate has a matching State property.
	/// </summary>
	public class BlockMetricInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public BlockMetricInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public BlockMetricInfo Current(WindowManager wm)
		{
			return new BlockMetricInfo(wm.Values[EnumValues.BlockMetricInfo]);
		}

		static public BlockMetricInfo Empty(WindowManager wm)
		{
			return new BlockMetricInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.BlockMetricInfo, GenomeValue);
			GenomeValue = null;
		}

		/// <summary>
		/// A single flag for the whole record, separate from whether any one coordinate key exists.
		/// </summary>
		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		public float Left
		{
			get
			{
				return (float)GenomeValue.ReadFloat("left");
			}
			set
			{
				GenomeValue.SetFloat("left", value);
			}
		}
		/// <summary>
		/// The State properties here only test whether the key exists. Any stored number, including
		/// a negative one, counts as Normal.
		/// </summary>
		public ValueState LeftState
		{
			get
			{
				if (GenomeValue.Exists("left") == false)
					return ValueState.Undefed;
				return ValueState.Normal;
			}
		}
		public float Top
		{
			get
			{
				return (float)GenomeValue.ReadFloat("top");
			}
			set
			{
				GenomeValue.SetFloat("top", value);
			}
		}
		public ValueState TopState
		{
			get
			{
				if (GenomeValue.Exists("top") == false)
					return ValueState.Undefed;
				return ValueState.Normal;
			}
		}
		public float Width
		{
			get
			{
				return (float)GenomeValue.ReadFloat("width");
			}
			set
			{
				GenomeValue.SetFloat("width", value);
			}
		}
		public ValueState WidthState
		{
			get
			{
				if (GenomeValue.Exists("width") == false)
					return ValueState.Undefed;
				return ValueState.Normal;
			}
		}
		public float Height
		{
			get
			{
				return (float)GenomeValue.ReadFloat("height");
			}
			set
			{
				GenomeValue.SetFloat("height", value);
			}
		}
		public ValueState HeightState
		{
			get
			{
				if (GenomeValue.Exists("height") == false)
					return ValueState.Undefed;
				return ValueState.Normal;
			}
		}
	}

	#endregion

	#region --- Font Info ---

	/// <summary>
	/// Font source flags, font name and size, and proportional scaling for the selection.
	/// </summary>
	public class FontInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public FontInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public FontInfo Current(WindowManager wm)
		{
			return new FontInfo(wm.Values[EnumValues.FontInfo]);
		}

		static public FontInfo Empty(WindowManager wm)
		{
			return new FontInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.FontInfo, GenomeValue);
			GenomeValue = null;
		}

		/// <summary>
		/// The FontMode and ImageMode flags come from two separate keys, so both or neither may be
		/// set.
		/// </summary>
		public bool FontMode
		{
			get { return (GenomeValue.ReadInt32("type.font") != 0); }
		}
		public bool ImageMode
		{
			get { return (GenomeValue.ReadInt32("type.image") != 0); }
		}
		public string FontIDName
		{
			get
			{
				return GenomeValue.ReadString("fontname");
			}
			set
			{
				GenomeValue.SetString("fontname", value);
			}
		}
		public float FontWidth
		{
			get
			{
				return (float)GenomeValue.ReadFloat("width");
			}
			set
			{
				GenomeValue.SetFloat("width", value);
			}
		}
		public float FontHeight
		{
			get
			{
				return (float)GenomeValue.ReadFloat("height");
			}
			set
			{
				GenomeValue.SetFloat("height", value);
			}
		}
		/// <summary>
		/// Three outcomes: an absent key gives Undefed, a key that holds a null or empty name gives
		/// Ambivalent, and anything else gives Normal.
		/// </summary>
		public ValueState FontIDNameState
		{
			get
			{
				if (GenomeValue.Exists("fontname") == false)
					return ValueState.Undefed;
				if (string.IsNullOrEmpty(FontIDName) == true)
					return ValueState.Ambivalent;
				return ValueState.Normal;
			}
		}
		/// <summary>
		/// Zero counts as Ambivalent here, as it does for height. For example, a stored width of 0
		/// gives Ambivalent and 0.5 gives Normal.
		/// </summary>
		public ValueState FontWidthState
		{
			get
			{
				if (GenomeValue.Exists("width") == false)
					return ValueState.Undefed;
				if (FontWidth <= 0)
					return ValueState.Ambivalent;
				return ValueState.Normal;
			}
		}
		public ValueState FontHeightState
		{
			get
			{
				if (GenomeValue.Exists("height") == false)
					return ValueState.Undefed;
				if (FontHeight <= 0)
					return ValueState.Ambivalent;
				return ValueState.Normal;
			}
		}
		/// <summary>
		/// Stored as Int32 1 or 0. On reading, any nonzero value is treated as true.
		/// </summary>
		public bool ProportionalScale
		{
			get { return GenomeValue.ReadInt32("proportional") != 0; }
			set { GenomeValue.SetInt32("proportional", value ? 1 : 0); }
		}
	}

	/// <summary>
	/// Bold weight and its availability, read from the current record or built and sent back.
	/// </summary>
	public class BoldInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public BoldInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public BoldInfo Current(WindowManager wm)
		{
			return new BoldInfo(wm.Values[EnumValues.BoldInfo]);
		}

		static public BoldInfo Empty(WindowManager wm)
		{
			return new BoldInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.BoldInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		public float Weight
		{
			get
			{
				return (float)GenomeValue.ReadFloat("weight");
			}
			set
			{
				GenomeValue.SetFloat("weight", value);
			}
		}
		/// <summary>
		/// Only negative weights count as Ambivalent. A weight of 0 gives Normal, unlike font width
		/// and height, where 0 is already Ambivalent.
		/// </summary>
		public ValueState WeightState
		{
			get
			{
				if (GenomeValue.Exists("weight") == false)
					return ValueState.Undefed;
				if (Weight < 0)
					return ValueState.Ambivalent;
				return ValueState.Normal;
			}
		}
	}

	/// <summary>
	/// Italic slant angle and its availability.
	/// </summary>
	public class ItalicInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public ItalicInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public ItalicInfo Current(WindowManager wm)
		{
			return new ItalicInfo(wm.Values[EnumValues.ItalicInfo]);
		}

		static public ItalicInfo Empty(WindowManager wm)
		{
			return new ItalicInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.ItalicInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		public float Angle
		{
			get
			{
				return (float)GenomeValue.ReadFloat("angle");
			}
			set
			{
				GenomeValue.SetFloat("angle", value);
			}
		}
		/// <summary>
		/// Only existence is tested, so negative and zero angles are both Normal.
		/// </summary>
		public ValueState AngleState
		{
			get
			{
				if (GenomeValue.Exists("angle") == false)
					return ValueState.Undefed;
				return ValueState.Normal;
			}
		}
	}

	/// <summary>
	/// Size setting with an availability flag, stored under the "size" key.
	/// </summary>
	public class TubeInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public TubeInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public TubeInfo Current(WindowManager wm)
		{
			return new TubeInfo(wm.Values[EnumValues.TubeInfo]);
		}

		static public TubeInfo Empty(WindowManager wm)
		{
			return new TubeInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.TubeInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		public float Size
		{
			get
			{
				return (float)GenomeValue.ReadFloat("size");
			}
			set
			{
				GenomeValue.SetFloat("size", value);
			}
		}
		/// <summary>
		/// Negative sizes give Ambivalent. For example, -1 gives Ambivalent and 0 gives Normal.
		/// </summary>
		public ValueState SizeState
		{
			get
			{
				if (GenomeValue.Exists("size") == false)
					return ValueState.Undefed;
				if (Size < 0)
					return ValueState.Ambivalent;
				return ValueState.Normal;
			}
		}
	}

	/// <summary>
	/// Dash distance with an availability flag.
	/// </summary>
	public class DashInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public DashInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public DashInfo Current(WindowManager wm)
		{
			return new DashInfo(wm.Values[EnumValues.DashInfo]);
		}

		static public DashInfo Empty(WindowManager wm)
		{
			return new DashInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.DashInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		public float Distance
		{
			get
			{
				return (float)GenomeValue.ReadFloat("distance");
			}
			set
			{
				GenomeValue.SetFloat("distance", value);
			}
		}
		/// <summary>
		/// Negative distances give Ambivalent and zero gives Normal.
		/// </summary>
		public ValueState DistanceState
		{
			get
			{
				if (GenomeValue.Exists("distance") == false)
					return ValueState.Undefed;
				if (Distance < 0)
					return ValueState.Ambivalent;
				return ValueState.Normal;
			}
		}
	}

	/// <summary>
	/// Read-only flip availability and flip state. All four flip states are bits of one
	/// "selected/mask" integer.
	/// </summary>
	public class GlyphFlipStatus
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public GlyphFlipStatus(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public GlyphFlipStatus Current(WindowManager wm)
		{
			return new GlyphFlipStatus(wm.Values[EnumValues.GlyphFlipStatus]);
		}

		public bool HorizontalFlipEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/hrz") != 0); }
		}

		public bool VerticalFlipEnabled
		{
			get { return (GenomeValue.ReadInt32("enabled/vrt") != 0); }
		}

		/// <summary>
		/// The plain flip properties report the mask bits, not the texture bits.
		/// </summary>
		public bool HorizontalFliped
		{
			get { return MaskHorizontalFliped; }
		}

		public bool VerticalFliped
		{
			get { return MaskVerticalFliped; }
		}

		/// <summary>
		/// Bit 0x01 is the horizontal mask flip and bit 0x02 the vertical one. For example, a
		/// stored mask of 0x101 reads as horizontally flipped for both mask and texture, and not
		/// vertically flipped for either.
		/// </summary>
		public bool MaskHorizontalFliped
		{
			get { return (GenomeValue.ReadInt32("selected/mask") & 0x01) != 0; }
		}

		public bool MaskVerticalFliped
		{
			get { return (GenomeValue.ReadInt32("selected/mask") & 0x02) != 0; }
		}

		/// <summary>
		/// Texture flips use bits 0x100 (horizontal) and 0x200 (vertical), so they are read
		/// independently of the mask bits.
		/// </summary>
		public bool TextureHorizontalFliped
		{
			get { return (GenomeValue.ReadInt32("selected/mask") & 0x100) != 0; }
		}

		public bool TextureVerticalFliped
		{
			get { return (GenomeValue.ReadInt32("selected/mask") & 0x200) != 0; }
		}
	}
	#endregion

	#region --- Decorate Info ---

	/// <summary>
	/// Opacity value and its availability.
	/// </summary>
	public class OpacityInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public OpacityInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public OpacityInfo Current(WindowManager wm)
		{
			return new OpacityInfo(wm.Values[EnumValues.OpacityInfo]);
		}

		static public OpacityInfo Empty(WindowManager wm)
		{
			return new OpacityInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.OpacityInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		public float Opacity
		{
			get
			{
				return (float)GenomeValue.ReadFloat("opacity");
			}
			set
			{
				GenomeValue.SetFloat("opacity", value);
			}
		}
		/// <summary>
		/// Negative values give Ambivalent. Nothing here checks an upper bound.
		/// </summary>
		public ValueState OpacityState
		{
			get
			{
				if (GenomeValue.Exists("opacity") == false)
					return ValueState.Undefed;
				if (Opacity < 0)
					return ValueState.Ambivalent;
				return ValueState.Normal;
			}
		}
	}

	/// <summary>
	/// Blur radius, held as a general radius plus separate horizontal and vertical radii under
	/// three different keys.
	/// </summary>
	public class BlurInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public BlurInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public BlurInfo Current(WindowManager wm)
		{
			return new BlurInfo(wm.Values[EnumValues.BlurInfo]);
		}

		static public BlurInfo Empty(WindowManager wm)
		{
			return new BlurInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.BlurInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		/// <summary>
		/// The general radius is stored under "rad" and does not feed into the horizontal or
		/// vertical radius.
		/// </summary>
		public float Radius
		{
			get { return (float)GenomeValue.ReadFloat("rad"); }
			set { GenomeValue.SetFloat("rad", value); }
		}
		public float HorizontalRadius
		{
			get { return (float)GenomeValue.ReadFloat("hrz.rad"); }
			set { GenomeValue.SetFloat("hrz.rad", value); }
		}
		public float VerticalRadius
		{
			get { return (float)GenomeValue.ReadFloat("vrt.rad"); }
			set { GenomeValue.SetFloat("vrt.rad", value); }
		}
		/// <summary>
		/// Tests only the general "rad" key. The horizontal and vertical radii have no State
		/// property.
		/// </summary>
		public ValueState RadiusState
		{
			get
			{
				if (GenomeValue.Exists("rad") == false)
					return ValueState.Undefed;
				if (Radius < 0)
					return ValueState.Ambivalent;
				return ValueState.Normal;
			}
		}

		/// <summary>
		/// Flag values that combine with |. Undefined is 0, so it means that neither bit is set.
		/// </summary>
		[Flags]
		public enum Direction : int
		{
			Undefined = 0,
			Horizonal = 0x01,
			Vertical = 0x02
		}
		/// <summary>
		/// Derives the direction from the two per-axis radii and ignores Radius. For example, hrz 2
		/// and vrt 0 give Horizonal, both 2 give Horizonal | Vertical (0x03), and both 0 give
		/// Undefined.
		/// </summary>
		public BlurInfo.Direction BlurDirection
		{
			get
			{
				BlurInfo.Direction direction = BlurInfo.Direction.Undefined;
				if (HorizontalRadius > 0)
					direction |= BlurInfo.Direction.Horizonal;
				if (VerticalRadius > 0)
					direction |= BlurInfo.Direction.Vertical;
				return direction;
			}
		}
	}

	/// <summary>
	/// Rotation about the Z axis with an availability flag.
	/// </summary>
	public class RotationInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public RotationInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public RotationInfo Current(WindowManager wm)
		{
			return new RotationInfo(wm.Values[EnumValues.RotationInfo]);
		}

		static public RotationInfo Empty(WindowManager wm)
		{
			return new RotationInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.RotationInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		public float ZAngle
		{
			get
			{
				return (float)GenomeValue.ReadFloat("z");
			}
			set
			{
				GenomeValue.SetFloat("z", value);
			}
		}
		/// <summary>
		/// Only existence is tested, so any stored angle is Normal.
		/// </summary>
		public ValueState ZAngleState
		{
			get
			{
				if (GenomeValue.Exists("z") == false)
					return ValueState.Undefed;
				return ValueState.Normal;
			}
		}
	}

	#endregion

	#region --- Design Info ---

	/// <summary>
	/// Front surface design: texture category, color, image path, id and texture alignment. Most of
	/// these are read and written through ValueHelper on the same record.
	/// </summary>
	public class FrontDesignInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public FrontDesignInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public FrontDesignInfo Current(WindowManager wm)
		{
			return new FrontDesignInfo(wm.Values[EnumValues.FrontDesignInfo]);
		}

		static public FrontDesignInfo Empty(WindowManager wm)
		{
			return new FrontDesignInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.FrontDesignInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		/// <summary>
		/// ValueHelper decides which keys hold the category, color and image path, so these
		/// properties share the record's key space with the keys written directly here.
		/// </summary>
		public TextureCategory Type
		{
			get { return ValueHelper.GetTextureCategory(GenomeValue); }
			set { ValueHelper.SetTextureCategory(GenomeValue, value); }
		}
		public Color Color
		{
			get { return ValueHelper.GetColor(GenomeValue); }
			set { ValueHelper.SetColor(GenomeValue, value); }
		}
		public string ImagePath
		{
			get { return ValueHelper.GetImagePath(GenomeValue); }
			set { ValueHelper.SetImagePath(GenomeValue, value); }
		}
		/// <summary>
		/// Stored directly under "id", unlike the fields above it, which go through ValueHelper.
		/// </summary>
		public string ID
		{
			get { return GenomeValue.ReadString("id"); }
			set { GenomeValue.SetString("id", value); }
		}
		public TextureAligment HorizontalTextureAligment
		{
			get { return ValueHelper.GetTextureAligmentHrz(GenomeValue); }
			set { ValueHelper.SetTextureAligmentHrz(GenomeValue, value); }
		}
		public TextureAligment VerticalTextureAligment
		{
			get { return ValueHelper.GetTextureAligmentVrt(GenomeValue); }
			set { ValueHelper.SetTextureAligmentVrt(GenomeValue, value); }
		}

		/// <summary>
		/// A single combined alignment derived from the horizontal and vertical ones. The getter
		/// asks ValueHelper to merge them, and the setter asks it to split a value back into the
		/// two.
		/// </summary>
		public TextureAligment SmartTextureAligment
		{
			get
			{
				return ValueHelper.SmartTextureAligment(HorizontalTextureAligment, VerticalTextureAligment);
			}
			set
			{
				TextureAligment hrz;
				TextureAligment vrt;
				// The split fills both outputs before either property is written, so the record is
				// changed only after ValueHelper returns.
				ValueHelper.DataOfSmartTextureAligment(value, out hrz, out vrt);
				// The horizontal part is written before the vertical one. Both go to the same
				// record, which is sent only when SendAndDispose is called.
				HorizontalTextureAligment = hrz;
				VerticalTextureAligment = vrt;
			}
		}
	}
	/// <summary>
	/// Shadow design, reduced to an id plus enabled and used flags.
	/// </summary>
	public class ShadowDesignInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public ShadowDesignInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public ShadowDesignInfo Current(WindowManager wm)
		{
			return new ShadowDesignInfo(wm.Values[EnumValues.ShadowDesignInfo]);
		}

		static public ShadowDesignInfo Empty(WindowManager wm)
		{
			return new ShadowDesignInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.ShadowDesignInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		/// <summary>
		/// Used is a separate key from Enabled, so a design may be enabled yet unused, or used
		/// while its enabled flag is zero.
		/// </summary>
		public bool Used
		{
			get { return (GenomeValue.ReadInt32("used") != 0); }
		}
		public string ID
		{
			get { return GenomeValue.ReadString("id"); }
			set { GenomeValue.SetString("id", value); }
		}
	}
	/// <summary>
	/// Outline design. It has the same texture fields as the front design but no alignment, plus a
	/// Used flag.
	/// </summary>
	public class OutlineDesignInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public OutlineDesignInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public OutlineDesignInfo Current(WindowManager wm)
		{
			return new OutlineDesignInfo(wm.Values[EnumValues.OutlineDesignInfo]);
		}

		static public OutlineDesignInfo Empty(WindowManager wm)
		{
			return new OutlineDesignInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.OutlineDesignInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		public bool Used
		{
			get { return (GenomeValue.ReadInt32("used") != 0); }
		}
		public TextureCategory Type
		{
			get { return ValueHelper.GetTextureCategory(GenomeValue); }
			set { ValueHelper.SetTextureCategory(GenomeValue, value); }
		}
		public Color Color
		{
			get { return ValueHelper.GetColor(GenomeValue); }
			set { ValueHelper.SetColor(GenomeValue, value); }
		}
		public string ImagePath
		{
			get { return ValueHelper.GetImagePath(GenomeValue); }
			set { ValueHelper.SetImagePath(GenomeValue, value); }
		}
		public string ID
		{
			get { return GenomeValue.ReadString("id"); }
			set { GenomeValue.SetString("id", value); }
		}
	}

	/// <summary>
	/// Design settings with the same layout as the outline design, kept under their own EnumValues
	/// key, so their records are read and sent separately.
	/// </summary>
	public class PersDesignInfo
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		public PersDesignInfo(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			GenomeValue = gv;
		}

		static public PersDesignInfo Current(WindowManager wm)
		{
			return new PersDesignInfo(wm.Values[EnumValues.PersDesignInfo]);
		}

		static public PersDesignInfo Empty(WindowManager wm)
		{
			return new PersDesignInfo(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.PersDesignInfo, GenomeValue);
			GenomeValue = null;
		}

		public bool Enabled
		{
			get { return (GenomeValue.ReadInt32("enabled") != 0); }
		}
		public bool Used
		{
			get { return (GenomeValue.ReadInt32("used") != 0); }
		}
		public TextureCategory Type
		{
			get { return ValueHelper.GetTextureCategory(GenomeValue); }
			set { ValueHelper.SetTextureCategory(GenomeValue, value); }
		}
		public Color Color
		{
			get { return ValueHelper.GetColor(GenomeValue); }
			set { ValueHelper.SetColor(GenomeValue, value); }
		}
		public string ImagePath
		{
			get { return ValueHelper.GetImagePath(GenomeValue); }
			set { ValueHelper.SetImagePath(GenomeValue, value); }
		}
		public string ID
		{
			get { return GenomeValue.ReadString("id"); }
			set { GenomeValue.SetString("id", value); }
		}
	}

	#endregion
}
