/*
 * Paints an overlay on an image: a translucent frame, and when Animated also a progress bar with a
 * cursor knob and labels for the current time and the duration. CalcMetric turns the bounds, Time
 * and Duration into four rectangles. Paint passes them to painters that draw in a fixed order, so
 * later parts lie on top. An optional time range, with -1 meaning unset, clamps the shown time and
 * replaces the duration.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using melveLia.UI.Video;

namespace melveLia.UI.Picture
{
	public class ImageTimeCursorDecor : ImageDecorater
	{
		private Color 		mBorderColor;
		private Color		mAnimBarBorderColor;
		private Color		mAnimBarFillColor;
		private Color		mAnimCursorFillColor;
		private Color		mTimeCursorTextFgColor;
		private Color		mTimeCursorTextBgColor;
		private Font		mTimeCursorFont;
		private Color		mDurationTextFgColor;
		private Color		mDurationTextBgColor;
		private Font		mDurationFont;
		private VideoTimeFormat mTimeFormat;
		/// <summary>
		/// -1 means unset; the range applies to the duration and cursor offset only when both ends
		/// are 0 or more.
		/// </summary>
		private decimal 	mRangeStartTime = -1;
		private decimal 	mRangeEndTime = -1;
		public ImageTimeCursorDecor() :  base(PaintOrder.Overlay)
		{
			this.ShowTime = true;
			mBorderColor = Color.FromArgb(128,Color.Black);
			mAnimBarBorderColor = mBorderColor;
			mAnimBarFillColor = Color.FromArgb(100,Color.White);
			mAnimCursorFillColor = Color.FromArgb(220,Color.Black);
			mDurationTextFgColor = Color.FromArgb(255,Color.DarkBlue);
			mDurationTextBgColor = Color.FromArgb(140,Color.Beige);
			mTimeCursorTextFgColor = mDurationTextFgColor;
			mTimeCursorTextBgColor = mDurationTextBgColor;
			mTimeFormat = melveLia.UI.Video.VideoTimeConverter.GlobalFormat;
			mTimeCursorFont = new Font(FontFamily.GenericSansSerif,7,FontStyle.Bold);
			mDurationFont = new Font(FontFamily.GenericSansSerif,9,FontStyle.Bold);
		}

		public decimal RangeStartTime
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mRangeStartTime;
			}
			set
			{
				mRangeStartTime = value;
			}
		}

		public decimal RangeEndTime
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mRangeEndTime;
			}
			set
			{
				mRangeEndTime = value;
			}
		}

		public decimal ResultTime
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				decimal _result = Time;
				// Clamps Time into whichever range ends are set; for example Time 50 with a range
				// of 10 to 40 gives 40.
				if(RangeStartTime >= 0)
					_result = Math.Max(_result,RangeStartTime);
				if(RangeEndTime >= 0)
					_result = Math.Min(_result,RangeEndTime);
				return _result;
			}
		}
		public decimal ResultDuration
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				decimal _result = Duration;
				if(RangeStartTime >= 0 && RangeEndTime >= 0) 
					_result = RangeEndTime - RangeStartTime;
				// A zero or negative length becomes 1, so the divisions in CalcMetric never divide
				// by zero; for example a range of 40 to 40 gives 1.
				if(_result <= 0) _result = 1;
				return _result;
			}
		}

		public bool ShowTime
		{
			get; 
			set; 
		}

		decimal BirdPosition(decimal pos)
		{
			int stepping = 40;
			// Rounds to the nearest multiple of 40, with halves rounding up; 59 gives 40 and 61
			// gives 80, so the time label moves in 40-pixel steps while the knob moves smoothly.
			return (Math.Floor(pos/stepping + 0.5m) * stepping);
		}

		private void PaintBorder(Graphics g,ref Metric m)
		{
			using(Pen penBlackAlpha = new Pen(mBorderColor))
			{
				g.DrawRectangle(penBlackAlpha,m.Border);
			}
		}

		private void PaintAnimBar(Graphics g,ref Metric m)
		{
			using(Brush brushWhiteAlpha = new SolidBrush(mAnimBarFillColor))
			{
				g.FillRectangle(brushWhiteAlpha,m.AnimBar);
			}
			using(Pen penBlackAlpha = new Pen(mAnimBarBorderColor))
			{
				g.DrawRectangle(penBlackAlpha,m.AnimBar);
			}
		}

		private void PaintAnimCursor(Graphics g,ref Metric m)
		{
			using(Brush brushBlackAlpha = new SolidBrush(mAnimCursorFillColor))
			{
				g.FillRectangle(brushBlackAlpha,m.CursorKnob);
			}
		}

		private void PaintTimeCursorText(Graphics g,ref Metric m)
		{
			string text = VideoTimeConverter.ToString(ResultTime,mTimeFormat);
			// Centred over the knob's rectangle and placed 2 pixels above it.
			SizeF tSz = g.MeasureString(text,mTimeCursorFont);
			PointF loc = new PointF(
				m.CursorText.X + (m.CursorText.Width - tSz.Width) / 2,
				m.CursorText.Y - tSz.Height - 2
				);
			DrawText(g,text,loc,tSz,mTimeCursorTextBgColor,mTimeCursorTextFgColor,mTimeCursorFont);
		}

		private void PaintDurationTimeText(Graphics g,ref Metric m)
		{
			string text = VideoTimeConverter.ToString(ResultDuration,mTimeFormat);
			SizeF tSz = g.MeasureString(text,mDurationFont);
			PointF loc = new PointF(
				m.Border.Right-1 - tSz.Width,
				m.Border.Top + 1
				);
			DrawText(g,text,loc,tSz,mDurationTextBgColor,mDurationTextFgColor,mDurationFont);
		}

		private void DrawText(Graphics g,string text,PointF Loc,SizeF Size,
			Color bgFillColor,Color textColor,Font font)
		{
			using(Brush brushAlphaDurationBG = new SolidBrush(bgFillColor))
			{
				g.FillRectangle(brushAlphaDurationBG,new RectangleF(Loc,Size));
			}
			using(Brush brushDurationText = new SolidBrush(textColor))
			{
				g.DrawString(text,font,brushDurationText,Loc);
			}
		}

		private struct Metric
		{
			internal Rectangle Border;
			internal Rectangle AnimBar;
			internal Rectangle CursorKnob;
			internal Rectangle CursorText;
		}

		private Metric CalcMetric(Rectangle bounds)
		{
			Metric m = new Metric();
			int AnimCursorHeight = 5;
			int AnimCursorWidth = 16;

			m.Border = m.AnimBar = m.CursorKnob = bounds;
			// DrawRectangle paints one pixel past width and height, so shrinking by 1 keeps the
			// frame inside the bounds.
			m.Border.Width -= 1;
			m.Border.Height -= 1;
			m.AnimBar.X = m.Border.X + 2;
			m.AnimBar.Width = m.Border.Width - 4;
			m.AnimBar.Y = m.Border.Bottom - AnimCursorHeight - 2;
			m.AnimBar.Height = AnimCursorHeight;
			m.CursorKnob.Y = m.AnimBar.Y + 1;
			m.CursorKnob.Height = m.AnimBar.Height - 2;
			m.CursorKnob.Width = AnimCursorWidth;
			// Copied before the knob's X is set, so when Duration is 0 or less the text keeps the
			// bounds' X.
			m.CursorText = m.CursorKnob;
			// This tests the raw Duration, not ResultDuration, so a set range does not bring back
			// a moving knob when Duration is 0 or less.
			if(Duration <= 0)
			{
				m.CursorKnob.X = m.AnimBar.X; 
			}
			else
			{
				decimal _pos = ResultTime;
				if(RangeStartTime >= 0 && RangeEndTime >= 0)
					_pos -= RangeStartTime;
				// Example: bounds 0,0,200,100 give a bar at X 2 and width 195, so the knob can
				// travel 177 pixels; at time 5 of 10 the offset is 88.5. The knob X is then 91,
				// and the text X is 2+1+80 = 83.
				m.CursorText.X = (int)(
					m.AnimBar.X + 1 + 
					BirdPosition(((m.AnimBar.Width - 2 - AnimCursorWidth) * _pos)/ResultDuration)  
					);
				m.CursorKnob.X = (int)(
					m.AnimBar.X + 1 +
					((m.AnimBar.Width - 2 - AnimCursorWidth) * _pos)/ResultDuration
					);
			}
			return m;
		}

		public override void Paint(Graphics g,Rectangle bounds)
		{
			Metric m = CalcMetric(bounds);
			PaintBorder(g,ref m);
			// The frame is always drawn; the bar, knob and labels only when Animated, and the
			// labels only when ShowTime is also true.
			if(Animated)
			{
				PaintAnimBar(g,ref m);
				PaintAnimCursor(g,ref m);
				if(this.ShowTime)
				{
					PaintTimeCursorText(g,ref m);
					PaintDurationTimeText(g,ref m);
				}
			}
		}

	}
}
