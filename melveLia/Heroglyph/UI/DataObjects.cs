/*
 * Typed wrappers over Intui.IGenomeValue trees that carry messages and settings between the UI and
 * the WindowManager, each property mapped to a string key whose slash separates a directory from
 * its child. Writer types follow one sequence: Empty gets a fresh value from wm.MakeValue, the
 * caller sets properties, and SendAndDispose passes it on under a fixed EnumValues key. Reader
 * types wrap wm.Values[...] through Current and never dispose it. Booleans are stored as 1 or 0
 * and read as non-zero. Floats are read as doubles and narrowed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Intui = melveLiaIntuiUiV1;

namespace melveLia.Heroglyph.UI {
	/// <summary>
	/// Builds a videowall message: grid size, kerning, cell style and effect settings go into flat
	/// keys, and AddCell appends one entry per cell under "list".
	/// </summary>
	public class MakeVideowall {
		/// <summary>
		/// Owned by this wrapper until SendAndDispose, which passes it to the manager and sets this
		/// field to null; any property used after that throws NullReferenceException, and the same
		/// holds for every writer type below.
		/// </summary>
		public Intui.IGenomeValue GenomeValue;

		public MakeVideowall(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}

		public static MakeVideowall Empty(WindowManager wm) {
			return new MakeVideowall(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm) {
			wm.SendAndDisposeValue(EnumValues.MakeVideowall, GenomeValue);
			GenomeValue = null;
		}

		public int Columns {
			get { return GenomeValue.ReadInt32("columns"); }
			set { GenomeValue.SetInt32("columns", value); }
		}
		public int Rows {
			get { return GenomeValue.ReadInt32("rows"); }
			set { GenomeValue.SetInt32("rows", value); }
		}
		/// <summary>
		/// Combines Columns and Rows; the setter writes two separate keys, so Size(4, 3) stores
		/// columns=4 and rows=3.
		/// </summary>
		public Size Fields {
			get { return new Size(this.Columns, this.Rows); }
			set { Columns = value.Width; Rows = value.Height; }
		}

		public SizeF Kerning {
			get { return new SizeF((float)GenomeValue.ReadFloat("kerning/hrz"), (float)GenomeValue.ReadFloat("kerning/vrt")); }
			// The "kerning" directory is created before its two children are written.
			set { GenomeValue.MakeDir("kerning"); GenomeValue.SetFloat("kerning/hrz", value.Width); GenomeValue.SetFloat("kerning/vrt", value.Height); }
		}

		public string CellStyle {
			get { return GenomeValue.ReadString("CellStyle"); }
			set { GenomeValue.SetString("CellStyle", value); }
		}

		public melveLia.UI.CellSizeAlignMode CellSizeAlign {
			// The stored integer is cast straight to the enum, so a number with no matching member
			// is returned without error.
			get { return (melveLia.UI.CellSizeAlignMode)GenomeValue.ReadInt32("CellSizeAlign"); }
			set { GenomeValue.SetInt32("CellSizeAlign", ((int)value)); }
		}

		public bool SafeArea {
			get { return GenomeValue.ReadInt32("BlockAlignSafeArea") != 0; }
			set { GenomeValue.SetInt32("BlockAlignSafeArea", value ? 1 : 0); }
		}

		public string FullEffectPreset {
			get { return GenomeValue.ReadString("ThEffect"); }
			set { GenomeValue.SetString("ThEffect", value); }
		}
		public string InEffectPreset {
			get { return GenomeValue.ReadString("InEffect"); }
			set { GenomeValue.SetString("InEffect", value); }
		}
		public string OutEffectPreset {
			get { return GenomeValue.ReadString("OutEffect"); }
			set { GenomeValue.SetString("OutEffect", value); }
		}
		public float Duration {
			get { return (float)GenomeValue.ReadFloat("Duration"); }
			set { GenomeValue.SetFloat("Duration", value); }
		}
		public float InEffectDuration {
			get { return (float)GenomeValue.ReadFloat("InDuration"); }
			set { GenomeValue.SetFloat("InDuration", value); }
		}
		public float OutEffectDuration {
			get { return (float)GenomeValue.ReadFloat("OutDuration"); }
			set { GenomeValue.SetFloat("OutDuration", value); }
		}

		/// <summary>
		/// Appends one cell entry holding its grid position, a front texture or fallback color, an
		/// optional mask file and pixel size, visibility flags and texture alignment. TextureID and
		/// MaskID index the given collections; a null collection or an out-of-range or negative ID
		/// skips that part instead of throwing.
		/// </summary>
		public void AddCell(melveLia.UI.Video.VideoWallCell cell, 
							System.Collections.Specialized.StringCollection texFileNames,
							System.Collections.Specialized.StringCollection maskFileNames,
							Size[] pixelSizes) {
			Intui.IGenomeValue c = null;
			try {
				// The anonymous "list" container is created only on the first call, so repeated
				// AddCell calls add to the same list.
				if (!GenomeValue.Exists("list")) GenomeValue.MakeAnonymous("list");
				// Each entry is added by MakeDir on "list/." followed by GetValue on "list/>#";
				// the same two-step sequence adds route paths and points in MakeRoute.
				GenomeValue.MakeDir("list/.");
				// A null handle leaves the cell unwritten without any error.
				c = GenomeValue.GetValue("list/>#");
				if (c != null) {
					melveLia.Heroglyph.UI.TextureAligment ta, ma;

					// Default for alignments not listed below. AlignColumn gives Line/Line,
					// AlignScreen gives Column/Block and AlignBlock gives Block/Block. ta is later
					// written as the horizontal alignment and ma as the vertical one, both under
					// "front/texturealign".
					ta = ma = TextureAligment.Column;

					switch (cell.TextureAligment) {
						case melveLia.UI.Video.VideoWallTextureAligment.AlignColumn:
							ta = ma = TextureAligment.Line;
							break;

						case melveLia.UI.Video.VideoWallTextureAligment.AlignScreen:
							ta = TextureAligment.Column;
							ma = TextureAligment.Block;
							break;

						case melveLia.UI.Video.VideoWallTextureAligment.AlignBlock:
							ta = ma = TextureAligment.Block;
							break;

					}

					c.MakeDir("front");

					c.SetInt32("x", cell.Column);
					c.SetInt32("y", cell.Row);

					// A texture ID in range writes the file name; otherwise the default color is
					// written, so a cell gets one or the other. With three names, TextureID 2 uses
					// the third name and TextureID -1 uses the color.
					if (texFileNames != null && cell.TextureID >= 0 && cell.TextureID < texFileNames.Count) {
						c.SetString("front/Filename", texFileNames[cell.TextureID]);
					} else {
						ValueHelper.SetColor(c, cell.DefaultColor);
					}


					// The mask directory is made whenever MaskID indexes maskFileNames, even when
					// the name there is empty.
					if (maskFileNames != null && cell.MaskID >= 0 && cell.MaskID < maskFileNames.Count) {
						c.MakeDir("mask");

						if (!string.IsNullOrEmpty(maskFileNames[cell.MaskID])) {
							c.SetString("mask/Filename", maskFileNames[cell.MaskID]);
						}
						// pixelSizes is checked against MaskID on its own because it can be
						// shorter than maskFileNames. Width and height are written only when
						// positive, so a Size of (0, 0) adds nothing.
						if (pixelSizes != null && cell.MaskID < pixelSizes.Length) {
							if (pixelSizes[cell.MaskID].Width > 0) {
								c.SetInt32("mask/Width", pixelSizes[cell.MaskID].Width);
							}
							if (pixelSizes[cell.MaskID].Height > 0) {
								c.SetInt32("mask/Height", pixelSizes[cell.MaskID].Height);
							}
						}
					}

					
					// Hidden and ignored cells both get opacity 0; only ignored cells also get
					// ignore=1.
					if (!cell.Visible || cell.Ignore) {
						c.SetInt32("opacity", 0);
					}

					if (cell.Ignore) {
						c.SetInt32("ignore", 1);
					}

					ValueHelper.SetTextureAligmentHrz(c, ta, "front/texturealign");
					ValueHelper.SetTextureAligmentVrt(c, ma, "front/texturealign");
				}


			}finally {
				// The entry handle is released even when a write throws.
				if (c != null) c.Dispose();
			}
		}
	}

	/// <summary>
	/// Read-only view of the manager's stored timeline status. All four times come from the "piece"
	/// directory, and there is no SendAndDispose.
	/// </summary>
	public class TimelineObjectStatus {
		public Intui.IGenomeValue GenomeValue;

		public TimelineObjectStatus(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}

		public static TimelineObjectStatus Current(WindowManager wm) {
			return new TimelineObjectStatus(wm.Values[EnumValues.TimelineObjectStatus]);
		}

		public float StartTime {
			get { return (float)GenomeValue.ReadFloat("piece/start.time"); }
		}

		public float DurationTime {
			get { return (float)GenomeValue.ReadFloat("piece/duration.time"); }
		}

		public float InTime {
			get { return (float)GenomeValue.ReadFloat("piece/infx.duration.time"); }
		}

		public float OutTime {
			get { return (float)GenomeValue.ReadFloat("piece/outfx.duration.time"); }
		}
	}

	/// <summary>
	/// Writer for the same four times, using keys at the root instead of under "piece".
	/// </summary>
	public class TimelineObjectTime {
		public Intui.IGenomeValue GenomeValue;

		public TimelineObjectTime(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}

		public static TimelineObjectTime Empty(WindowManager wm) {
			return new TimelineObjectTime(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm) {
			wm.SendAndDisposeValue(EnumValues.TimelineObjectTime, GenomeValue);
			GenomeValue = null;
		}

		public float StartTime {
			get { return (float)GenomeValue.ReadFloat("start.time"); }
			set { GenomeValue.SetFloat("start.time", value); }
		}

		public float DurationTime {
			get { return (float)GenomeValue.ReadFloat("duration.time"); }
			set { GenomeValue.SetFloat("duration.time", value); }
		}

		public float InTime {
			get { return (float)GenomeValue.ReadFloat("infx.duration.time"); }
			set { GenomeValue.SetFloat("infx.duration.time", value); }
		}

		public float OutTime {
			get { return (float)GenomeValue.ReadFloat("outfx.duration.time"); }
			set { GenomeValue.SetFloat("outfx.duration.time", value); }
		}
	}

	/// <summary>
	/// Selects or deselects the timeline object with the given id. Its factory is named Emtpy, as
	/// in EnableRenderTimelineObject, not Empty.
	/// </summary>
	public class SelectTimelineObject {
		public Intui.IGenomeValue GenomeValue;
	
		public SelectTimelineObject(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}

		public static SelectTimelineObject Emtpy(WindowManager wm) {
			return new SelectTimelineObject(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm) {
			wm.SendAndDisposeValue(EnumValues.SelectTimelineObject, GenomeValue);
			GenomeValue = null;
		}

		public int ID {
			get { return GenomeValue.ReadInt32("id"); }
			set { GenomeValue.SetInt32("id", value); }
		}

		public bool Selected {
			get { return GenomeValue.ReadInt32("selected") != 0; }
			set { GenomeValue.SetInt32("selected", value ? 1 : 0); }
		}

		public bool Foil {
			get { return GenomeValue.ReadInt32("foil") != 0; }
			set { GenomeValue.SetInt32("foil", value ? 1 : 0); }
		}
	}

	/// <summary>
	/// Turns rendering on or off for one timeline object id through the "render" flag.
	/// </summary>
	public class EnableRenderTimelineObject {
		public Intui.IGenomeValue GenomeValue;

		public EnableRenderTimelineObject(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}

		public static EnableRenderTimelineObject Emtpy(WindowManager wm) {
			return new EnableRenderTimelineObject(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm) {
			wm.SendAndDisposeValue(EnumValues.EnableRenderTimelineObject, GenomeValue);
			GenomeValue = null;
		}

		public int ID {
			get { return GenomeValue.ReadInt32("id"); }
			set { GenomeValue.SetInt32("id", value); }
		}

		public bool Rendering {
			get { return GenomeValue.ReadInt32("render") != 0; }
			set { GenomeValue.SetInt32("render", value ? 1 : 0); }
		}
	}

	/// <summary>
	/// Requests a new time object of the given type string.
	/// </summary>
	public class MakeTimeObject {
		public Intui.IGenomeValue GenomeValue;

		public MakeTimeObject(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}

		public static MakeTimeObject Empty(WindowManager wm) {
			return new MakeTimeObject(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm) {
			wm.SendAndDisposeValue(EnumValues.MakeTimeObject, GenomeValue);
			GenomeValue = null;
		}

		public string Type {
			get { return GenomeValue.ReadString("type"); }
			set { GenomeValue.SetString("type", value); }
		}
	}

	/// <summary>
	/// Route message: an optional map image, the route with its paths and points, the locator path
	/// index and a ClearProject flag.
	/// </summary>
	public class MakeRoute {

		public Intui.IGenomeValue GenomeValue;

		public MakeRoute(Intui.IGenomeValue gv) {
			GenomeValue = gv;
		}
		public static MakeRoute Empty(WindowManager wm) {
			return new MakeRoute(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm) {
			wm.SendAndDisposeValue(EnumValues.MakeRoute, GenomeValue);
			GenomeValue = null;
		}
		/// <summary>
		/// The getter returns a new ImageGlyph on each call holding only the stored file name, so
		/// changes to it are not written back. The setter removes the whole "map" directory when
		/// given null or an empty file name.
		/// </summary>
		public melveLia.UI.Picture.ImageGlyph Map {
			get {
				return new melveLia.UI.Picture.ImageGlyph() {
					Texture = { FileName = GenomeValue.ReadString("map/Filename") }
				};
			}
			set {
				if (value == null || string.IsNullOrEmpty(value.Texture.FileName)) {
					GenomeValue.Remove("map");
				} else {
					GenomeValue.MakeDir("map");
					GenomeValue.SetString("map/Filename", value.Texture.FileName);
				}
			}
		}
		/// <summary>
		/// Write-only. The old "route" directory is removed first, so each assignment replaces it
		/// and null or a route with no paths clears it. Empty paths are skipped, so the stored list
		/// can be shorter than value.Pathes. A route whose paths are all empty still writes
		/// DurationTime and an empty pathes list.
		/// </summary>
		public Routes.Route Route {
			set {
				GenomeValue.Remove("route");

				if (value != null) {
					if (value.Pathes.Count > 0) {
						GenomeValue.MakeDir("route");
						GenomeValue.SetFloat("route/DurationTime", value.DurationTime);
						GenomeValue.MakeAnonymous("route/pathes");
						foreach (Routes.RoutePath path in value.Pathes) {
							if (!path.IsEmpty) {
								GenomeValue.MakeDir("route/pathes/.");
								Intui.IGenomeValue vll = null;
								try {
									vll = GenomeValue.GetValue("route/pathes/>#");
									if (vll != null) AddPath(path, vll);
								} finally {
									if (vll != null) vll.Dispose();
								}
							}
						}
					}
				}
			}
		}

		public int LocatorAtPath {
			get { return GenomeValue.ReadInt32("LocatorAtPath"); }
			set { GenomeValue.SetInt32("LocatorAtPath", value); }
		}

		public bool ClearProject {
			get { return GenomeValue.ReadInt32("ClearProject") != 0; }
			set { GenomeValue.SetInt32("ClearProject", value ? 1 : 0); }
		}

		/// <summary>
		/// Writes one path's timing and options into its list entry, then adds its points. Boolean
		/// options and strings are written only when set or non-empty, so a missing key means off
		/// or unset, while the floats such as TravelerZoom are written every time.
		/// </summary>
		private void AddPath(Routes.RoutePath path, Intui.IGenomeValue store) {
			// Created first, so a path with no points still stores an empty points list.
			store.MakeAnonymous("points");
			store.SetFloat("StartTime", path.StartTime);
			store.SetFloat("DurationTime", path.DurationTime);
			store.SetFloat("BeginPause", path.BeginPause);
			store.SetFloat("EndPause", path.EndPause);
			if (path.ShowTraveler)
				store.SetInt32("ShowTraveler", 1);
			if (path.ShowTravelPath)
				store.SetInt32("ShowTravelPath", 1);
			if (!string.IsNullOrEmpty(path.TravelLineStyle))
				store.SetString("TravelLineStyle", path.TravelLineStyle);
			if (!string.IsNullOrEmpty(path.TravelerObject))
				store.SetString("TravelerObject", path.TravelerObject);
			if (!string.IsNullOrEmpty(path.Walking))
				store.SetString("Walking", path.Walking);
			if (!string.IsNullOrEmpty(path.Text))
				store.SetString("name", path.Text);
			store.SetFloat("TravelerZoom", path.TravelerZoom);
			store.SetFloat("SightseeingStartPointPause", path.SightseeingStartPointPause);
			store.SetFloat("SightseeingEndPointPause", path.SightseeingEndPointPause);
			// Either the flag alone or the path in/out effects are written, never both. The effect
			// names are written without any emptiness check.
			if (path.AutoAnimatePath) {
				store.SetInt32("AutoAnimatePath", 1);
			} else {
				store.SetString("PathInFX", path.PathInFX);
				store.SetString("PathOutFX", path.PathOutFX);
				store.SetFloat("PathInDuration", (double)path.PathInDuration);
				store.SetFloat("PathOutDuration", (double)path.PathOutDuration);
			}
			// Traveler effect names and durations are written only together with
			// TravelerEffects=1.
			if (path.UsingTravelerObjectEffects) {
				store.SetInt32("TravelerEffects", 1);
				store.SetString("TravelerInFX", path.TravelerObjectInFX);
				store.SetString("TravelerOutFX", path.TravelerObjectOutFX);
				store.SetFloat("TravelerInDuration", (double)path.TravelerObjectInDuration);
				store.SetFloat("TravelerOutDuration", (double)path.TravelerObjectOutDuration);
			}
			// Points keep the order of path.Points, and each stores only x and y.
			foreach (Routes.RoutePoint pt in path.Points) {
				store.MakeDir("points/.");
				Intui.IGenomeValue GP = null;
				try {
					GP = store.GetValue("points/>#");
					if (GP != null) AddPoint(pt, GP);
				} finally {
					if (GP != null) GP.Dispose();
				}
			}
		}

		private void AddPoint(Routes.RoutePoint pt, Intui.IGenomeValue GP) {
			GP.SetFloat("x", pt.X);
			GP.SetFloat("y", pt.Y);
		}

	}

	/// <summary>
	/// Requests an image insert: file name, replace, new-box and as-mask flags, and a target size
	/// under size.x and size.y.
	/// </summary>
	public class InsertImage {
		public Intui.IGenomeValue GenomeValue;

		public InsertImage(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}

		public static InsertImage Empty(WindowManager wm) {
			return new InsertImage(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm) {
			wm.SendAndDisposeValue(EnumValues.InsertImage, GenomeValue);
			GenomeValue = null;
		}

		public string Filename
		{
			get { return GenomeValue.ReadString("Filename"); }
			set { GenomeValue.SetString("Filename", value); }
		}

		public bool Replace {
			get { return GenomeValue.ReadInt32("replace") != 0; }
			set { GenomeValue.SetInt32("replace", value ? 1 : 0); }
		}

		public bool NewBox {
			get { return GenomeValue.ReadInt32("NewBox") != 0; }
			set { GenomeValue.SetInt32("NewBox", value ? 1 : 0); }
		}

		public bool AsMask {
			get { return GenomeValue.ReadInt32("AsMask") != 0; }
			set { GenomeValue.SetInt32("AsMask", value ? 1 : 0); }
		}

		public float Width {
			get { return (float)GenomeValue.ReadFloat("size.x"); }
			set { GenomeValue.SetFloat("size.x", value); }
		}

		public float Height {
			get { return (float)GenomeValue.ReadFloat("size.y"); }
			set { GenomeValue.SetFloat("size.y", value); }
		}
	}

	/// <summary>
	/// Each option has two flags keyed by the enum member name. "used/&lt;name&gt;" is only read
	/// here, while "enabled/&lt;name&gt;" is the selection that can be set and sent. Setting
	/// RollOptimizer to true writes enabled/RollOptimizer = 1.
	/// </summary>
	public class PluginRenderInfo
	{
		internal enum Option
		{
			ExtendeColorSpace,
			RollOptimizer,
			FlickerFilter
		}
	
		public Intui.IGenomeValue GenomeValue;

		public PluginRenderInfo(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}
		public static PluginRenderInfo Current(WindowManager wm) {
			return new PluginRenderInfo(wm.Values[EnumValues.PluginRenderInfo]);
		}
		public static PluginRenderInfo Empty(WindowManager wm) {
			PluginRenderInfo ret = new PluginRenderInfo(wm.MakeValue());
			// Creates the "enabled" directory that SelectOption writes into.
			ret.GenomeValue.MakeDir("enabled");
			return ret;
		}

		public void SendAndDispose(WindowManager wm) {
			wm.SendAndDisposeValue(EnumValues.PluginRenderInfo, GenomeValue);
			GenomeValue = null;
		}

		internal bool OptionUsed(PluginRenderInfo.Option opt) {
			// ToString gives the member name, so renaming an Option member changes the key it
			// reads and writes.
			return GenomeValue.ReadInt32("used/" + opt.ToString()) != 0;
		}
		internal bool OptionSelected(PluginRenderInfo.Option opt) {
			return GenomeValue.ReadInt32("enabled/" + opt.ToString()) != 0;
		}
		internal void SelectOption(PluginRenderInfo.Option opt, bool value) {
			GenomeValue.SetInt32("enabled/" + opt.ToString(), value ? 1 : 0);
		}

		public bool UseExtendeColorSpace {
			get { return OptionUsed(PluginRenderInfo.Option.ExtendeColorSpace); }
		}
		public bool ExtendeColorSpace {
			get { return OptionSelected(PluginRenderInfo.Option.ExtendeColorSpace); }
			set { SelectOption(PluginRenderInfo.Option.ExtendeColorSpace, value); }
		}

		public bool UseRollOptimizer {
			get { return OptionUsed(PluginRenderInfo.Option.RollOptimizer); }
		}
		public bool RollOptimizer {
			get { return OptionSelected(PluginRenderInfo.Option.RollOptimizer); }
			set { SelectOption(PluginRenderInfo.Option.RollOptimizer, value); }
		}

		public bool UseFlickerFilter {
			get { return OptionUsed(PluginRenderInfo.Option.FlickerFilter); }
		}
		public bool FlickerFilter {
			get { return OptionSelected(PluginRenderInfo.Option.FlickerFilter); }
			set { SelectOption(PluginRenderInfo.Option.FlickerFilter, value); }
		}
	}

	/// <summary>
	/// Uses the same used/enabled scheme as PluginRenderInfo. The Zoom member has no property here
	/// and can only be reached through the internal option methods.
	/// </summary>
	public class DisplayOptionInfo
	{
		internal enum Option
		{
			VideoBackground,
			Transparent,
			TextSafeBorders,
			Zoom
		}

		public Intui.IGenomeValue GenomeValue;

		public DisplayOptionInfo(Intui.IGenomeValue gv)
		{
			this.GenomeValue = gv;
		}
		public static DisplayOptionInfo Current(WindowManager wm)
		{
			return new DisplayOptionInfo(wm.Values[EnumValues.DisplayOptionInfo]);
		}
		public static DisplayOptionInfo Empty(WindowManager wm)
		{
			DisplayOptionInfo ret = new DisplayOptionInfo(wm.MakeValue());
			ret.GenomeValue.MakeDir("enabled");
			return ret;
		}

		public void SendAndDispose(WindowManager wm)
		{
			wm.SendAndDisposeValue(EnumValues.DisplayOptionInfo, GenomeValue);
			GenomeValue = null;
		}

		internal bool OptionUsed(DisplayOptionInfo.Option opt)
		{
			return GenomeValue.ReadInt32("used/" + opt.ToString()) != 0;
		}
		internal bool OptionSelected(DisplayOptionInfo.Option opt)
		{
			return GenomeValue.ReadInt32("enabled/" + opt.ToString()) != 0;
		}
		internal void SelectOption(DisplayOptionInfo.Option opt, bool value)
		{
			GenomeValue.SetInt32("enabled/" + opt.ToString(), value ? 1 : 0);
		}

		public bool UseVideoBackground
		{
			get { return OptionUsed(DisplayOptionInfo.Option.VideoBackground); }
		}
		public bool VideoBackground
		{
			get { return OptionSelected(DisplayOptionInfo.Option.VideoBackground); }
			set { SelectOption(DisplayOptionInfo.Option.VideoBackground, value); }
		}

		public bool UseTransparent
		{
			get { return OptionUsed(DisplayOptionInfo.Option.Transparent); }
		}
		public bool Transparent
		{
			get { return OptionSelected(DisplayOptionInfo.Option.Transparent); }
			set { SelectOption(DisplayOptionInfo.Option.Transparent, value); }
		}

		public bool UseTextSafeBorders
		{
			get { return OptionUsed(DisplayOptionInfo.Option.TextSafeBorders); }
		}
		public bool TextSafeBorders
		{
			get { return OptionSelected(DisplayOptionInfo.Option.TextSafeBorders); }
			set { SelectOption(DisplayOptionInfo.Option.TextSafeBorders, value); }
		}
	}

	/// <summary>
	/// Reorder request: source and target indices, an after-item flag and a write-only FoilType.
	/// </summary>
	public class ReorderFoil {
		public Intui.IGenomeValue GenomeValue;

		public ReorderFoil(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}

		public static ReorderFoil Empty(WindowManager wm) {
			return new ReorderFoil(wm.MakeValue());
		}

		public void SendAndDispose(WindowManager wm) {
			wm.SendAndDisposeValue(EnumValues.ReorderFoil, GenomeValue);
			GenomeValue = null;
		}

		public int SourceIndex {
			get { return GenomeValue.ReadInt32("SourceIndex"); }
			set { GenomeValue.SetInt32("SourceIndex", value); }
		}

		public int TargetIndex {
			get { return GenomeValue.ReadInt32("TargetIndex"); }
			set { GenomeValue.SetInt32("TargetIndex", value); }
		}

		public bool AppearsAfterItem {
			get { return GenomeValue.ReadInt32("AppearsAfterItem") != 0; }
			set { GenomeValue.SetInt32("AppearsAfterItem", value ? 1 : 0); }
		}

		public EnumValues FoilType {
			// Stored as the EnumValues member name, not its number, and cannot be read back
			// through this type.
			set { GenomeValue.SetString("FoilType", value.ToString()); }
		}
	}

	/// <summary>
	/// Reads license-dependent UI settings from the manager's stored value: an optional ribbon tab,
	/// upgrade offers and the IsRapid flag.
	/// </summary>
	public class LicenseInfo
	{
		public class Upgrade
		{
			public Upgrade(string name, string infoUrl, string buyUrl)
			{
				this.Name = name;
				this.InfoUrl = infoUrl;
				this.BuyUrl = buyUrl;
			}
			public string Name { get; private set; }
			public string InfoUrl { get; private set; }
			public string BuyUrl { get; private set; }
		}

		/// <summary>
		/// Cache filled by ValidateUpgrades on first access to Upgrades. Upgrades returns this list
		/// itself, so a caller that adds to it changes the cache.
		/// </summary>
		private List<Upgrade> mUpgrades = new List<Upgrade>();

		public Intui.IGenomeValue GenomeValue;

		public LicenseInfo(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}
		public static LicenseInfo Current(WindowManager wm) {
			return new LicenseInfo(wm.Values[EnumValues.LicenseInfo]);
		}
		public bool UseRibbonTab
		{
			get { return GenomeValue.Exists("ribbontab"); }
		}
		public string RibbonTabName
		{
			get { return GenomeValue.ReadString("ribbontab/name"); }
		}
		public bool HasUpgrades
		{
			get { return GenomeValue.Exists("upgrades"); }
		}
		public ICollection<Upgrade> Upgrades
		{
			get
			{
				ValidateUpgrades();
				return mUpgrades;
			}
		}

		/// <summary>
		/// True only when "fem" exists and reads as 0; a missing key or any non-zero value gives
		/// false.
		/// </summary>
		public bool IsRapid
		{
			get
			{
				if (GenomeValue.Exists("fem")) {
					int i = GenomeValue.ReadInt32("fem");
					return i == 0;
				} else return false;
			}
		}

		/// <summary>
		/// Loads only while the cache is empty, so once filled it is not read again even if the
		/// stored value changes. If no entry has a name, the walk repeats on every access. Entries
		/// without a name are dropped, and missing URLs stay null.
		/// </summary>
		private void ValidateUpgrades()
		{
			if (mUpgrades.Count == 0 && HasUpgrades) {
				Intui.IGenomeValue vll = null;
				try {
					vll = GenomeValue.GetValue("upgrades");
					// The loop runs only if Begin succeeds, then reads each child until Next
					// returns false.
					if (vll != null && vll.Begin()) {
						do {
							string name = null;
							string infourl = null;
							string buyurl = null;
							if (vll.Exists("name")) name = vll.ReadString("name");
							if (vll.Exists("infourl")) infourl = vll.ReadString("infourl");
							if (vll.Exists("buyurl")) buyurl = vll.ReadString("buyurl");
							if (!string.IsNullOrEmpty(name)) mUpgrades.Add(new Upgrade(name, infourl, buyurl));
						} while (vll.Next());
					}
				} finally {
					if (vll != null) vll.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// HasCHM tests whether the "chm" key exists, and Chm reads that key as a string.
	/// </summary>
	public class HelpInfo {
		public Intui.IGenomeValue GenomeValue;

		public HelpInfo(Intui.IGenomeValue gv) {
			this.GenomeValue = gv;
		}

		public static HelpInfo Current(WindowManager wm) {
			return new HelpInfo(wm.Values[EnumValues.HelpInfo]);
		}

		public bool HasCHM {
			get { return GenomeValue.Exists("chm"); }
		}

		public string Chm {
			get { return GenomeValue.ReadString("chm");}
		}
	}



	public static class Resources {
		/// <summary>
		/// Each access builds a new Cursor from the embedded resource bytes, so callers get a
		/// separate instance to dispose.
		/// </summary>
		public static Cursor TargetCrossCursor {
			get {
				return new Cursor( new System.IO.MemoryStream( melveLia.Heroglyph.UI.Properties.Resources.TargetCrossCursor) );
			}
		}
	}
}
