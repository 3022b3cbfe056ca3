/*
 * Draws one chart of camera translation, rotation or Rollershutter data over a time ruler, and
 * lets the user scrub a current needle or hover a caret needle with the mouse and arrow keys.
 * Setting Chart creates a nested ChartBase subclass. That subclass reads samples from the linked
 * PathologyComponent and plots them through this control's FillChart, DrawChart, DrawMark and
 * DrawTip helpers. The display window, cut points and current time come from the linked
 * PositionComponent when one is set, and from local fields otherwise. OnPaint draws the
 * background, ruler, chart, gloss and cut ranges once into a bitmap kept with a CacheID snapshot,
 * and on each paint draws only the needles and tips over it. Property setters and component events
 * flush that bitmap or invalidate the control, so the next paint rebuilds what changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI.Properties;

namespace melveLia.Mercalli.UI
{
	/// <summary>
	/// Implements ISupportInitialize so designer code can set many properties between BeginInit and
	/// EndInit without a repaint after each one.
	/// </summary>
	public class PathologyChartControl: UserControl, ISupportInitialize
	{
		/// <summary>
		/// Read from the active chart's Status in DrawStaticContent: NoDatas shows the no-data
		/// message, Flatline shows the disabled message with the chart name, and only Normal draws
		/// the chart name and the plot.
		/// </summary>
		internal enum ChartStatus
		{
			NoDatas,
			Flatline,
			Normal
		}

		/// <summary>
		/// Mouse mode. MouseMoveCurrentNeedle is set while a button is down, and mouse movement
		/// moves Current. MouseMoveCaretNeedle is set while hovering, and movement moves Caret.
		/// None ignores movement.
		/// </summary>
		internal enum EditMode
		{
			None,
			MouseMoveCurrentNeedle,
			MouseMoveCaretNeedle
		}

		/// <summary>
		/// Pass selector for DrawMark. Every runs a Background pass over all marks and then a
		/// Foreground pass, so no mark's background covers another mark's foreground.
		/// </summary>
		private enum MarkDrawState
		{
			Every,
			Background,
			Foreground
		}

		private enum MarkType
		{
			None,
			SuppressPositive,
			SuppressNegative
		}

		private enum TipStyle
		{
			Normal,
			Headline
		}

		/// <summary>
		/// Base of the per-type charts. Assigning Pathology binds the chart to its owning control:
		/// the old owner's binding gets Cleanup, the new one gets Initialize, and Dispose only
		/// clears the owner. Subclasses override Status, Paint and Tip and draw through the owner's
		/// private helpers.
		/// </summary>
		private class ChartBase: IDisposable
		{
			private PathologyChartControl mPathology;

			public PathologyChartControl Pathology
			{
				get
				{
					return mPathology;
				}
				set
				{
					if (mPathology != null) {
						Cleanup();
					}

					mPathology = value;

					if (mPathology != null) {
						Initialize();
					}
				}
			}

			public void Dispose()
			{
				Pathology = null;
			}

			/// <summary>
			/// Gives nested charts access to the owner's private tip renderer.
			/// </summary>
			public void DrawTip(Graphics g, Rectangle bounds, decimal time, TipDisplay tip)
			{
				Pathology.DrawTip(g, bounds, time, tip);
			}

			public virtual void Initialize()
			{
			}

			public virtual void Cleanup()
			{
			}

			public virtual void Paint(Graphics g, Rectangle chartBounds)
			{
			}

			public virtual void Tip(Graphics g, Rectangle chartBounds, decimal caretTime)
			{
			}

			/// <summary>
			/// Y of the ruler line for the given bounds. Example: Top 10 and Height 100 give 110
			/// for Bottom, 10 for Top and 60 for Center. The chart subclasses work out their own
			/// centre line inside Paint.
			/// </summary>
			public virtual int Baseline(Rectangle bounds)
			{
				switch (NoniusAlignment) {
				case VerticalAlignment.Bottom: return bounds.Top + bounds.Height;
				case VerticalAlignment.Top: return bounds.Top;
				default:
				case VerticalAlignment.Center: return bounds.Top + bounds.Height / 2;
				}
			}

			public virtual VerticalAlignment NoniusAlignment
			{
				get { return VerticalAlignment.Center; }
			}

			/// <summary>
			/// Returns NoDatas when there is no owner, when no PathologyComponent is linked, or
			/// when the linked one is not Online. Subclasses turn Normal into Flatline when their
			/// compensation is off.
			/// </summary>
			public virtual ChartStatus Status
			{
				get {
					if (Pathology == null || Pathology.Pathology == null)
						return ChartStatus.NoDatas;
					if (!Pathology.Pathology.Online)
						return ChartStatus.NoDatas;
					return ChartStatus.Normal;
				}
			}
		}

		#region TipItem, TipDisplay, CachedID, SuppressArea
		/// <summary>
		/// One line of a hover tip. LayoutTip writes Layout as a rectangle relative to the tip, and
		/// DrawTip then moves it to absolute coordinates, so each item is laid out once per draw.
		/// </summary>
		private class TipItem
		{
			public TipItem(string text, TipStyle style, Color fgColor)
			{
				Text = text;
				Style = style;
				FgColor = fgColor;
			}

			public static TipItem Normal(string txt, Color fgColor)
			{
				return new TipItem(txt, TipStyle.Normal, fgColor);
			}

			/// <summary>
			/// Overloads without a colour use Silver.
			/// </summary>
			public static TipItem Normal(string txt)
			{
				return new TipItem(txt, TipStyle.Normal, Color.Silver);
			}

			public static TipItem Headline(string txt, Color fgColor)
			{
				return new TipItem(txt, TipStyle.Headline, fgColor);
			}

			public static TipItem Headline(string txt)
			{
				return new TipItem(txt, TipStyle.Headline, Color.Silver);
			}

			public string Text { get; set; }
			public TipStyle Style { get; set; }
			public Color FgColor { get; set; }
			public Rectangle Layout { get; set; }
		}

		/// <summary>
		/// Ordered list of tip lines, drawn top to bottom in insertion order.
		/// </summary>
		private class TipDisplay
		{
			private List<TipItem> mItems = new List<TipItem>();

			public ICollection<TipItem> Items
			{
				get { return mItems; }
			}
		}

		/// <summary>
		/// Snapshot of the inputs baked into the cached static bitmap. ValidateCache compares a
		/// fresh snapshot field by field and drops the bitmap on any difference. Settings not
		/// captured here, such as colours, gloss and suppress limits, flush the cache from their
		/// own setters instead.
		/// </summary>
		private class CacheID
		{
			public decimal DisplayStart { get; set; }
			public decimal DisplayEnd { get; set; }
			public decimal CutInTime { get; set; }
			public decimal CutOutTime { get; set; }
			public bool CutIOVisible { get; set; }
			public int DataModifyCount { get; set; }
		}

		/// <summary>
		/// A suppression warning span built by BuildSuppressMarks. X and Width come from the
		/// plotted points' pixel X, Y is the absolute pixel row of the crossing nearest the
		/// baseline, and Mark tells which side of the baseline the span is on.
		/// </summary>
		private class InfoMark
		{
			public float X { get; set; }
			public float Width { get; set; }
			public float Y { get; set; }
			public MarkType Mark { get; set; }
		}

		/// <summary>
		/// Turns per-sample limit-crossing arrays into contiguous warning spans. The arrays follow
		/// the charts' layout: slot 0 and slot PointCount+1 are baseline anchors, and the samples
		/// fill StartIndex to StartIndex+PointCount-1. A suppressed-point entry holds the plotted
		/// pixel Y of a sample that crossed its limit and 0 otherwise; any value within 0.1 of zero
		/// counts as not crossed.
		/// </summary>
		private class BuildSuppressMarks
		{
			public int StartIndex { get; set; }
			public int PointCount { get; set; }
			public float Baseline { get; set; }
			public PointF[] HorizontalPoints { get; set; }
			public PointF[] VerticalPoints { get; set; }
			public float[] HorizontalSuppressedPoints { get; set; }
			public float[] VerticalSuppressedPoints { get; set; }

			// 1d point : horizontal & vertical method
			public float[] SuppressedPoints
			{
				// When one array is assigned to both channels, MakeMarks skips the separate
				// vertical pass. It allocates VerticalLimitPoints only for a distinct vertical
				// array.
				set {
					HorizontalSuppressedPoints = value;
					VerticalSuppressedPoints = value;
				}
			}

			// 2d point : horizontal & vertical method
			public PointF[] Points
			{
				// Marks reads only HorizontalPoints, for the X and the width of each span, so both
				// channels must share X positions.
				set {
					HorizontalPoints = value;
					VerticalPoints = value;
				}
			}

			/// <summary>
			/// Per-sample local crossing offsets from Baseline, indexed like the point arrays.
			/// VerticalLimitPoints stays null unless a distinct vertical array was given.
			/// </summary>
			private float[] HorizontalLimitPoints;
			private float[] VerticalLimitPoints;

			/// <summary>
			/// Returns an empty list when no horizontal suppressed array is set. Otherwise it
			/// clamps the neighbourhood radius to 1 through 20 samples, builds the smoothed limit
			/// arrays and scans them for spans. Example: rad 0 becomes 1 and rad 36 becomes 20.
			/// </summary>
			public List<InfoMark> MakeMarks(int rad)
			{
				if (HorizontalSuppressedPoints == null) {
					return new List<InfoMark>();
				}
				HorizontalLimitPoints = new float[HorizontalSuppressedPoints.Length];
				if (VerticalSuppressedPoints != null && HorizontalSuppressedPoints != VerticalSuppressedPoints) {
					VerticalLimitPoints = new float[HorizontalSuppressedPoints.Length];
				}
				if (rad < 1) {
					rad = 1;
				} else if (rad > 20) {
					rad = 20;
				}

				BuildLimitPoints(rad);
				return Marks();
			}

			/// <summary>
			/// For one sample, looks at the samples up to rad away on each side, clipped to the
			/// data range. It skips entries that did not cross, turns the rest into offsets from
			/// Baseline, and returns the crossing offset nearest the baseline, or 0 if there is
			/// none. A positive offset means the point lies below the baseline on screen.
			/// </summary>
			private float LocalSuppressLimit(float[] sPoints, int pointIndex, int rad)
			{
				// minVal tracks the smallest positive offset and maxVal the negative offset
				// closest to zero; both keep their ±1e9 starting values if nothing on that side is
				// found.
				float minVal = 1e9f;
				float maxVal = -1e9f;

				int end = StartIndex + PointCount;
				float value;

				for (int i = -rad; i <= rad; ++i) {
					int index = pointIndex + i;
					if (index < StartIndex || index >= end)
						continue;

					value = sPoints[index];

					// Zero marks a sample that did not cross its limit.
					if (Math.Abs(value) <= 0.1f)
						continue;

					value -= Baseline;

					if (value > 0) {
						minVal = Math.Min(minVal, value);
					} else {
						maxVal = Math.Max(maxVal, value);
					}
				}
				// Picks the side nearer the baseline. Offsets {+5, -3} give 5 < 3, which is false,
				// so the result is -3. Only {+5} gives 5 < 1e9, so 5. Nothing found gives 1e9 <
				// 1e9, which is false, so -1e9, and the next check turns that into 0.
				value = minVal < -maxVal ? minVal : maxVal;

				if (Math.Abs(value) > 1e8f)
					value = 0;

				return value;
			}

			/// <summary>
			/// Fills only the sample slots. The anchor slots stay 0, so they never start or extend
			/// a span.
			/// </summary>
			private void BuildLimitPoints(int rad)
			{
				for (int index = 0; index < PointCount; ++index) {
					if (HorizontalLimitPoints != null) {
						HorizontalLimitPoints[index + StartIndex] = LocalSuppressLimit(HorizontalSuppressedPoints, index + StartIndex, rad);
					}
					if (VerticalLimitPoints != null) {
						VerticalLimitPoints[index + StartIndex] = LocalSuppressLimit(VerticalSuppressedPoints, index + StartIndex, rad);
					}
				}
			}

			/// <summary>
			/// Walks the samples. At the first sample with a non-zero limit on either channel, it
			/// keeps advancing while any channel in the span still has a non-zero limit, and it
			/// collects the nearest positive and negative offsets. The inner loop shares index, so
			/// the outer loop resumes after the sample that ended the span, which is zero on every
			/// channel.
			/// </summary>
			private List<InfoMark> Marks()
			{
				List<InfoMark> list = new List<InfoMark>();
				for (int index = 0; index < PointCount; ++index) {
					int start = index + StartIndex;
					int end = start;

					bool containHorizontal = false;
					bool containVertical = false;

					if (Math.Abs(HorizontalLimitPoints[start]) > 0.1f) {
						containHorizontal = true;
					}
					if (VerticalLimitPoints != null && Math.Abs(VerticalLimitPoints[start]) > 0.1f) {
						containVertical = true;
					}

					if (!containHorizontal && !containVertical)
						continue;

					float min_v = 1e9f;
					float max_v = -1e9f;
					for (; index < PointCount; ++index) {
						end = index + StartIndex;

						// A channel that was quiet at the start of the span can join later and
						// keep it open while it stays non-zero.
						if (!containHorizontal && Math.Abs(HorizontalLimitPoints[end]) > 0.1f) {
							containHorizontal = true;
						}
						if (!containVertical && VerticalLimitPoints != null && Math.Abs(VerticalLimitPoints[end]) > 0.1f) {
							containVertical = true;
						}

						// A channel that never joined always counts as broken, so the span ends
						// only when every joined channel is back to zero. The vertical array is
						// read only after containVertical is set, which needs the array to be
						// non-null.
						bool breakH = !containHorizontal || Math.Abs(HorizontalLimitPoints[end]) < 0.1f;
						bool breakV = !containVertical || Math.Abs(VerticalLimitPoints[end]) < 0.1f;
						if (breakH && breakV)
							break;

						if (!breakH) {
							if (HorizontalLimitPoints[end] > 0) {
								min_v = Math.Min(min_v, HorizontalLimitPoints[end]);
							} else {
								max_v = Math.Max(max_v, HorizontalLimitPoints[end]);
							}
						}
						if (!breakV) {
							if (VerticalLimitPoints[end] > 0) {
								min_v = Math.Min(min_v, VerticalLimitPoints[end]);
							} else {
								max_v = Math.Max(max_v, VerticalLimitPoints[end]);
							}
						}
					}
					// Steps end back from the sample where the scan stopped to the one before it.
					--end;

					InfoMark mark = new InfoMark();
					mark.X = HorizontalPoints[start].X;
					mark.Width = HorizontalPoints[end].X - HorizontalPoints[start].X;
					// Uses the same nearest-side rule as LocalSuppressLimit. Example: min_v 4 and
					// max_v -9 give 4 < 9, so the result is a SuppressPositive mark at baseline +
					// 4.
					if (min_v < -max_v) {
						mark.Mark = MarkType.SuppressPositive;
						mark.Y = min_v;
					} else {
						mark.Mark = MarkType.SuppressNegative;
						mark.Y = max_v;
					}

					mark.Y += Baseline;
					list.Add(mark);
				}

				return list;
			}
		}

		/// <summary>
		/// Draws hatched suppress bands along the top and bottom of a chart and reports how much
		/// vertical room the warning icons need.
		/// </summary>
		private class SuppresArea
		{
			/// <summary>
			/// Reserves 20 pixels while suppression is shown, matching the 20-pixel mark rectangle
			/// in DrawMarkSuppress; the charts subtract this from their scaling margin.
			/// </summary>
			public int WarnIconSafetyHeight
			{
				get {
					if (!Suppress)
						return 0;
					return 20;
				}
			}

			public bool Suppress { get; set; }
			public float Baseline { get; set; }
			public float SuppressFactor { get; set; }
			public Rectangle Bounds { get; set; }
			public Color AreaColor { get; set; }

			private Rectangle GetInnerBounds()
			{
				Rectangle bounds = Bounds;
				return new Rectangle(bounds.Left, Bounds.Top, Bounds.Width, Bounds.Height);
			}

			/// <summary>
			/// Band height is half the bounds height (integer division) times (1 - SuppressFactor)
			/// times 0.6. Example: Height 101 with factor 0.5 gives 50 * 0.5 * 0.6 = 15. A factor
			/// of 1 gives 0, so no band is visible.
			/// </summary>
			private float GetSuppressLineY()
			{
				return Bounds.Height / 2 * (1f - SuppressFactor) * 0.6f;
			}

			/// <summary>
			/// Fills one band that starts half a chart height above Baseline and one that ends half
			/// a height below it. Both use a Trellis hatch in AreaColor at alpha 45 over a
			/// transparent background.
			/// </summary>
			public void DrawBackground(Graphics g)
			{
				Rectangle bounds = GetInnerBounds();
				float h = GetSuppressLineY();
				using (Brush brush = new HatchBrush(HatchStyle.Trellis, Color.FromArgb(45, AreaColor), Color.Transparent)) {
					g.FillRectangle(brush, bounds.Left, Baseline - bounds.Height / 2, bounds.Width, h);
					g.FillRectangle(brush, bounds.Left, Baseline + bounds.Height / 2 - h, bounds.Width, h);
				}
			}
		}
		#endregion

		#region TranslationXYChart
		/// <summary>
		/// Plots horizontal and vertical camera translation around the centre line. It shows
		/// suppress bands and warning marks where samples reach their limits.
		/// </summary>
		private class TranslationXYCorrectionChart: ChartBase
		{
			/// <summary>
			/// Shows the first translation, in collection order, whose time is at or after the
			/// caret. A caret past the last sample gives no tip.
			/// </summary>
			public override void Tip(Graphics g, Rectangle chartBounds, decimal caretTime)
			{
				CameraTranslationItem item = null;
				foreach (CameraTranslationItem i in Pathology.Translations) {
					if (i.Time >= caretTime) {
						item = i;
						break;
					}
				}
				if (item == null)
					return;

				TipDisplay tip = new TipDisplay();
				tip.Items.Add(TipItem.Headline(string.Format("{0:0.000}s", item.Time)));
				tip.Items.Add(TipItem.Normal(string.Format("{0:0.0}h", item.X), HrzHighColor));
				tip.Items.Add(TipItem.Normal(string.Format("{0:0.0}v", item.Y), VrtHighColor));

				DrawTip(g, chartBounds, caretTime, tip);
			}

			public override void Paint(Graphics g, Rectangle chartBounds)
			{
				SuppresArea area = new SuppresArea();

				ICollection<CameraTranslationItem> translations = Pathology.Translations;
				SizeF videoResolution = Pathology.VideoResolution;
				// Both limits are lowered by 1 before use. Suppression is on only when both
				// configured limits exceed 1, and a sample is over its limit when |X| >= limit -
				// 1.
				float limit_hrz = Pathology.SuppressTranslationHorizontalLimit - 1;
				float limit_vrt = Pathology.SuppressTranslationVerticalLimit - 1;
				decimal start = Pathology.DisplayStart;
				decimal end = Pathology.DisplayEnd;
				float min_x = float.MaxValue;
				float max_x = float.MinValue;
				float min_y = float.MaxValue;
				float max_y = float.MinValue;
				int baseline = chartBounds.Top + chartBounds.Height / 2;
				int count = 0;
				int index = 0;
				bool suppress = (limit_hrz > 0) && (limit_vrt > 0);

				area.Bounds = chartBounds;
				// The bands also show when the control owns its suppress factor, even if the
				// limits leave marks off.
				area.Suppress = suppress || Pathology.OwnSuppressFactor;
				area.SuppressFactor = Pathology.SuppressFactor;
				area.AreaColor = Pathology.SuppressAreaColor;
				area.Baseline = baseline;

				// Extents are taken over every sample, not only the visible ones, so the vertical
				// scale stays the same while scrolling. count counts only samples inside the
				// display window.
				foreach (var trans in translations) {
					if (trans.X < min_x) {
						min_x = trans.X;
					}
					if (trans.X > max_x) {
						max_x = trans.X;
					}
					if (trans.Y < min_y) {
						min_y = trans.Y;
					}
					if (trans.Y > max_y) {
						max_y = trans.Y;
					}
					if (trans.Time >= start && trans.Time <= end) {
						count += 1;
					}
				}
				// Two extra slots hold baseline anchors, one at the window start and one at the
				// last plotted time. They close the filled polygon back onto the centre line.
				PointF[] pPoints = new PointF[count + 2];
				PointF[] pPoints2 = new PointF[count + 2];
				float[] limitPoints = new float[count + 2];
				float[] limitPoints2 = new float[count + 2];

				int pixelPos = (int)Pathology.TimeToPixelPosition(start, chartBounds);
				pPoints[index] = new PointF(pixelPos, baseline);
				pPoints2[index] = new PointF(pixelPos, baseline);
				index += 1;

				int heightMiddle = (chartBounds.Height) / 2;
				int distance = 10;
				int baselineSafetyMargin = heightMiddle;

				// Clamps the extents to the video size minus 4 on each side, so a single extreme
				// value cannot flatten the plot. Example: width 720 and min_x -900 give -min(900,
				// 716) = -716.
				max_x = Math.Min(max_x, videoResolution.Width - 4);
				max_y = Math.Min(max_y, videoResolution.Height - 4);

				min_x = -Math.Min(-min_x, videoResolution.Width - 4);
				min_y = -Math.Min(-min_y, videoResolution.Height - 4);

				// for chart limit margin
				baselineSafetyMargin -= area.WarnIconSafetyHeight;

				// Sets pixels per unit as the usable half height over the larger absolute extent,
				// with the extent at least 10. Example: height 120 gives 60, or 40 after the
				// 20-pixel icon room. An extent of 80 gives fx 0.5, so X = 40 plots 20 pixels
				// above the baseline.
				float fx = baselineSafetyMargin / Math.Max(distance, Math.Max(-min_x, max_x));
				float fy = baselineSafetyMargin / Math.Max(distance, Math.Max(-min_y, max_y));

				decimal lastTime = 0;

				foreach (var trans in translations) {
					if (trans.Time >= start && trans.Time <= end) {
						// Keeps times non-decreasing so the plotted X never steps backwards.
						decimal time = Math.Max(lastTime, trans.Time);
						lastTime = time;

						float fpos = Pathology.TimeToPixelPosition(time, chartBounds);
						// Screen Y grows downwards, so positive values plot above the baseline.
						float fpos_x = baseline - trans.X * fx;
						float fpos_y = baseline - trans.Y * fy;

						// An over-limit sample stores its plotted pixel Y. The others stay 0,
						// which BuildSuppressMarks reads as not crossed.
						if (suppress) {
							if (Math.Abs(trans.X) >= limit_hrz) {
								limitPoints[index] = fpos_x;
							}
							if (Math.Abs(trans.Y) >= limit_vrt) {
								limitPoints2[index] = fpos_y;
							}
						}

						pPoints[index] = new PointF(fpos, fpos_x);
						pPoints2[index] = new PointF(fpos, fpos_y);

						index += 1;
					}
				}

				// If no sample is visible, lastTime stays 0 and the closing anchor sits at time 0.
				int pixelPosEnd = (int)Pathology.TimeToPixelPosition(lastTime, chartBounds);

				pPoints[index] = new PointF(pixelPosEnd, baseline);
				pPoints2[index] = new PointF(pixelPosEnd, baseline);

				BuildSuppressMarks marker = new BuildSuppressMarks();
				marker.Baseline = baseline;
				marker.StartIndex = 1;
				marker.PointCount = count;
				marker.HorizontalPoints = pPoints;
				marker.VerticalPoints = pPoints2;
				marker.HorizontalSuppressedPoints = limitPoints;
				marker.VerticalSuppressedPoints = limitPoints2;

				// Draws in this order: bands, mark backgrounds, both fills, both lines, then mark
				// foregrounds, so warning lines and icons sit on top of the curves.
				if (area.Suppress)
					area.DrawBackground(g);

				// max suppress marks count = 20
				int rad = 18;
				// The neighbourhood radius scales with samples per pixel as 18 * (count + 1) /
				// width in integer arithmetic. Example: 999 samples on 500 pixels give 36, which
				// is clamped to 20; 99 samples give 3.
				List<InfoMark> marks = marker.MakeMarks(rad * (count + 1) / chartBounds.Width);
				Pathology.DrawMark(g, chartBounds, marks, MarkDrawState.Background);

				using (Brush bg = NewChartLinearGradientBrush(chartBounds, Color.DarkGreen, 100, Color.DarkGreen, 80)) {
					Pathology.FillChart(g, chartBounds, pPoints, bg);
				}
				using (Brush bg = NewChartLinearGradientBrush(chartBounds, Color.DarkBlue, 140, Color.DarkBlue, 110)) {
					Pathology.FillChart(g, chartBounds, pPoints2, bg);
				}

				using (Pen p = new Pen(Color.FromArgb(255, HrzHighColor), 2.0f)) {
					// Draws only the segments between visible samples, slots 1 to count, and
					// leaves out the anchors.
					Pathology.DrawChart(g, chartBounds, pPoints, p, 1, count);
				}
				using (Pen p = new Pen(Color.FromArgb(255, VrtHighColor), 2.0f)) {
					Pathology.DrawChart(g, chartBounds, pPoints2, p, 1, count);
				}

				Pathology.DrawMark(g, chartBounds, marks, MarkDrawState.Foreground);
			}

			private Color HrzHighColor = Color.Green;
			private Color VrtHighColor = Color.Blue;
		}
		#endregion

		#region RotationZCorrectionChart
		/// <summary>
		/// Plots Z rotation as one series. It reads as Flatline and paints nothing while Z rotation
		/// compensation is off.
		/// </summary>
		private class RotationZCorrectionChart: ChartBase
		{
			public override ChartStatus Status
			{
				get {
					ChartStatus status = base.Status;
					if (status == ChartStatus.Normal) {
						if (!Pathology.ZRotationCompensation) {
							status = ChartStatus.Flatline;
						}
					}
					return status;
				}
			}

			public override void Tip(Graphics g, Rectangle chartBounds, decimal caretTime)
			{
				CameraRotationItem item = null;
				foreach (CameraRotationItem rotation in Pathology.Rotations) {
					if (rotation.Time >= caretTime) {
						item = rotation;
						break;
					}
				}
				if (item == null)
					return;

				TipDisplay tip = new TipDisplay();
				tip.Items.Add(TipItem.Headline(string.Format("{0:0.000}s", item.Time)));
				// The degree line appears only while compensation is on; the value goes through
				// Rad2Deg before formatting.
				if (Pathology.ZRotationCompensation) {
					tip.Items.Add(TipItem.Normal(string.Format("{0:0.00}° DEG", Rad2Deg(item.RZ)), ZHighColor));
				}

				DrawTip(g, chartBounds, caretTime, tip);
			}

			public override void Paint(Graphics g, Rectangle chartBounds)
			{
				if (!Pathology.ZRotationCompensation)
					return;

				SuppresArea area = new SuppresArea();

				ICollection<CameraRotationItem> rotations = Pathology.Rotations;
				// Unlike the XY translation chart, the limit is used as is. Any positive limit
				// enables suppression, and a sample is over its limit when |RZ| >= limit.
				float limit_rz = Pathology.SuppressZRotationLimit;
				decimal start = Pathology.DisplayStart;
				decimal end = Pathology.DisplayEnd;
				float min_z = float.MaxValue;
				float max_z = float.MinValue;
				int baseline = chartBounds.Top + chartBounds.Height / 2;
				int count = 0;
				int index = 0;
				bool suppress = limit_rz > 0;

				area.Bounds = chartBounds;
				area.Suppress = suppress || Pathology.OwnSuppressFactor;
				area.SuppressFactor = Pathology.SuppressFactor;
				area.AreaColor = Pathology.SuppressAreaColor;
				area.Baseline = baseline;

				foreach (var trans in rotations) {
					if (trans.RZ < min_z) {
						min_z = trans.RZ;
					}
					if (trans.RZ > max_z) {
						max_z = trans.RZ;
					}
					if (trans.Time >= start && trans.Time <= end) {
						count += 1;
					}
				}
				PointF[] pPoints = new PointF[count + 2];
				float[] limitPoints = new float[count + 2];

				int pixelPos = (int)Pathology.TimeToPixelPosition(start, chartBounds);
				pPoints[index] = new PointF(pixelPos, baseline);
				index += 1;

				int heightMiddle = (chartBounds.Height) / 2;
				// Lower bound on the scaling extent, so near-zero rotation is not stretched to the
				// full height.
				float distance = 0.03141593f;
				int baselineSafetyMargin = heightMiddle;

				// for chart limit margin
				baselineSafetyMargin -= area.WarnIconSafetyHeight;
				// Uses the same scaling rule as the XY translation chart, for a single axis.
				float fz = baselineSafetyMargin / Math.Max(distance, Math.Max(-min_z, max_z));

				decimal lastTime = 0;

				foreach (var trans in rotations) {
					if (trans.Time >= start && trans.Time <= end) {
						decimal time = Math.Max(lastTime, trans.Time);
						lastTime = time;

						float fpos = Pathology.TimeToPixelPosition(time, chartBounds);
						float fpos_z = baseline - trans.RZ * fz;

						if (suppress && Math.Abs(trans.RZ) >= limit_rz) {
							limitPoints[index] = fpos_z;
						}

						pPoints[index] = new PointF(fpos, fpos_z);

						index += 1;
					}
				}

				int pixelPosEnd = (int)Pathology.TimeToPixelPosition(lastTime, chartBounds);

				pPoints[index] = new PointF(pixelPosEnd, baseline);

				BuildSuppressMarks marker = new BuildSuppressMarks();
				marker.Baseline = baseline;
				marker.StartIndex = 1;
				marker.PointCount = count;
				// Single series: one array serves as both the horizontal and the vertical points
				// and suppressed points, so only one limit pass runs.
				marker.Points = pPoints;
				marker.SuppressedPoints = limitPoints;

				if (area.Suppress)
					area.DrawBackground(g);

				// max suppress marks count = 20
				int rad = 18;
				List<InfoMark> marks = marker.MakeMarks(rad * (count + 1) / chartBounds.Width);
				Pathology.DrawMark(g, chartBounds, marks, MarkDrawState.Background);

				using (Brush bg = NewChartLinearGradientBrush(chartBounds, Color.DarkMagenta, 100, Color.DarkMagenta, 80)) {
					Pathology.FillChart(g, chartBounds, pPoints, bg);
				}
				using (Pen p = new Pen(Color.FromArgb(200, ZHighColor), 2.0f)) {
					Pathology.DrawChart(g, chartBounds, pPoints, p, 1, count);
				}

				Pathology.DrawMark(g, chartBounds, marks, MarkDrawState.Foreground);
			}

			private Color ZHighColor = Color.Magenta;
		}
		#endregion

		#region RollershutterCorrectionChart
		/// <summary>
		/// Plots three series from Rollershutter samples: the larger of |TX| and |TY| above the
		/// centre line, the square root of Error below it, and a dashed Speed line measured up from
		/// near the bottom edge. It draws no suppress bands or marks.
		/// </summary>
		private class RollershutterCorrectionChart: ChartBase
		{
			public override ChartStatus Status
			{
				get {
					ChartStatus status = base.Status;
					if (status == ChartStatus.Normal) {
						if (!Pathology.RollershutterCompensation) {
							status = ChartStatus.Flatline;
						}
					}
					return status;
				}
			}

			public override void Tip(Graphics g, Rectangle chartBounds, decimal caretTime)
			{
				CameraRollershutterItem item = null;
				foreach (CameraRollershutterItem rollershutter in Pathology.Rollershutters) {
					if (rollershutter.Time >= caretTime) {
						item = rollershutter;
						break;
					}
				}
				if (item == null)
					return;

				SizeF videoResolution = Pathology.VideoResolution;

				TipDisplay tip = new TipDisplay();
				tip.Items.Add(TipItem.Headline(string.Format("{0:0.000}s", item.Time)));
				if (Pathology.RollershutterCompensation) {
					tip.Items.Add(TipItem.Normal(string.Format("{0:0.0}; {1:0.0} ", item.TX, item.TY), THighColor));
					tip.Items.Add(TipItem.Normal(string.Format("{0:0.0} failure", item.Error), ErrorHighColor));
					// Speed is shown divided by the video height.
					tip.Items.Add(TipItem.Normal(string.Format("{0:0.000} sensor", item.Speed / videoResolution.Height), SpeedHighColor));
				}

				DrawTip(g, chartBounds, caretTime, tip);
			}

			public override void Paint(Graphics g, Rectangle chartBounds)
			{
				if (!Pathology.RollershutterCompensation)
					return;

				ICollection<CameraRollershutterItem> items = Pathology.Rollershutters;
				decimal start = Pathology.DisplayStart;
				decimal end = Pathology.DisplayEnd;
				SizeF videoResolution = Pathology.VideoResolution;

				float min_x = float.MaxValue;
				float max_x = float.MinValue;
				float min_y = float.MaxValue;
				float max_y = float.MinValue;

				int baseline = chartBounds.Top + chartBounds.Height / 2;
				// Anchor line for the speed series, two pixels above the chart's bottom edge.
				int baseline_top = chartBounds.Bottom - 2;
				int count = 0;
				int index = 0;

				foreach (var p in items) {
					if (p.TX < min_x) {
						min_x = p.TX;
					}
					if (p.TX > max_x) {
						max_x = p.TX;
					}
					if (p.TY < min_y) {
						min_y = p.TY;
					}
					if (p.TY > max_y) {
						max_y = p.TY;
					}
					if (p.Time >= start && p.Time <= end) {
						count += 1;
					}
				}

				// TX and TY share one scale taken from their combined extent.
				float min_v = Math.Min(min_x, min_y);
				float max_v = Math.Max(max_x, max_y);

				PointF[] pPoints = new PointF[count + 2];
				PointF[] pPoints2 = new PointF[count + 2];
				PointF[] pPoints3 = new PointF[count + 2];

				int x = (int)Pathology.TimeToPixelPosition(start, chartBounds);
				pPoints[index] = new PointF(x, baseline);
				pPoints2[index] = new PointF(x, baseline_top);
				pPoints3[index] = new PointF(x, baseline);
				index += 1;

				int heightMiddle = (chartBounds.Height) / 2;
				float distance = 40f;
				decimal lastTime = 0;

				// Sets the value scale as half height over the combined extent, with the extent at
				// least 40. The error scale is fixed at half height per 20 units of sqrt(Error).
				// Example: half height 50 and extent 100 give fx 0.5 and fy 2.5.
				float fx = heightMiddle / Math.Max(distance, Math.Max(-min_v, max_v));
				float fy = heightMiddle / 20.0f;
				float fspeed = heightMiddle * videoResolution.Height;

				foreach (var s in items) {
					if (s.Time >= start && s.Time <= end) {
						decimal time = Math.Max(lastTime, s.Time);

						lastTime = time;
						float fpos = Pathology.TimeToPixelPosition(time, chartBounds);
						float fpos_val = baseline - Math.Max(Math.Abs(s.TX), Math.Abs(s.TY)) * fx;
						// Error is plotted downwards from the centre line. Example: Error 16 with
						// fy 2.5 gives baseline + 10.
						float fpos_err = (float)Math.Sqrt(s.Error) * fy + baseline;
						// fspeed / max(height, Speed) equals heightMiddle while Speed is at most
						// the video height, which puts the line on baseline_top; faster values
						// rise above it. Example: heightMiddle 50, height 480 and Speed 960 give
						// 50 * 480 / 960 = 25, so Y = baseline_top - 50 + 25.
						float fpos_spd = baseline_top - heightMiddle + fspeed / Math.Max((float)videoResolution.Height, s.Speed);

						pPoints[index] = new PointF(fpos, fpos_val);
						pPoints3[index] = new PointF(fpos, fpos_err);
						pPoints2[index] = new PointF(fpos, fpos_spd);

						index += 1;
					}
				}

				int _x = (int)Pathology.TimeToPixelPosition(lastTime, chartBounds);
				pPoints[index] = new PointF(_x, baseline);
				pPoints3[index] = new PointF(_x, baseline);
				pPoints2[index] = new PointF(_x, baseline_top);

				// Only the value and error series are filled; the speed series is drawn only as a
				// line.
				using (Brush bg = NewChartLinearGradientBrush(chartBounds, Color.DarkGreen, 100, Color.DarkGreen, 80)) {
					Pathology.FillChart(g, chartBounds, pPoints, bg);
				}
				using (Brush bg = NewChartLinearGradientBrush(chartBounds, Color.DarkRed, 20, Color.OrangeRed, 150)) {
					Pathology.FillChart(g, chartBounds, pPoints3, bg);
				}

				using (Pen p = new Pen(Color.FromArgb(255, THighColor), 2.0f)) {
					Pathology.DrawChart(g, chartBounds, pPoints, p, 1, count);
				}
				using (Pen p = new Pen(Color.FromArgb(255, ErrorHighColor), 1.0f)) {
					Pathology.DrawChart(g, chartBounds, pPoints3, p, 1, count);
				}
				using (Pen p = new Pen(Color.FromArgb(200, SpeedHighColor), 3.0f)) {
					p.DashStyle = DashStyle.Dash;
					Pathology.DrawChart(g, chartBounds, pPoints2, p, 1, count);
				}
			}

			private Color THighColor = Color.Green;
			private Color SpeedHighColor = Color.FromArgb(120, 120, 255);
			private Color ErrorHighColor = Color.OrangeRed;
		}
		#endregion

		#region TranslationZCorrectionChart
		/// <summary>
		/// Plots Z translation as one series while Z translation compensation is on.
		/// </summary>
		private class TranslationZCorrectionChart: ChartBase
		{
			public override ChartStatus Status
			{
				get {
					ChartStatus status = base.Status;
					if (status == ChartStatus.Normal) {
						if (!Pathology.ZTranslationCompensation) {
							status = ChartStatus.Flatline;
						}
					}
					return status;
				}
			}

			public override void Tip(Graphics g, Rectangle chartBounds, decimal caretTime)
			{
				CameraTranslationItem item = null;
				foreach (CameraTranslationItem translation in Pathology.Translations) {
					if (translation.Time >= caretTime) {
						item = translation;
						break;
					}
				}
				if (item == null)
					return;

				TipDisplay tip = new TipDisplay();
				tip.Items.Add(TipItem.Headline(string.Format("{0:0.000}s", item.Time)));
				if (Pathology.ZTranslationCompensation) {
					tip.Items.Add(TipItem.Normal(string.Format("{0:0.0}z", item.Z), ZHighColor));
				}

				DrawTip(g, chartBounds, caretTime, tip);
			}

			public override void Paint(Graphics g, Rectangle chartBounds)
			{
				if (!Pathology.ZTranslationCompensation)
					return;

				ICollection<CameraTranslationItem> translations = Pathology.Translations;
				// limit_z is fixed at 0, so suppress is false: no icon room is reserved and no
				// suppressed points are collected.
				float limit_z = 0.0f;
				decimal start = Pathology.DisplayStart;
				decimal end = Pathology.DisplayEnd;
				float min_z = float.MaxValue;
				float max_z = float.MinValue;
				int baseline = chartBounds.Top + chartBounds.Height / 2;
				int count = 0;
				int index = 0;
				bool suppress = limit_z > 0;

				foreach (var point in translations) {
					if (point.Z < min_z) {
						min_z = point.Z;
					}
					if (point.Z > max_z) {
						max_z = point.Z;
					}
					if (point.Time >= start && point.Time <= end) {
						count += 1;
					}
				}
				PointF[] pPoints = new PointF[count + 2];
				float[] limitPoints = new float[count + 2];

				int x = (int)Pathology.TimeToPixelPosition(start, chartBounds);
				pPoints[index] = new PointF(x, baseline);
				index += 1;

				int heightMiddle = (chartBounds.Height) / 2;
				float distance = 40f;

				int baselineSafetyMargin = heightMiddle;
				if (suppress) {
					baselineSafetyMargin -= 20;
				}
				float fz = baselineSafetyMargin / Math.Max(distance, Math.Max(-min_z, max_z));

				decimal lastTime = 0;

				foreach (var p in translations) {
					if (p.Time >= start && p.Time <= end) {
						decimal time = Math.Max(lastTime, p.Time);
						lastTime = time;

						float fpos = Pathology.TimeToPixelPosition(time, chartBounds);
						float fpos_z = baseline - p.Z * fz;

						if (suppress && Math.Abs(p.Z) >= limit_z) {
							limitPoints[index] = fpos_z;
						}

						pPoints[index] = new PointF(fpos, fpos_z);

						index += 1;
					}
				}

				int x2 = (int)Pathology.TimeToPixelPosition(lastTime, chartBounds);
				pPoints[index] = new PointF(x2, baseline);

				BuildSuppressMarks marker = new BuildSuppressMarks();
				marker.Baseline = baseline;
				marker.StartIndex = 1;
				marker.PointCount = count;
				// No suppressed array is assigned, so MakeMarks returns an empty list and both
				// DrawMark calls draw nothing.
				marker.Points = pPoints;

				// max suppress marks count = 20
				int rad = 18;
				List<InfoMark> marks = marker.MakeMarks(rad * (count + 1) / chartBounds.Width);
				Pathology.DrawMark(g, chartBounds, marks, MarkDrawState.Background);

				using (Brush bg = NewChartLinearGradientBrush(chartBounds, Color.Sienna, 100, Color.Sienna, 80)) {
					Pathology.FillChart(g, chartBounds, pPoints, bg);
				}

				using (Pen p = new Pen(Color.FromArgb(255, ZHighColor), 2.0f)) {
					Pathology.DrawChart(g, chartBounds, pPoints, p, 1, count);
				}

				Pathology.DrawMark(g, chartBounds, marks, MarkDrawState.Foreground);
			}
			private Color ZHighColor = Color.Peru;
		}
		#endregion

		#region RotationXYChart
		/// <summary>
		/// Plots X and Y rotation on a common scale. Each axis is filled and drawn only while its
		/// own compensation is on, and the chart reads as Flatline when both are off.
		/// </summary>
		private class RotationXYCorrectionChart: ChartBase
		{
			public override ChartStatus Status
			{
				get {
					ChartStatus status = base.Status;
					if (status == ChartStatus.Normal) {
						if (!Pathology.XRotationCompensation && !Pathology.YRotationCompensation) {
							status = ChartStatus.Flatline;
						}
					}
					return status;
				}
			}

			public override void Tip(Graphics g, Rectangle chartBounds, decimal caretTime)
			{
				CameraRotationItem item = null;
				foreach (CameraRotationItem rotation in Pathology.Rotations) {
					if (rotation.Time >= caretTime) {
						item = rotation;
						break;
					}
				}
				if (item == null)
					return;

				TipDisplay tip = new TipDisplay();
				tip.Items.Add(TipItem.Headline(string.Format("{0:0.000}s", item.Time)));
				if (Pathology.XRotationCompensation) {
					tip.Items.Add(TipItem.Normal(string.Format("{0:0.0}° X-DEG", Rad2Deg(item.RX)), HrzHighColor));
				}
				if (Pathology.YRotationCompensation) {
					tip.Items.Add(TipItem.Normal(string.Format("{0:0.0}° Y-DEG", Rad2Deg(item.RY)), VrtHighColor));
				}

				DrawTip(g, chartBounds, caretTime, tip);
			}

			public override void Paint(Graphics g, Rectangle chartBounds)
			{
				if (!Pathology.XRotationCompensation && !Pathology.YRotationCompensation)
					return;

				ICollection<CameraRotationItem> rotations = Pathology.Rotations;
				// Both limits are fixed at 0, so suppress is false and the limit arrays stay all
				// zero.
				float limit_rx = 0.0f;
				float limit_ry = 0.0f;
				decimal start = Pathology.DisplayStart;
				decimal end = Pathology.DisplayEnd;
				float min_x = float.MaxValue;
				float max_x = float.MinValue;
				float min_y = float.MaxValue;
				float max_y = float.MinValue;
				int baseline = chartBounds.Top + chartBounds.Height / 2;
				int count = 0;
				int index = 0;
				bool suppress = (limit_rx > 0) && (limit_ry > 0);

				foreach (var rotation in rotations) {
					if (rotation.RX < min_x) {
						min_x = rotation.RX;
					}
					if (rotation.RX > max_x) {
						max_x = rotation.RX;
					}
					if (rotation.RY < min_y) {
						min_y = rotation.RY;
					}
					if (rotation.RY > max_y) {
						max_y = rotation.RY;
					}
					if (rotation.Time >= start && rotation.Time <= end) {
						count += 1;
					}
				}
				PointF[] pPoints = new PointF[count + 2];
				PointF[] pPoints2 = new PointF[count + 2];
				float[] limitPoints = new float[count + 2];
				float[] limitPoints2 = new float[count + 2];

				int x = (int)Pathology.TimeToPixelPosition(start, chartBounds);
				pPoints[index] = new PointF(x, baseline);
				pPoints2[index] = new PointF(x, baseline);
				index += 1;

				int heightMiddle = (chartBounds.Height) / 2;
				float distance = 0.06283186f;
				int baselineSafetyMargin = heightMiddle;

				if (suppress) {
					baselineSafetyMargin -= 20;
				}
				float dMax = Math.Max(-min_x, max_x);
				float dMax2 = Math.Max(-min_y, max_y);

				// One extent for both axes keeps X and Y comparable; the X extent is included even
				// when only Y is shown.
				float global_distance = Math.Max(dMax, dMax2);

				float fx = baselineSafetyMargin / Math.Max(distance, global_distance);
				float fy = baselineSafetyMargin / Math.Max(distance, global_distance);

				decimal lastTime = 0;

				foreach (var rotation in rotations) {
					if (rotation.Time >= start && rotation.Time <= end) {
						decimal time = Math.Max(lastTime, rotation.Time);
						lastTime = time;

						float fpos = Pathology.TimeToPixelPosition(time, chartBounds);

						float fpos_x = baseline - rotation.RX * fx;
						float fpos_y = baseline - rotation.RY * fy;

						if (suppress) {
							if (Math.Abs(rotation.RX) >= limit_rx) {
								limitPoints[index] = fpos_x;
							}
							if (Math.Abs(rotation.RY) >= limit_ry) {
								limitPoints2[index] = fpos_y;
							}
						}

						pPoints[index] = new PointF(fpos, fpos_x);
						pPoints2[index] = new PointF(fpos, fpos_y);

						index += 1;
					}
				}
				int xx = (int)Pathology.TimeToPixelPosition(lastTime, chartBounds);
				pPoints[index] = new PointF(xx, baseline);
				pPoints2[index] = new PointF(xx, baseline);

				BuildSuppressMarks marker = new BuildSuppressMarks();
				marker.Baseline = baseline;
				marker.StartIndex = 1;
				marker.PointCount = count;
				// The limit arrays are distinct but all zero, so MakeMarks runs both passes and
				// finds no spans.
				marker.Points = pPoints;
				marker.HorizontalSuppressedPoints = limitPoints;
				marker.VerticalSuppressedPoints = limitPoints2;

				// max suppress marks count = 20
				int rad = 18;
				List<InfoMark> marks = marker.MakeMarks(rad * (count + 1) / chartBounds.Width);
				Pathology.DrawMark(g, chartBounds, marks, MarkDrawState.Background);

				if (Pathology.XRotationCompensation) {
					using (Brush bg = NewChartLinearGradientBrush(chartBounds, Color.DarkCyan, 100, Color.DarkCyan, 80)) {
						Pathology.FillChart(g, chartBounds, pPoints, bg);
					}
				}
				if (Pathology.YRotationCompensation) {
					using (Brush bg = NewChartLinearGradientBrush(chartBounds, Color.DarkViolet, 100, Color.DarkViolet, 80)) {
						Pathology.FillChart(g, chartBounds, pPoints2, bg);
					}
				}

				if (Pathology.XRotationCompensation) {
					using (Pen p = new Pen(Color.FromArgb(255, HrzHighColor), 2.0f)) {
						Pathology.DrawChart(g, chartBounds, pPoints, p, 1, count);
					}
				}
				if (Pathology.YRotationCompensation) {
					using (Pen p = new Pen(Color.FromArgb(255, VrtHighColor), 2.0f)) {
						Pathology.DrawChart(g, chartBounds, pPoints2, p, 1, count);
					}
				}

				Pathology.DrawMark(g, chartBounds, marks, MarkDrawState.Foreground);
			}

			private Color HrzHighColor = Color.Cyan;
			private Color VrtHighColor = Color.Violet;
		}
		#endregion
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Cleanup clears ChartInstance, which disposes the chart object and releases the cached
		/// bitmap through FlushCache.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}

			if (disposing) {
				Cleanup();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#region Field
		/// <summary>
		/// Shared fallback for StatusFont while no font is set.
		/// </summary>
		private static Font DefaultStatusFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Italic);
		private Font ChartNameFont = new Font(FontFamily.GenericSansSerif, 7);

		/// <summary>
		/// Local values, returned only while no PositionComponent is linked; the setters still
		/// update them when one is linked.
		/// </summary>
		private decimal mDisplayStart = 0;
		private decimal mDisplayEnd = 10;
		private decimal mCurrent = 5;
		private decimal mCaret = 4;
		private bool mCaretEnabled = true;
		private bool mCaretVisible = false;

		private bool mCutIOVisible = true;
		private decimal mCutInTime = 0;
		private decimal mCutOutTime = 10;

		/// <summary>
		/// Local suppress settings. The getters prefer these only above a threshold, or when
		/// OwnSuppressFactor is set, and otherwise read the PathologyComponent.
		/// </summary>
		private float mSuppressFactor = 0.5f;
		private float mSuppressTranslationHorizontalLimit = 0;
		private float mSuppressTranslationVerticalLimit = 0;
		private float mSuppressZRotationLimit = 0;
		private bool mOwnSuppressFactor = false;

		/// <summary>
		/// Inherit defers to the PathologyComponent; with none linked it reads as off.
		/// </summary>
		private InheritBool mRollershutterCompensationMode = InheritBool.Inherit;
		private InheritBool mZRotationCompensationMode = InheritBool.Inherit;
		private InheritBool mZTranslationCompensationMode = InheritBool.Inherit;
		private InheritBool mXRotationCompensationMode = InheritBool.Inherit;
		private InheritBool mYRotationCompensationMode = InheritBool.Inherit;

		private decimal mDuration = 10;
		private PathologyChartType mChart;
		private Padding mChartPadding = new Padding(10);
		private float mGlossOpacity = 0.05f;
		private float mGlossHeight = 0.7f;
		private float mGlossStart = 0.0f;
		private Color mNoniusColor = Color.FromArgb(40, 40, 40);
		private Color mNoniusGridColor = Color.FromArgb(30, 30, 30);
		private Color mCurrentNeedleColor = Color.Red;
		private Color mCaretNeedleColor = Color.Goldenrod;
		private Color mSuppressAreaColor = Color.DarkOrange;
		/// <summary>
		/// Tip fonts chosen by TipFont: regular for Normal items, bold for Headline items.
		/// </summary>
		private Font mNormalTipFont = new Font(FontFamily.GenericSansSerif, 7.25f);
		private Font mHeadlineTipFont = new Font(FontFamily.GenericSansSerif, 7.25f, FontStyle.Bold);
		private Font mStatusFont = null;

		private PositionComponent mPositionComp = null;
		private PathologyComponent mPathology = null;

		/// <summary>
		/// Icon drawn at the chart edge for each suppression mark.
		/// </summary>
		private Image WarnImage;
		private ChartBase mChartInstance = null;
		/// <summary>
		/// Holds the static part of the picture; mStaticContentID records the inputs it was drawn
		/// from.
		/// </summary>
		private Bitmap mStaticContentBitmap = null;
		private CacheID mStaticContentID = null;

		/// <summary>
		/// The setter only stores the value; mode changes trigger no repaint.
		/// </summary>
		private EditMode Edit
		{
			[DebuggerStepThrough]
			get { return mEdit; }
			set {
				if (mEdit != value) {
					mEdit = value;
				}
			}
		}

		private EditMode mEdit = EditMode.None;
		#endregion

		/// <summary>
		/// True between BeginInit and EndInit; most setters then skip Invalidate, and several also
		/// skip FlushCache.
		/// </summary>
		private bool IsInitializing = false;

		public PathologyChartControl()
		{
			InitializeComponent();

			// ResizeRedraw repaints the whole control on resize. OptimizedDoubleBuffer reduces
			// flicker while needles move. The transparent back colour lets the parent show where
			// the rounded background leaves the client area uncovered.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.BackColor = Color.Transparent;

			WarnImage = Properties.Resources.warn16;
		}

		private void Init()
		{
		}

		private void Cleanup()
		{
			ChartInstance = null;
		}

		/// <summary>
		/// The client area minus ChartPadding. Example: 400x120 with padding 10 gives (10, 10, 380,
		/// 100).
		/// </summary>
		private Rectangle ChartBounds
		{
			get {
				Padding padding = ChartPadding;
				return new Rectangle(padding.Left, ChartPadding.Top, ClientSize.Width - ChartPadding.Horizontal, ClientSize.Height - ChartPadding.Vertical);
			}
		}

		/// <summary>
		/// Swapping disposes the old chart, which runs its Cleanup, binds the new one to this
		/// control, which runs its Initialize, and flushes the cached bitmap.
		/// </summary>
		private ChartBase ChartInstance
		{
			get {
				return mChartInstance;
			}
			set {
				if (mChartInstance != null) {
					mChartInstance.Dispose();
				}
				mChartInstance = value;
				if (mChartInstance != null) {
					mChartInstance.Pathology = this;
				}
				FlushCache();
			}
		}

		/// <summary>
		/// Returns an empty list when no PathologyComponent is linked, so the charts' loops run
		/// zero times.
		/// </summary>
		private ICollection<CameraTranslationItem> Translations
		{
			get {
				if (Pathology == null)
					return new List<CameraTranslationItem>();
				return Pathology.Translations;
			}
		}

		private ICollection<CameraRotationItem> Rotations
		{
			get {
				if (Pathology == null)
					return new List<CameraRotationItem>();
				return Pathology.Rotations;
			}
		}

		private ICollection<CameraRollershutterItem> Rollershutters
		{
			get {
				if (Pathology == null)
					return new List<CameraRollershutterItem>();
				return Pathology.Rollershutters;
			}
		}

		/// <summary>
		/// At least 1: a missing Position or a non-positive rate gives 1.
		/// </summary>
		private decimal FPS
		{
			get {
				decimal fps = Position != null ? Position.Fps : 0;
				if (fps <= 0) {
					fps = 1;
				}
				return fps;
			}
		}

		/// <summary>
		/// Rounded from the PathologyComponent; 720x480 is used when none is linked.
		/// </summary>
		private Size VideoResolution
		{
			[DebuggerStepThrough]
			get {
				if (Pathology != null)
					return Size.Round(Pathology.VideoResolution);
				return new Size(720, 480);
			}
		}

		/// <summary>
		/// Chart title from resources for the current Chart type; empty for any other value.
		/// </summary>
		private string ChartName
		{
			get {
				switch (Chart) {
				case PathologyChartType.TranslationXYCorrection:
					return Properties.Resources.TranslationXYCorrectionChart;

				case PathologyChartType.RotationXYCorrection:
					return Properties.Resources.RotationXYCorrectionChart;

				case PathologyChartType.RotationZCorrection:
					return Properties.Resources.RotationZCorrectionChart;

				case PathologyChartType.RollershutterCorrection:
					return Properties.Resources.RollershutterCorrectionChart;

				case PathologyChartType.TranslationZCorrection:
					return Properties.Resources.TranslationZCorrectionChart;
				}
				return "";
			}
		}

		#region routine

		/// <summary>
		/// A new size changes the bitmap size and the chart geometry, so the cache is dropped.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			FlushCache();
			base.OnSizeChanged(e);
		}

		/// <summary>
		/// Starts a scrub. It asks Position to enable seeking, hides the caret and moves Current to
		/// the clicked time, scrolling the window if needed. It takes focus so the arrow keys reach
		/// OnKeyDown.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (Enabled) {
				EnableSeeking();

				CaretVisible = false;
				Edit = EditMode.MouseMoveCurrentNeedle;
				SetCurrent(TimeFormPixelPosition(e.X));

				this.Focus();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The pointer is still over the control after a scrub, so caret tracking resumes from
			// the new Current; with the caret disabled the mouse goes idle.
			if (Enabled && CaretEnabled) {
				Edit = EditMode.MouseMoveCaretNeedle;
				Caret = Current;
			} else {
				Edit = EditMode.None;
			}
		}

		/// <summary>
		/// Dragging moves Current and hovering moves Caret. Both go through AutoMoveRuler, which
		/// may scroll the display window.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			switch (Edit) {
			case EditMode.MouseMoveCurrentNeedle: {
					decimal pos = TimeFormPixelPosition(e.X);
					SetCurrent(pos);
					return;
				}

			case EditMode.MouseMoveCaretNeedle: {
					decimal pos = TimeFormPixelPosition(e.X);
					SetCaret(pos);
					CaretVisible = true;
					return;
				}
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if (Enabled && CaretEnabled) {
				Edit = EditMode.MouseMoveCaretNeedle;
				Caret = Current;
				CaretVisible = true;
			}
		}

		/// <summary>
		/// Leaves caret mode only; a scrub in progress keeps its mode when the pointer leaves.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			if (Edit == EditMode.MouseMoveCaretNeedle) {
				Edit = EditMode.None;
				CaretVisible = false;
			}
		}

		/// <summary>
		/// Marking Left and Right as input keys stops their use for focus navigation, so OnKeyDown
		/// receives them.
		/// </summary>
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			switch (e.KeyCode) {
			case Keys.Left:
			case Keys.Right:
				e.IsInputKey = true;
				break;

			default:
				base.OnPreviewKeyDown(e);
				break;
			}
		}

		/// <summary>
		/// Refresh paints immediately, so the needle follows each key repeat.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode) {
			case Keys.Left:
				FrameBackward();
				Refresh();
				break;

			case Keys.Right:
				FrameForward();
				Refresh();
				break;

			default:
				base.OnKeyDown(e);
				break;
			}
		}

		/// <summary>
		/// Left empty so WinForms does not paint the background as a separate step; OnPaint calls
		/// the base background paint itself before blitting the cached bitmap.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds the static bitmap if the snapshot changed or the bitmap was flushed, then blits
		/// it. It draws the caret needle when the caret is visible and the current needle
		/// otherwise. It shows a tip for the caret, or for Current during a scrub.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			Rectangle bounds = ChartBounds;

			CacheID id = MakeCacheID();
			ValidateCache(id);

			if (mStaticContentBitmap == null) {
				// The snapshot is stored with the new bitmap so the next paint compares against
				// the inputs it was drawn from.
				mStaticContentID = id;
				mStaticContentBitmap = MakeCacheBitmap(e.Graphics, ClientRectangle);
			}
			if (mStaticContentBitmap != null) {
				e.Graphics.DrawImageUnscaled(mStaticContentBitmap, 0, 0);
			}

			if (Enabled) {
				if (CaretVisible) {
					DrawNeedle(e.Graphics, Caret, true);
				} else {
					DrawNeedle(e.Graphics, Current, false);
				}
			}
			if (Enabled && ChartInstance != null && ChartInstance.Pathology != null) {
				if (CaretVisible) {
					ChartInstance.Tip(e.Graphics, bounds, Caret);
				} else if (Edit == EditMode.MouseMoveCurrentNeedle) {
					ChartInstance.Tip(e.Graphics, bounds, Current);
				}
			}
		}

		#endregion

		#region Render

		/// <summary>
		/// Captures the display window, the cut points with their visibility, and the component's
		/// DataModifyCount, which is left at 0 when no component is linked.
		/// </summary>
		private CacheID MakeCacheID()
		{
			CacheID id = new CacheID();
			id.DisplayStart = DisplayStart;
			id.DisplayEnd = DisplayEnd;
			id.CutInTime = CutInTime;
			id.CutOutTime = CutOutTime;
			id.CutIOVisible = CutIOVisible;
			if (Pathology != null) {
				id.DataModifyCount = Pathology.DataModifyCount;
			}
			return id;
		}

		/// <summary>
		/// A missing snapshot or any changed field flushes the bitmap; an identical snapshot keeps
		/// it.
		/// </summary>
		private void ValidateCache(CacheID id)
		{
			if (id == null || mStaticContentID == null) {
				FlushCache();
				return;
			}
			if (id.DisplayStart != mStaticContentID.DisplayStart
				|| id.DisplayEnd != mStaticContentID.DisplayEnd
				|| id.CutInTime != mStaticContentID.CutInTime
				|| id.CutOutTime != mStaticContentID.CutOutTime
				|| id.CutIOVisible != mStaticContentID.CutIOVisible
				|| id.DataModifyCount != mStaticContentID.DataModifyCount) {
				FlushCache();
				return;
			}
		}

		private void FlushCache()
		{
			if (mStaticContentBitmap != null) {
				mStaticContentBitmap.Dispose();
				mStaticContentBitmap = null;
			}
		}

		private Bitmap MakeCacheBitmap(Graphics g, Rectangle bounds)
		{
			// The bitmap covers the whole client rectangle in a premultiplied alpha format, so the
			// rounded corners can be blitted over the parent's background.
			Bitmap bmp = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppPArgb);
			using (Graphics bmp_g = Graphics.FromImage(bmp)) {
				DrawStaticContent(bmp_g, bounds);
			}
			return bmp;
		}

		/// <summary>
		/// Draws, in order: background, ruler and grid, status text or chart name, the clipped
		/// chart, gloss, border, and finally the darkened ranges outside the cut points.
		/// </summary>
		private void DrawStaticContent(Graphics g, Rectangle bounds)
		{
			var status = ChartStatus.NoDatas;
			Rectangle chartBounds = ChartBounds;

			DrawBackground(g, bounds);

			if (ChartInstance != null && ChartInstance.Pathology != null) {
				// Gets the major tick interval from TimeMetric for the chart width; minor ticks
				// use a fifth of it.
				decimal timeStep = TimeMetric.TimeStep(chartBounds.Width, 20, DisplayStart, DisplayEnd);
				int heightDiv = 2;

				int baseLine = ChartInstance.Baseline(chartBounds);
				status = ChartInstance.Status;

				// Four-pixel strip for the minor ticks, placed across, above or below the baseline
				// to match the chart's alignment.
				Rectangle nonius2;
				switch (ChartInstance.NoniusAlignment) {
				case VerticalAlignment.Bottom:
					nonius2 = new Rectangle(chartBounds.Left, baseLine - heightDiv * 2, chartBounds.Width, heightDiv * 2);
					break;
				case VerticalAlignment.Top:
					nonius2 = new Rectangle(chartBounds.Left, baseLine, chartBounds.Width, heightDiv * 2);
					break;
				default:
				case VerticalAlignment.Center:
					nonius2 = new Rectangle(chartBounds.Left, baseLine - heightDiv, chartBounds.Width, heightDiv * 2);
					break;
				}

				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

				using (Pen p = new Pen(NoniusColor)) {
					g.DrawLine(p, chartBounds.Left, baseLine, chartBounds.Right, baseLine);
					DrawRulerNonius(g, chartBounds, p, timeStep);
					DrawRulerNonius(g, nonius2, p, timeStep / 5);
				}
				DrawRulerScale(g, chartBounds, baseLine);
			}
			switch (status) {
			case ChartStatus.Normal:
				DrawChartName(g, this.ClientRectangle);
				break;
			case ChartStatus.NoDatas:
				DrawStatusText(g, ClientRectangle, StatusFont, Resources.MsgNoChartDatasComment);
				break;
			case ChartStatus.Flatline:
				DrawStatusText(g, ClientRectangle, StatusFont, string.Format(Resources.DisabledChartComment, ChartName));
				break;
			}

			// The clip is one pixel taller on each side, so 2-pixel curves at the chart edge are
			// not cut.
			if (status == ChartStatus.Normal && ChartInstance != null && ChartInstance.Pathology != null) {
				Rectangle chartDrow = chartBounds;
				chartDrow.Y -= 1;
				chartDrow.Height += 2;
				g.SetClip(chartDrow);
				ChartInstance.Paint(g, chartBounds);
				g.ResetClip();
			}

			DrawChartGloss(g, bounds);
			DrawBorder(g, bounds);

			// Darkens the time before CutIn and after CutOut, up to Duration, and draws a bar at
			// each cut.
			if (CutIOVisible) {
				DrawDarkRange(g, chartBounds, 0.0m, CutInTime);
				DrawDarkRange(g, chartBounds, CutOutTime, Duration);
				DrawRangeBar(g, chartBounds, CutInTime);
				DrawRangeBar(g, chartBounds, CutOutTime);
			}
		}

		/// <summary>
		/// Width and height shrink by 1 so the right and bottom edges fall inside the rectangle.
		/// radius is passed to AddArc as the arc's bounding width and height, so each corner curve
		/// spans radius pixels.
		/// </summary>
		private GraphicsPath CreateRoundRectanglePath(Graphics g, Rectangle bounds, int radius)
		{
			bounds.Width -= 1;
			bounds.Height -= 1;

			GraphicsPath path = new GraphicsPath();
			path.AddArc(bounds.Left, bounds.Top, radius, radius, 180, 90);
			path.AddLine(bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);
			path.AddArc(bounds.Right - radius, bounds.Top, radius, radius, 270, 90);
			path.AddLine(bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);
			path.AddArc(bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90);
			path.AddLine(bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);
			path.AddArc(bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90);
			path.AddLine(bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);
			path.CloseFigure();

			return path;
		}

		/// <summary>
		/// The gloss band starts GlossStart of the height down and covers GlossHeight of it. With
		/// the defaults 0 and 0.7 on a 100-pixel control it covers rows 0 to 70.
		/// </summary>
		private void DrawChartGloss(Graphics g, Rectangle bounds)
		{
			bounds.Y = (int)(bounds.Top + bounds.Height * GlossStart);
			bounds.Height = (int)(bounds.Height * GlossHeight);
			using (GraphicsPath path = CreateRoundRectanglePath(g, bounds, 6)) {
				DrawGloss(g, bounds, path, 0.39f, GlossOpacity);
			}
		}

		/// <summary>
		/// Vertical white gradient from topOpacuty to opacity, both given as fractions of 255
		/// alpha. The gradient rectangle is one pixel larger above and below than the path it
		/// fills.
		/// </summary>
		private void DrawGloss(Graphics g, Rectangle bounds, GraphicsPath path, float topOpacuty, float opacity)
		{
			bounds.Y -= 1;
			bounds.Height += 2;
			using (Brush brush = new LinearGradientBrush(bounds, Color.FromArgb((int)(topOpacuty * 255), Color.White), Color.FromArgb((int)(opacity * 255), Color.White), 90f)) {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillPath(brush, path);
			}
		}

		private void DrawBackground(Graphics g, Rectangle bounds)
		{
			using (Brush b = new SolidBrush(Color.Black)) {
				using (GraphicsPath path = CreateRoundRectanglePath(g, bounds, 6)) {
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.FillPath(b, path);
				}
			}
		}

		private void DrawChartName(Graphics g, Rectangle bounds, Font fnt, string name)
		{
			using (Brush b = new SolidBrush(Color.Silver)) {
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.DrawString(name, fnt, b, bounds.X + 2, bounds.Y + 1);
			}
		}

		private void DrawChartName(Graphics g, Rectangle bounds)
		{
			DrawChartName(g, bounds, ChartNameFont, ChartName);
		}

		/// <summary>
		/// Centred horizontally and placed 2 pixels above the bottom edge of bounds.
		/// </summary>
		private void DrawStatusText(Graphics g, Rectangle bounds, Font fnt, string text)
		{
			using (Brush b = new SolidBrush(Color.LightCoral)) {
				SizeF size = g.MeasureString(text, fnt);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				g.DrawString(text, fnt, b, (float)(bounds.X + ((bounds.Width) - (int)(size.Width)) / 2), bounds.Y + (bounds.Height - (int)size.Height) - 2f);
			}
		}

		/// <summary>
		/// Skipped when the range lies entirely left or right of the chart.
		/// </summary>
		private void DrawDarkRange(Graphics g, Rectangle bounds, decimal startTime, decimal endTime)
		{
			float fstPos = TimeToPixelPosition(startTime, bounds);
			float endPos = TimeToPixelPosition(endTime, bounds);

			if (endPos >= bounds.Left && fstPos <= bounds.Right) {
				using (Brush b = new SolidBrush(Color.FromArgb(150, Color.Black))) {
					g.FillRectangle(b, fstPos, bounds.Top, endPos - fstPos, bounds.Height);
				}
			}
		}

		private void DrawRangeBar(Graphics g, Rectangle bounds, decimal time)
		{
			float pos = TimeToPixelPosition(time, bounds);
			if (pos >= bounds.Left && pos <= bounds.Right) {
				g.SmoothingMode = SmoothingMode.HighSpeed;
				using (Pen p = new Pen(Color.FromArgb(255, Color.FromArgb(66, 66, 66)))) {
					g.DrawLine(p, pos, bounds.Top, pos, bounds.Bottom);
				}
			}
		}

		private void DrawBorder(Graphics g, Rectangle bounds)
		{
			bounds.Width -= 1;
			bounds.Height -= 1;

			using (Pen p = new Pen(Color.Black, 2.0f)) {
				using (System.Drawing.Drawing2D.GraphicsPath path = CreateRoundRectanglePath(g, bounds, 6)) {
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.DrawPath(p, path);
				}
			}
		}

		/// <summary>
		/// The first tick is the multiple of timeStep nearest to one step before DisplayStart, so
		/// ticks land on round times. Example: DisplayStart 3.7 and step 1 give Round(2.7) = 3, so
		/// ticks fall at 3, 4, 5 and so on; the one at 3 is left of the chart and is skipped. The
		/// Right + 1 tolerance keeps a tick that falls exactly at DisplayEnd.
		/// </summary>
		private void DrawRulerNonius(Graphics g, Rectangle bounds, Pen p, decimal timeStep)
		{
			decimal timeStart = DisplayStart;
			timeStart = Math.Round((DisplayStart - timeStep) / timeStep) * timeStep;

			for (; timeStart <= DisplayEnd; timeStart += timeStep) {
				float fstPos = TimeToPixelPosition(timeStart, bounds);
				if (fstPos >= bounds.Left && fstPos <= bounds.Right + 1) {
					g.DrawLine(p, fstPos, bounds.Top, fstPos, bounds.Bottom);
				}
			}
		}

		/// <summary>
		/// Draws dotted horizontal grid lines every 8 pixels above and below the baseline, counting
		/// down from the full height. Lines on or outside the top and bottom edges are skipped.
		/// </summary>
		private void DrawRulerScale(Graphics g, Rectangle bounds, int baseline)
		{
			using (Pen p = new Pen(NoniusGridColor)) {
				p.DashStyle = DashStyle.Dot;
				for (int height = bounds.Height; height >= 0; height -= 8) {
					int higherPos = baseline + height;
					int lowerPos = baseline - height;
					if (higherPos < bounds.Bottom) {
						g.DrawLine(p, bounds.Left, higherPos, bounds.Right, higherPos);
					}
					if (lowerPos > bounds.Top) {
						g.DrawLine(p, bounds.Left, lowerPos, bounds.Right, lowerPos);
					}
				}
			}
		}

		/// <summary>
		/// The current needle gets a 4-pixel translucent band and a solid line; the caret gets a
		/// dashed line only. Nothing is drawn when the time falls outside the chart.
		/// </summary>
		private void DrawNeedle(Graphics g, decimal time, bool likeCaret)
		{
			Rectangle bounds = ChartBounds;
			float pos = TimeToPixelPosition(time, bounds);
			if (pos >= bounds.Left && pos <= bounds.Right + 1) {
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
				if (!likeCaret) {
					using (Brush b = new SolidBrush(Color.FromArgb(60, CurrentNeedleColor))) {
						int distance = 2;
						g.FillRectangle(b, pos - distance, bounds.Top, distance * 2, bounds.Height);
					}
				}
				using (Pen p = new Pen(Color.FromArgb(180, likeCaret ? CaretNeedleColor : CurrentNeedleColor))) {
					if (likeCaret) {
						p.DashStyle = DashStyle.Dash;
					}
					g.DrawLine(p, pos, bounds.Top, pos, bounds.Bottom);
				}
			}
		}

		/// <summary>
		/// Needs more than the two anchors. The polygon runs from the start anchor through the
		/// samples to the end anchor and closes along the baseline.
		/// </summary>
		private void FillChart(Graphics g, Rectangle bounds, PointF[] points, Brush b)
		{
			if (points.Length > 2) {
				using (GraphicsPath path = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding)) {
					g.SmoothingMode = SmoothingMode.AntiAlias;
					path.AddPolygon(points);
					g.FillPath(b, path);
				}
			}
		}

		/// <summary>
		/// Connects points[start] through points[start + count - 1]; with count 0 or 1 nothing is
		/// drawn. Example: start 1 and count 3 draw segments 1 to 2 and 2 to 3.
		/// </summary>
		private void DrawChart(Graphics g, Rectangle bounds, PointF[] points, Pen p, int start, int count)
		{
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			for (int i = 1; i < count; ++i) {
				g.DrawLine(p, points[i - 1 + start], points[i + start]);
			}
		}

		#region tip
		private Font TipFont(TipItem item)
		{
			switch (item.Style) {
			case TipStyle.Normal:
				break;

			case TipStyle.Headline:
				return mHeadlineTipFont;
			}
			return mNormalTipFont;
		}

		/// <summary>
		/// Adds one pixel of line spacing, plus two pixels of width for the bold headline.
		/// </summary>
		private SizeF MeasureTipItem(Graphics g, TipItem tipItem)
		{
			SizeF size = g.MeasureString(tipItem.Text, TipFont(tipItem));

			switch (tipItem.Style) {
			case TipStyle.Normal:
				size.Width += 0;
				size.Height += 1;
				break;
			case TipStyle.Headline:
				size.Width += 2;
				size.Height += 1;
				break;
			}

			return size;
		}

		/// <summary>
		/// The first pass measures every item. The second stacks them top to bottom, each as wide
		/// as the widest. Example: heights 13, 12, 12 with widths 40, 52, 30 give a 52x37 box.
		/// </summary>
		private Rectangle LayoutTip(Graphics g, TipDisplay tip)
		{
			int maxWidth = 0;
			int totalHeight = 0;

			foreach (var item in tip.Items) {
				var itemSize = MeasureTipItem(g, item);
				item.Layout = new Rectangle(0, 0, (int)itemSize.Width, (int)itemSize.Height);
				maxWidth = Math.Max(maxWidth, item.Layout.Width);
				totalHeight += item.Layout.Height;
			}
			Rectangle bounds = new Rectangle(0, 0, maxWidth, 0);

			foreach (var item in tip.Items) {
				int rectHeight = item.Layout.Height;
				item.Layout = new Rectangle(bounds.Left, bounds.Top, bounds.Width, rectHeight);
				bounds.Y += rectHeight;
			}

			return new Rectangle(0, 0, maxWidth, bounds.Bottom);
		}

		private void DrawTipGround(Graphics g, Rectangle bounds)
		{
			using (GraphicsPath path = CreateRoundRectanglePath(g, bounds, 3)) {
				g.FillPath(Brushes.Black, path);
			}
		}

		/// <summary>
		/// Covers the lower 70% of the tip: Y moves down by 30% of the height.
		/// </summary>
		private void DrawTipGloss(Graphics g, Rectangle R)
		{
			float glossHeight = 0.7f;
			R.Y = (int)(R.Top + R.Height * (1.0f - glossHeight));
			R.Height = (int)(R.Height * glossHeight + 0.5f);
			using (GraphicsPath path = CreateRoundRectanglePath(g, R, 3)) {
				DrawGloss(g, R, path, 0.05f, 0.2f);
			}
		}

		private void DrawTipItem(Graphics g, TipItem item)
		{
			using (Brush b = new SolidBrush(item.FgColor)) {
				g.DrawString(item.Text, TipFont(item), b, item.Layout.Location);
			}
		}

		/// <summary>
		/// Places the tip 30 pixels right of the needle, or 30 pixels left of it when it would
		/// cross the right edge of bounds, aligned with the top of bounds. Example: needle at 350,
		/// tip 80 wide and right edge 390 give 350 + 80 + 30 &gt; 390, so X = 240.
		/// </summary>
		private void DrawTip(Graphics g, Rectangle bounds, decimal time, TipDisplay tip)
		{
			float pos = TimeToPixelPosition(time, ChartBounds);
			Rectangle tipBounds = LayoutTip(g, tip);
			int offset = 30;
			Padding padding = new Padding(4, 2, 4, 2);

			tipBounds.Width += padding.Horizontal;
			tipBounds.Height += padding.Vertical;

			if (pos + tipBounds.Width + offset > bounds.Right) {
				tipBounds.X = (int)(pos - tipBounds.Width - offset);
			} else {
				tipBounds.X = (int)(pos + offset);
			}
			tipBounds.Y = bounds.Y;

			DrawTipGround(g, tipBounds);

			// Moves each item's layout from tip-relative to control coordinates inside the
			// padding.
			foreach (var item in tip.Items) {
				Rectangle r = item.Layout;
				r.Offset(tipBounds.X + padding.Left, tipBounds.Y + padding.Top);
				item.Layout = r;
			}

			g.SmoothingMode = SmoothingMode.HighQuality;
			foreach (var item in tip.Items) {
				DrawTipItem(g, item);
			}

			DrawTipGloss(g, tipBounds);
		}
		#endregion

		/// <summary>
		/// Maps time to an x position across the chart's horizontal span for the current display
		/// window, through TimeMetric.
		/// </summary>
		private float TimeToPixelPosition(decimal time, Rectangle chartBounds)
		{
			return TimeMetric.TimeToPixelPosition(time, DisplayStart, DisplayEnd, chartBounds.Left, chartBounds.Right);
		}

		/// <summary>
		/// Inverse of TimeToPixelPosition, always measured against the current ChartBounds.
		/// </summary>
		private decimal TimeFormPixelPosition(int position)
		{
			Rectangle chartBounds = ChartBounds;
			return TimeMetric.PixelPositionToTime(position, DisplayStart, DisplayEnd, chartBounds.Left, chartBounds.Right);
		}

		private decimal TimeFixFrame(decimal time)
		{
			return TimeMetric.SnapTimeToNearFrame(time, Position != null ? Position.Fps : 0);
		}

		/// <summary>
		/// Vertical gradient from colorA at alphaA at the top to colorB at alphaB at the bottom.
		/// </summary>
		private static LinearGradientBrush NewChartLinearGradientBrush(Rectangle bounds, Color colorA, int alphaA, Color colorB, int alphaB)
		{
			return new LinearGradientBrush(bounds, Color.FromArgb(alphaA, colorA),
				Color.FromArgb(alphaB, colorB), LinearGradientMode.Vertical);
		}

		/// <summary>
		/// Used only to format rotation values in tips.
		/// </summary>
		private static float Rad2Deg(float rad)
		{
			return rad * 57.29747f;
		}

		/// <summary>
		/// Marks of type None are skipped.
		/// </summary>
		private void DrawMark(Graphics g, Rectangle chartBounds, InfoMark infoMark, MarkDrawState state)
		{
			switch (infoMark.Mark) {
			case MarkType.SuppressPositive:
			case MarkType.SuppressNegative:
				DrawMarkSuppress(g, chartBounds, infoMark, state, infoMark.Mark == MarkType.SuppressPositive);
				break;
			}
		}

		private void DrawMark(Graphics g, Rectangle chartBounds, List<InfoMark> list, MarkDrawState state)
		{
			if (state == MarkDrawState.Every) {
				foreach (var mark in list) {
					DrawMark(g, chartBounds, mark, MarkDrawState.Background);
				}
				foreach (var mark in list) {
					DrawMark(g, chartBounds, mark, MarkDrawState.Foreground);
				}
			} else {
				foreach (var mark in list) {
					DrawMark(g, chartBounds, mark, state);
				}
			}
		}

		private void DrawMark(Graphics g, Rectangle chartBounds, List<InfoMark> list)
		{
			DrawMark(g, chartBounds, list, MarkDrawState.Every);
		}

		private void DrawHrzWaveLine(Graphics g, Pen p, int x0, int y, int x1)
		{
			int dist = 4;
			int off = 2;
			Point[] points = new Point[(x1 - x0 + dist - 1) / dist];
			int index = 0;
			for (int i = x0; i < x1; i += dist) {
				points[index] = new Point(i, y + off);
				off = -off;

				++index;
			}
		}

		/// <summary>
		/// Before stepping frames, drops any hover or scrub mode and hides the caret, so the
		/// current needle shows with no tip.
		/// </summary>
		private void PrepSeeking()
		{
			Edit = EditMode.None;
			CaretVisible = false;
		}

		private void EnableSeeking()
		{
			if (Position != null) {
				Position.EnableSeeking();
			}
		}

		private void FrameForward()
		{
			PrepSeeking();
			if (Position != null) {
				Position.FrameForward();
			}
		}

		private void FrameBackward()
		{
			PrepSeeking();
			if (Position != null) {
				Position.FrameBackward();
			}
		}

		/// <summary>
		/// A positive mark lies below the baseline: its rectangle extends 20 pixels down from Y and
		/// its icon goes at the chart bottom. A negative mark extends up and puts its icon at the
		/// top. Zero-width spans are skipped. Only the Foreground pass draws: a dotted line along Y
		/// across the span, and the warning icon centred on the span start.
		/// </summary>
		private void DrawMarkSuppress(Graphics g, Rectangle chartBounds, InfoMark infoMark, MarkDrawState state, bool positive)
		{
			int markPointY = (int)infoMark.Y;
			int height = 20;
			Rectangle bounds;
			if (positive) {
				bounds = new Rectangle((int)infoMark.X, markPointY, (int)infoMark.Width, height);
			} else {
				bounds = new Rectangle((int)infoMark.X, markPointY - height, (int)infoMark.Width, height);
			}
			if (bounds.Width <= 0 || bounds.Height <= 0) {
				return;
			}

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

			if (state == MarkDrawState.Foreground) {
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				using (Pen p = new Pen(Color.OrangeRed, 3.0f)) {
					p.DashStyle = DashStyle.Dot;
					p.DashCap = DashCap.Round;
					g.DrawLine(p, infoMark.X - 1, markPointY, infoMark.X + infoMark.Width - 1, markPointY);
				}
			}
			if (state == MarkDrawState.Foreground) {
				int iconX = (int)(infoMark.X - WarnImage.Width / 2);
				int iconYsafetyMargin = 0;

				if (positive) {
					g.DrawImageUnscaled(WarnImage, iconX, chartBounds.Bottom - WarnImage.Height - iconYsafetyMargin);
				} else {
					g.DrawImageUnscaled(WarnImage, iconX, chartBounds.Top + iconYsafetyMargin);
				}
			}
		}

		/// <summary>
		/// Mirrors Position.Enabled into the control's Enabled.
		/// </summary>
		private void UpdateStat()
		{
			if (Position == null)
				return;
			Enabled = Position.Enabled;
		}
		#endregion

		/// <summary>
		/// If time is left of the window, it moves the window left so the TimeFixFrame-adjusted
		/// start reaches time, by at most that start. If time is right of the adjusted end, it
		/// moves the window right, at most up to Duration. The returned time is adjusted and
		/// clamped to the window as it was before the move. Example: window 10 to 20, Duration 100,
		/// time 25 gives delta 5, a new window of 15 to 25, and a returned 20, so further moves
		/// advance the needle as the window scrolls.
		/// </summary>
		private decimal AutoMoveRuler(decimal time)
		{
			decimal start = TimeFixFrame(DisplayStart);
			decimal end = TimeFixFrame(DisplayEnd);

			if (time < DisplayStart) {
				decimal delta = time - start;
				delta = Math.Max(delta, -start);
				DisplayEnd += delta;
				DisplayStart += delta;
			} else if (time > end) {
				decimal delta = time - end;
				delta = Math.Min(delta, Duration - DisplayEnd);
				DisplayEnd += delta;
				DisplayStart += delta;
			}

			time = TimeFixFrame(time);

			time = Math.Max(time, start);
			time = Math.Min(time, end);

			return time;
		}

		private void SetCurrent(decimal time)
		{
			Current = AutoMoveRuler(time);
		}

		private void SetCaret(decimal time)
		{
			Caret = AutoMoveRuler(time);
		}

		/// <summary>
		/// Linking moves the event subscriptions from the old component to the new one, copies its
		/// Enabled state outside the designer, and flushes the cache.
		/// </summary>
		[Category("Linking")]
		public PositionComponent Position
		{
			[DebuggerStepThrough]
			get {
				return mPositionComp;
			}
			set {
				if (mPositionComp != null) {
					mPositionComp.ClipChanged -= mPositionComp_ClipChanged;
					mPositionComp.CurrentChanged -= mPositionComp_CurrentChanged;
					mPositionComp.DisplayChanged -= mPositionComp_DisplayChanged;
					mPositionComp.RangeChanged -= mPositionComp_RangeChanged;
				}

				mPositionComp = value;

				if (mPositionComp != null) {
					if (!this.DesignMode) {
						Enabled = mPositionComp.Enabled;
					}
					mPositionComp.ClipChanged += mPositionComp_ClipChanged;
					mPositionComp.CurrentChanged += mPositionComp_CurrentChanged;
					mPositionComp.DisplayChanged += mPositionComp_DisplayChanged;
					mPositionComp.RangeChanged += mPositionComp_RangeChanged;
				}

				FlushCache();
			}
		}

		/// <summary>
		/// Range, display and current changes need only a repaint; the cache snapshot picks up
		/// changes to the window and cut points.
		/// </summary>
		private void mPositionComp_RangeChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void mPositionComp_DisplayChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void mPositionComp_CurrentChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// A clip change re-reads Position.Enabled into Enabled, except in the designer.
		/// </summary>
		private void mPositionComp_ClipChanged(object sender, EventArgs e)
		{
			if (!this.DesignMode) {
				UpdateStat();
			}
		}

		/// <summary>
		/// ValueChanged only invalidates; data changes reach the cache through DataModifyCount in
		/// the snapshot.
		/// </summary>
		[Category("Linking")]
		public PathologyComponent Pathology
		{
			[DebuggerStepThrough]
			get {
				return mPathology;
			}
			set {
				if (mPathology != null) {
					mPathology.ValueChanged -= mPathology_ValueChanged;
				}
				mPathology = value;
				if (mPathology != null) {
					mPathology.ValueChanged += mPathology_ValueChanged;
				}
				FlushCache();
			}
		}

		private void mPathology_ValueChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Reads from Position when one is linked and from the local field otherwise. The setter
		/// always records the value locally, flushing and repainting on a change, and forwards it
		/// to Position.
		/// </summary>
		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal DisplayStart
		{
			[DebuggerStepThrough]
			get {
				if (Position == null) {
					return mDisplayStart;
				}
				return Position.DisplayStart;
			}
			set {
				if (mDisplayStart != value) {
					mDisplayStart = value;
					if (!IsInitializing) {
						FlushCache();
						this.Invalidate();
					}
				}
				if (Position != null) {
					Position.DisplayStart = value;
				}
			}
		}

		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal DisplayEnd
		{
			[DebuggerStepThrough]
			get {
				if (Position == null) {
					return mDisplayEnd;
				}
				return Position.DisplayEnd;
			}
			set {
				if (mDisplayEnd != value) {
					mDisplayEnd = value;
					if (!IsInitializing) {
						FlushCache();
						this.Invalidate();
					}
				}
				if (Position != null) {
					Position.DisplayEnd = value;
				}
			}
		}

		/// <summary>
		/// Works like DisplayStart but does not flush, because the needle is drawn over the cached
		/// bitmap.
		/// </summary>
		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal Current
		{
			[DebuggerStepThrough]
			get {
				if (Position == null) {
					return mCurrent;
				}
				return Position.Current;
			}
			set {
				if (mCurrent != value) {
					mCurrent = value;
					if (!IsInitializing) {
						Invalidate();
					}
				}
				if (Position != null) {
					Position.Current = value;
				}
			}
		}

		/// <summary>
		/// Kept locally and never forwarded to Position; a change raises CaretChanged.
		/// </summary>
		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal Caret
		{
			[DebuggerStepThrough]
			get {
				return mCaret;
			}
			set {
				if (mCaret != value) {
					mCaret = value;
					if (!IsInitializing) {
						Invalidate();
						OnCaretChanged(EventArgs.Empty);
					}
				}
			}
		}

		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CaretVisible
		{
			[DebuggerStepThrough]
			get {
				return mCaretVisible;
			}
			set {
				if (mCaretVisible != value) {
					mCaretVisible = value;
					if (!IsInitializing) {
						Invalidate();
						OnCaretChanged(EventArgs.Empty);
					}
				}
			}
		}

		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CaretEnabled
		{
			[DebuggerStepThrough]
			get {
				return mCaretEnabled;
			}
			set {
				if (mCaretEnabled != value) {
					mCaretEnabled = value;
					if (!IsInitializing) {
						Invalidate();
						OnCaretChanged(EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Only invalidates; the changed flag in the cache snapshot makes the next paint rebuild
		/// the bitmap.
		/// </summary>
		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CutIOVisible
		{
			[DebuggerStepThrough]
			get {
				return mCutIOVisible;
			}
			set {
				if (mCutIOVisible != value) {
					mCutIOVisible = value;
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}

		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal CutInTime
		{
			[DebuggerStepThrough]
			get {
				if (Position == null) {
					return mCutInTime;
				}
				return Position.CutIn;
			}
			set {
				if (mCutInTime != value) {
					mCutInTime = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
				if (Position != null) {
					Position.CutIn = value;
				}
			}
		}

		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal CutOutTime
		{
			[DebuggerStepThrough]
			get {
				if (Position == null) {
					return mCutOutTime;
				}
				return Position.CutOut;
			}
			set {
				if (mCutOutTime != value) {
					mCutOutTime = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
				if (Position != null) {
					Position.CutOut = value;
				}
			}
		}

		/// <summary>
		/// A local value of 1 or more overrides the PathologyComponent's limit. Example: local 0
		/// with a component linked returns the component's value, and with none linked returns 0.
		/// </summary>
		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float SuppressTranslationHorizontalLimit
		{
			[DebuggerStepThrough]
			get {
				if (Pathology == null || mSuppressTranslationHorizontalLimit >= 1)
					return mSuppressTranslationHorizontalLimit;
				return Pathology.SuppressTranslationHorizontalLimit;
			}
			set {
				if (mSuppressTranslationHorizontalLimit != value) {
					mSuppressTranslationHorizontalLimit = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float SuppressTranslationVerticalLimit
		{
			[DebuggerStepThrough]
			get {
				if (Pathology == null || mSuppressTranslationVerticalLimit >= 1)
					return mSuppressTranslationVerticalLimit;
				return Pathology.SuppressTranslationVerticalLimit;
			}
			set {
				if (mSuppressTranslationVerticalLimit != value) {
					mSuppressTranslationVerticalLimit = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Same override rule as the translation limits, with a threshold of 0.01.
		/// </summary>
		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float SuppressZRotationLimit
		{
			[DebuggerStepThrough]
			get {
				if (Pathology == null || mSuppressZRotationLimit >= 0.01f)
					return mSuppressZRotationLimit;
				return Pathology.SuppressZRotationLimit;
			}
			set {
				if (mSuppressZRotationLimit != value) {
					mSuppressZRotationLimit = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		[Category("Edit")]
		[Browsable(true)]
		[DefaultValue(typeof(bool), "false")]
		public bool OwnSuppressFactor
		{
			[DebuggerStepThrough]
			get {
				return mOwnSuppressFactor;
			}
			set {
				if (mOwnSuppressFactor != value) {
					mOwnSuppressFactor = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// The local factor wins when OwnSuppressFactor is set or no component is linked.
		/// </summary>
		[Category("Edit")]
		public float SuppressFactor
		{
			[DebuggerStepThrough]
			get {
				if (Pathology == null || OwnSuppressFactor)
					return mSuppressFactor;
				return Pathology.SuppressFactor;
			}
			set {
				if (mSuppressFactor != value) {
					mSuppressFactor = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		[Category("Edit")]
		[Browsable(true)]
		[DefaultValue(typeof(InheritBool), "Inherit")]
		public InheritBool RollershutterCompensationMode
		{
			[DebuggerStepThrough]
			get {
				return mRollershutterCompensationMode;
			}
			set {
				if (mRollershutterCompensationMode != value) {
					mRollershutterCompensationMode = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Inherit follows the PathologyComponent, while True or False force the result. Inherit
		/// with no component linked gives false.
		/// </summary>
		[Browsable(false)]
		public bool RollershutterCompensation
		{
			[DebuggerStepThrough]
			get {
				if (mRollershutterCompensationMode == InheritBool.Inherit && Pathology != null)
					return Pathology.RollershutterCompensation;
				return mRollershutterCompensationMode == InheritBool.True;
			}
		}

		[Category("Edit")]
		[Browsable(true)]
		[DefaultValue(typeof(InheritBool), "Inherit")]
		public InheritBool ZRotationCompensationMode
		{
			[DebuggerStepThrough]
			get {
				return mZRotationCompensationMode;
			}
			set {
				if (mZRotationCompensationMode != value) {
					mZRotationCompensationMode = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Same Inherit rule as RollershutterCompensation.
		/// </summary>
		[Browsable(false)]
		public bool ZRotationCompensation
		{
			[DebuggerStepThrough]
			get {
				if (mZRotationCompensationMode == InheritBool.Inherit && Pathology != null)
					return Pathology.ZRotationCompensation;
				return mZRotationCompensationMode == InheritBool.True;
			}
		}

		[Category("Edit")]
		[Browsable(true)]
		[DefaultValue(typeof(InheritBool), "Inherit")]
		public InheritBool ZTranslationCompensationMode
		{
			[DebuggerStepThrough]
			get {
				return mZTranslationCompensationMode;
			}
			set {
				if (mZTranslationCompensationMode != value) {
					mZTranslationCompensationMode = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		[Browsable(false)]
		public bool ZTranslationCompensation
		{
			[DebuggerStepThrough]
			get {
				if (mZTranslationCompensationMode == InheritBool.Inherit && Pathology != null)
					return Pathology.ZTranslationCompensation;
				return mZTranslationCompensationMode == InheritBool.True;
			}
		}

		[Category("Edit")]
		[Browsable(true)]
		[DefaultValue(typeof(InheritBool), "Inherit")]
		public InheritBool XRotationCompensationMode
		{
			[DebuggerStepThrough]
			get {
				return mXRotationCompensationMode;
			}
			set {
				if (mXRotationCompensationMode != value) {
					mXRotationCompensationMode = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		[Browsable(false)]
		public bool XRotationCompensation
		{
			[DebuggerStepThrough]
			get {
				if (mXRotationCompensationMode == InheritBool.Inherit && Pathology != null)
					return Pathology.XRotationCompensation;
				return mXRotationCompensationMode == InheritBool.True;
			}
		}

		[Category("Edit")]
		[Browsable(true)]
		[DefaultValue(typeof(InheritBool), "Inherit")]
		public InheritBool YRotationCompensationMode
		{
			[DebuggerStepThrough]
			get {
				return mYRotationCompensationMode;
			}
			set {
				if (mYRotationCompensationMode != value) {
					mYRotationCompensationMode = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		[Browsable(false)]
		public bool YRotationCompensation
		{
			[DebuggerStepThrough]
			get {
				if (mYRotationCompensationMode == InheritBool.Inherit && Pathology != null)
					return Pathology.YRotationCompensation;
				return mYRotationCompensationMode == InheritBool.True;
			}
		}

		/// <summary>
		/// Read from Position when linked; the setter only updates the local field and repaints.
		/// </summary>
		[Category("Edit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal Duration
		{
			[DebuggerStepThrough]
			get {
				if (Position == null)
					return mDuration;
				return Position.Duration;
			}
			set {
				if (mDuration != value) {
					mDuration = value;
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}
		/// <summary>
		/// Changing the type replaces ChartInstance with the matching chart class, or null for any
		/// other value, then raises ChartChanged and repaints.
		/// </summary>
		[Category("Edit")]
		public PathologyChartType Chart
		{
			[DebuggerStepThrough]
			get {
				return mChart;
			}
			set {
				if (mChart != value) {
					mChart = value;
					switch (mChart) {
					case (PathologyChartType.TranslationXYCorrection):
						ChartInstance = new TranslationXYCorrectionChart();
						break;

					case (PathologyChartType.RollershutterCorrection):
						ChartInstance = new RollershutterCorrectionChart();
						break;

					case (PathologyChartType.RotationZCorrection):
						ChartInstance = new RotationZCorrectionChart();
						break;

					case (PathologyChartType.TranslationZCorrection):
						ChartInstance = new TranslationZCorrectionChart();
						break;

					case (PathologyChartType.RotationXYCorrection):
						ChartInstance = new RotationXYCorrectionChart();
						break;

					default:
						ChartInstance = null;
						break;
					}
					FlushCache();
					OnChartChanged(EventArgs.Empty);
					Invalidate();
				}
			}
		}

		[Category("Design")]
		public Padding ChartPadding
		{
			[DebuggerStepThrough]
			get {
				return mChartPadding;
			}
			// Flushes the cache even while initialising; only the repaint waits for EndInit.
			set {
				if (mChartPadding != value) {
					mChartPadding = value;
					FlushCache();
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}

		[Category("Design")]
		[Browsable(true)]
		[DefaultValue(typeof(float), "0.05")]
		public float GlossOpacity
		{
			[DebuggerStepThrough]
			get {
				return mGlossOpacity;
			}
			set {
				if (mGlossOpacity != value) {
					mGlossOpacity = value;
					FlushCache();
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}

		[Category("Design")]
		[Browsable(true)]
		[DefaultValue(typeof(float), "0.0")]
		public float GlossStart
		{
			[DebuggerStepThrough]
			get {
				return mGlossStart;
			}
			set {
				if (mGlossStart != value) {
					mGlossStart = value;
					FlushCache();
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}

		[Category("Design")]
		[Browsable(true)]
		[DefaultValue(typeof(float), "0.7")]
		public float GlossHeight
		{
			[DebuggerStepThrough]
			get {
				return mGlossHeight;
			}
			set {
				if (mGlossHeight != value) {
					mGlossHeight = value;
					FlushCache();
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}

		[Category("Design")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "40;40;40")]
		public Color NoniusColor
		{
			[DebuggerStepThrough]
			get {
				return mNoniusColor;
			}
			set {
				if (mNoniusColor != value) {
					mNoniusColor = value;
					FlushCache();
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}

		[Category("Design")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "30;30;30")]
		public Color NoniusGridColor
		{
			[DebuggerStepThrough]
			get {
				return mNoniusGridColor;
			}
			set {
				if (mNoniusGridColor != value) {
					mNoniusGridColor = value;
					FlushCache();
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}

		[Category("Design")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "Red")]
		public Color CurrentNeedleColor
		{
			[DebuggerStepThrough]
			get {
				return mCurrentNeedleColor;
			}
			set {
				if (mCurrentNeedleColor != value) {
					mCurrentNeedleColor = value;
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}

		[Category("Design")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "Goldenrod")]
		public Color CaretNeedleColor
		{
			[DebuggerStepThrough]
			get {
				return mCaretNeedleColor;
			}
			set {
				if (mCaretNeedleColor != value) {
					mCaretNeedleColor = value;
					if (!IsInitializing) {
						Invalidate();
					}
				}
			}
		}

		[Category("Design")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "DarkOrange")]
		public Color SuppressAreaColor
		{
			[DebuggerStepThrough]
			get {
				return mSuppressAreaColor;
			}
			set {
				if (mSuppressAreaColor != value) {
					mSuppressAreaColor = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Falls back to the shared italic 12-point font while unset.
		/// </summary>
		[AmbientValue("")]
		[Category("Design")]
		public Font StatusFont
		{
			[DebuggerStepThrough]
			get {
				if (mStatusFont != null) {
					return mStatusFont;
				}
				return DefaultStatusFont;
			}
			set {
				if (mStatusFont != value) {
					mStatusFont = value;
					if (!IsInitializing) {
						FlushCache();
						Invalidate();
					}
				}
			}
		}

		public void ResetStatusFont()
		{
			mStatusFont = DefaultStatusFont;
		}

		private bool ShouldSerializeMyProperty()
		{
			return mStatusFont != DefaultStatusFont;
		}

		#region ISupportInitialize members
		void ISupportInitialize.BeginInit()
		{
			IsInitializing = true;
		}

		/// <summary>
		/// Repaints once for all properties set during initialisation.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			IsInitializing = false;
			Invalidate();
		}
		#endregion

		#region events

		public event EventHandler ChartChanged;

		public event EventHandler CaretChanged;

		/// <summary>
		/// Raised when Caret, CaretVisible or CaretEnabled changes outside initialisation.
		/// </summary>
		public virtual void OnCaretChanged(EventArgs e)
		{
			if (CaretChanged != null) {
				CaretChanged(this, e);
			}
		}

		/// <summary>
		/// Raised by the Chart setter after the new chart instance is in place.
		/// </summary>
		public virtual void OnChartChanged(EventArgs e)
		{
			if (ChartChanged != null) {
				ChartChanged(this, e);
			}
		}
		#endregion
	}
}
