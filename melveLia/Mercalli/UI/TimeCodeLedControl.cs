/*
 * Shows a decimal time in seconds as two LED units: whole seconds at full height, and the frame
 * number within the second at half height to its right. Setting TimeValue reformats both texts
 * using FPS, and resizing the control recomputes both units' sizes and positions.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace melveLia.Mercalli.UI
{
	public class TimeCodeLedControl : System.Windows.Forms.UserControl
	{
		public TimeCodeLedControl()
		{
			InitializeComponent();

			UpdateLedSize();
		}

		private decimal mFPS = 25;
		private decimal mTimeValue;

		[System.ComponentModel.Category("Behavior")]
		public decimal FPS
		{
			[DebuggerStepThrough]
			get { return mFPS; } 
			// Only stores the rate; the shown frame number changes at the next TimeValue change.
			set 
			{ 
				if (mFPS != value)
				{
					mFPS = value;
				}
			}
		}
		[System.ComponentModel.Category("Behavior")]
		public decimal TimeValue
		{
			[DebuggerStepThrough]
			get { return mTimeValue; } 
			set 
			{ 
				if (mTimeValue != value)
				{
					mTimeValue = value;
					UpdateValues();
				}
			}
		}

		private void UpdateValues()
		{
			ulong Seconds = (ulong)TimeValue;
			// Adding 0.5 before the truncating cast rounds to the nearest frame. For example, 12.1
			// s at 25 FPS gives 12 seconds and 0.1*25+0.5 = 3 frames, shown as 03.
			ulong Frames = (ulong)((TimeValue - Seconds) * FPS + 5.0m/10);

			secondLedUnitControl.Text = string.Format("{0}", Seconds);
			frameLedUnitControl.Text = string.Format("{0:00}", Frames);
		}

		private void UpdateLedSize()
		{
			int iFrameHeight, iSecondHeight;

			int ilFrameWidth, ilSecondWidth;

			int iTabBarHeight = this.Size.Height;

			iFrameHeight = iTabBarHeight / 2;

			iSecondHeight = this.Size.Height;
	
			// Each unit's width is half its height per character, plus 2 and one pixel per
			// character. At height 88 the seconds unit is 88*0.5*3+2+3 = 137 wide and the frame
			// unit 44*0.5*2+2+2 = 48 wide, placed at x = 1+137+2 = 140.
			ilFrameWidth = (int) (iFrameHeight * 0.5f * frameLedUnitControl.TotalCharCount);

			ilSecondWidth = (int) (iSecondHeight * 0.5f * secondLedUnitControl.TotalCharCount);

			ilFrameWidth    += 2 + frameLedUnitControl.TotalCharCount;
			ilSecondWidth   += 2 + secondLedUnitControl.TotalCharCount;

			secondLedUnitControl.Location = new Point(1, 0);

			frameLedUnitControl.Size    = new Size(ilFrameWidth, iFrameHeight);
			secondLedUnitControl.Size   = new Size(ilSecondWidth, iSecondHeight);

			frameLedUnitControl.Location = new Point( secondLedUnitControl.Right + 2, 0);
		}


		#region Methodenanwender
		private void TimeCodeLedControl_Resize(object sender, System.EventArgs e)
		{
			UpdateLedSize();
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designerunterstützung
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.secondLedUnitControl = new melveLia.Mercalli.UI.SegmLedUnitControl();
			this.frameLedUnitControl = new melveLia.Mercalli.UI.SegmLedUnitControl();
			((System.ComponentModel.ISupportInitialize)(this.secondLedUnitControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frameLedUnitControl)).BeginInit();
			this.SuspendLayout();
			// 
			// secondLedUnitControl
			// 
			this.secondLedUnitControl.BackColor = System.Drawing.Color.Transparent;
			this.secondLedUnitControl.BackColor_1 = System.Drawing.Color.Black;
			this.secondLedUnitControl.BackColor_2 = System.Drawing.Color.DimGray;
			this.secondLedUnitControl.BevelRate = 0.2F;
			this.secondLedUnitControl.BorderWidth = 0;
			this.secondLedUnitControl.CornerRadius = 3;
			this.secondLedUnitControl.FadedColor = System.Drawing.Color.FromArgb(((System.Byte)(40)), ((System.Byte)(60)), ((System.Byte)(60)));
			this.secondLedUnitControl.ForeColor = System.Drawing.Color.GreenYellow;
			this.secondLedUnitControl.HighlightOpaque = 50;
			this.secondLedUnitControl.Location = new System.Drawing.Point(0, 0);
			this.secondLedUnitControl.Name = "secondLedUnitControl";
			this.secondLedUnitControl.RoundCorner = true;
			this.secondLedUnitControl.ShowHighlight = true;
			this.secondLedUnitControl.Size = new System.Drawing.Size(131, 82);
			this.secondLedUnitControl.TabIndex = 0;
			this.secondLedUnitControl.TextAlignment = melveLia.Mercalli.UI.SegmLedUnitControl.Alignment.Right;
			this.secondLedUnitControl.TotalCharCount = 3;
			this.secondLedUnitControl.UseItalicStyle = true;
			// 
			// frameLedUnitControl
			// 
			this.frameLedUnitControl.BackColor = System.Drawing.Color.Transparent;
			this.frameLedUnitControl.BackColor_1 = System.Drawing.Color.Black;
			this.frameLedUnitControl.BackColor_2 = System.Drawing.Color.DimGray;
			this.frameLedUnitControl.BevelRate = 0.2F;
			this.frameLedUnitControl.BorderWidth = 0;
			this.frameLedUnitControl.CornerRadius = 3;
			this.frameLedUnitControl.FadedColor = System.Drawing.Color.FromArgb(((System.Byte)(40)), ((System.Byte)(60)), ((System.Byte)(60)));
			this.frameLedUnitControl.ForeColor = System.Drawing.Color.GreenYellow;
			this.frameLedUnitControl.HighlightOpaque = 50;
			this.frameLedUnitControl.Location = new System.Drawing.Point(167, 3);
			this.frameLedUnitControl.Name = "frameLedUnitControl";
			this.frameLedUnitControl.RoundCorner = true;
			this.frameLedUnitControl.ShowHighlight = true;
			this.frameLedUnitControl.Size = new System.Drawing.Size(52, 41);
			this.frameLedUnitControl.TabIndex = 1;
			this.frameLedUnitControl.TotalCharCount = 2;
			this.frameLedUnitControl.UseItalicStyle = true;
			// 
			// TimeCodeLedControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.secondLedUnitControl);
			this.Controls.Add(this.frameLedUnitControl);
			this.Name = "TimeCodeLedControl";
			this.Size = new System.Drawing.Size(222, 88);
			this.Resize += new System.EventHandler(this.TimeCodeLedControl_Resize);
			((System.ComponentModel.ISupportInitialize)(this.secondLedUnitControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frameLedUnitControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Fields
		private System.ComponentModel.IContainer components;

		private SegmLedUnitControl secondLedUnitControl;
		private SegmLedUnitControl frameLedUnitControl;
		#endregion
	}
}
