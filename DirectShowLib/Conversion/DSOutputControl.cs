/*
 * Hosts a DirectShow video window inside a WinForms control. It draws a rounded background with
 * optional corner images and centers the video inside it. A DSGraphBuilderComponent or
 * DSGraphBuilder can be assigned; the control subscribes to their events and adopts the graph's
 * IVideoWindow through the VideoWindow setter, which closes the old window, opens the new one as a
 * child of this control, then sizes it. mHiddenVideoWindow gates sizing: it starts true, is
 * cleared only when an opened window is not in the Hide state, and is reset by each close, so a
 * filter state change away from Stopped reopens and sizes a window that was hidden.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using DirectShowLib;


namespace DirectShowLib.Conversion
{
	public class DSOutputControl : UserControl, ISupportInitialize
	{
		/// <summary>
		/// The window currently parented to this control, or null when none is open;
		/// CloseDShowWindow leaves it null.
		/// </summary>
		IVideoWindow mVideoWindow;
		bool IsInitializing;
		Image mBorderImage;
		DSGraphBuilder mGraphBuilder;
        DSGraphBuilderComponent mGraphBuilderComponent;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Source video dimensions, used for the aspect ratio and, when RespectVideoSizeLimits is
		/// on, as an upper bound on the displayed size.
		/// </summary>
		Size mVideoSize = new Size( 720, 480 );
		/// <summary>
		/// Stays true until OpenDShowWindow finds the window in a state other than Hide; while it
		/// is true, ResizeVideoWindow does nothing.
		/// </summary>
		bool mHiddenVideoWindow = true;
		Padding mVideoPadding = new Padding( 3 );
		Color mBackColor = Color.Black;
		bool mRespectVideoSizeLimits = true;

		public DSOutputControl()
		{
			// All painting happens in WM_PAINT with double buffering, paired with the empty
			// OnPaintBackground override, so the rounded shape is drawn in one pass; transparent
			// support lets base.BackColor stay Transparent.
			SetStyle( ControlStyles.ContainerControl, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
			// The base color stays Transparent so the area outside the rounded corners shows the
			// parent; the visible fill comes from the hiding BackColor property instead.
			base.BackColor = Color.Transparent;

			InitializeComponent();
			BorderStyle = BorderStyle.None;
		}

		private void Cleanup()
		{
			CloseDShowWindow();
		}

		/// <summary>
		/// IsInitializing is true between BeginInit and EndInit, the span in which the designer
		/// sets properties in a batch.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			IsInitializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			IsInitializing = false;
		}


		/// <summary>
		/// Returns this control itself, which owns and bounds the video window.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		private Control Panel
		{
			get
			{
				return this;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Size VideoSize
		{
			get
			{
				return mVideoSize;
			}
			set
			{
				if( mVideoSize != value )
				{
					mVideoSize = value;
					ResizeVideoWindow();
				}
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IVideoWindow VideoWindow
		{
			get
			{
				return mVideoWindow;
			}
			set
			{
				if( mVideoWindow != value )
				{
					// The order matters: CloseDShowWindow detaches and nulls mVideoWindow and
					// resets the hidden flag, so the new window must be assigned after it, then
					// opened and sized.
					CloseDShowWindow();
					mVideoWindow = value;
					OpenDShowWindow();
					ResizeVideoWindow();
				}
			}
		}

		[Category( "View" )]
		public Padding VideoPadding
		{
			[DebuggerStepThrough]
			get
			{
				return mVideoPadding;
			}
			set
			{
				if( mVideoPadding != value )
				{
					mVideoPadding = value;
					ResizeVideoWindow();
				}
			}
		}

		[Category( "View" )]
		public new Color BackColor
		{
			get
			{
				return mBackColor;
			}
			set
			{
				if( mBackColor != value )
				{
					mBackColor = value;
					Invalidate();
				}
			}
		}

		[Category( "View" )]
		[DefaultValue( typeof( bool ), "true" )]
		[Browsable( true )]
		public bool RespectVideoSizeLimits
		{
			[DebuggerStepThrough]
			get
			{
				return mRespectVideoSizeLimits;
			}
			set
			{
				if( mRespectVideoSizeLimits != value )
				{
					mRespectVideoSizeLimits = value;
					ResizeVideoWindow();
				}
			}
		}

		[Category( "View" )]
		[Browsable( true )]
		[DefaultValue( typeof( Image ), "" )]
		public Image BorderImage
		{
			[DebuggerStepThrough]
			get
			{
				return mBorderImage;
			}
			set
			{
				if( mBorderImage != value )
				{
					mBorderImage = value;
					Invalidate();
				}
			}
		}

		[Category( "View" )]
		public DSGraphBuilder GraphBuilder
		{
			[DebuggerStepThrough]
			get
			{
				return mGraphBuilder;
			}
			set
			{
				if( mGraphBuilder != value )
				{
					// Unsubscribe from the previous builder before replacing it, so its graph
					// events no longer reach this control.
					if( mGraphBuilder != null )
					{
						mGraphBuilder.DisposingGraph -= mGraphBuilder_DisposingGraph;
						mGraphBuilder.FilterStateChanged -= mGraphBuilder_FilterStateChanged;
					}

					mGraphBuilder = value;

					if( mGraphBuilder != null )
					{
						mGraphBuilder.DisposingGraph += mGraphBuilder_DisposingGraph;
						mGraphBuilder.FilterStateChanged += mGraphBuilder_FilterStateChanged;
					}

                    // A null builder closes the current video window; otherwise the builder's
                    // IVideoWindow goes through the VideoWindow setter, which closes, reopens and
                    // sizes it.
                    if( mGraphBuilder == null )
                    {
                        CloseDShowWindow();
                        
                    }
                    else
                    {
                        OpenDShowWindow( mGraphBuilder.IVideoWindow );
                        
                    }
                }
			}
		}

		void mGraphBuilder_FilterStateChanged( object sender, EventArgs e )
		{
            // Acts only while the window counts as hidden and the graph has left Stopped;
            // OpenDShowWindow re-reads the window state, so the window is shown and sized once it
            // is no longer in Hide.
            if( mHiddenVideoWindow && mGraphBuilder.FilterState != FilterState.Stopped )
            {
				OpenDShowWindow();
				ResizeVideoWindow();
			}
		}

		void mGraphBuilder_DisposingGraph( object sender, EventArgs e )
		{
			// Detaches the video window before the graph behind it is disposed.
			CloseDShowWindow();
		}

        [Category( "View" )]
        public DSGraphBuilderComponent GraphBuilderComponent
        {
            [DebuggerStepThrough]
            get
            {
                return mGraphBuilderComponent;
            }
            set
            {
                if( mGraphBuilderComponent != value )
                {
                    if( mGraphBuilderComponent != null )
                    {
                        mGraphBuilderComponent.GraphBuilderChanged -= mGraphBuilderComponent_GraphBuilderChanged;
                    }

                    mGraphBuilderComponent = value;

                    if( mGraphBuilderComponent != null )
                    {
                        mGraphBuilderComponent.GraphBuilderChanged += mGraphBuilderComponent_GraphBuilderChanged;
                    }

                    // Forwarding through the GraphBuilder setter reuses its event wiring and
                    // window handling; a null component clears the builder as well.
                    if( mGraphBuilderComponent == null )
                    {
                        GraphBuilder = null;
                    }
                    else
                    {

                        GraphBuilder = mGraphBuilderComponent.GraphBuilder;
                    }


                }
            }
        }

        void mGraphBuilderComponent_GraphBuilderChanged( object sender, EventArgs e )
        {
            // Keeps GraphBuilder in step when the component swaps its builder.
            GraphBuilder = mGraphBuilderComponent.GraphBuilder;
        }



		public void CloseDShowWindow()
		{
			// Hides the window, detaches it from this control's handle and drops the reference;
			// failures in these calls are swallowed, so the reference and hidden flag are still
			// reset.
			if( mVideoWindow != null )
			{
				Trace.WriteLine( "DSOutputControl CloseDShowWindow" );
				try
				{
					mVideoWindow.put_AutoShow( OABool.False );
					mVideoWindow.put_Visible( OABool.False );
					mVideoWindow.put_Owner( IntPtr.Zero );
					mVideoWindow.put_Visible( OABool.False );
				}
				catch( Exception ) { }
				mVideoWindow = null;
			}
			mHiddenVideoWindow = true;
		}

        /// <summary>
        /// Routes through the VideoWindow setter, so any previous window is closed first and the
        /// new one is sized.
        /// </summary>
        public void OpenDShowWindow( IVideoWindow win )
        {
            VideoWindow = win;
        }

		private void OpenDShowWindow()
		{




			if( mVideoWindow != null )
			{
				Trace.WriteLine( "DSOutputControl OpenDShowWindow" );

				WindowState winstate;
				// A window reporting Hide stays flagged hidden: it is still parented but not made
				// visible or sized until a later filter state change reopens it.
				mVideoWindow.get_WindowState( out winstate );



				if( winstate != WindowState.Hide )
				{
					mHiddenVideoWindow = false;

				}
			

				// Makes the video a clipped child window of this control; reading Handle creates
				// the control's handle if it does not exist yet.
				mVideoWindow.put_WindowStyle( (WindowStyle) ( WindowStyle.Child | WindowStyle.ClipChildren | WindowStyle.ClipSiblings ) );
				mVideoWindow.put_Owner( Panel.Handle );

				if( !mHiddenVideoWindow )
				{
					mVideoWindow.put_Visible( OABool.True );
				}

			}
		}

		private void ResizeVideoWindow()
		{
			try
			{
				Trace.WriteLine( "DSOutputControl ResizeVideoWindow" );
				// Does nothing without a window or while it is flagged hidden; any exception, such
				// as division by zero when VideoSize.Width is 0, is swallowed and the window keeps
				// its previous position.
				if( mVideoWindow != null && !mHiddenVideoWindow )
				{
					// Reserves one pixel on each side, so 2 pixels come off each client dimension.
					int borderWidth = 1 * 2;

					int finalWidth; //max width the video is allowed to take up
					int finalHeight; //max height the video is allowed to take up

					finalWidth = Panel.ClientSize.Width - borderWidth;
					finalHeight = Panel.ClientSize.Height - borderWidth;
					if( RespectVideoSizeLimits )
					{
						finalWidth = Math.Min( finalWidth, VideoSize.Width );
						finalHeight = Math.Min( finalHeight, VideoSize.Height );
					}

					// Fits to the available width keeping the aspect ratio, and falls back to
					// fitting the height. Example: a 400x400 client with a 720x480 video and
					// limits off gives a 398x398 area, and newHeight = 480*398/720 = 265 fits, so
					// the video is 398x265.
					int newHeight = VideoSize.Height * finalWidth / VideoSize.Width; //ideal height
					int newWidth = finalWidth; //ideal width
					if( newHeight > finalHeight ) //if the ideal height doesn't fit
					{						
						newWidth = VideoSize.Width * finalHeight / VideoSize.Height;
						newHeight = finalHeight;
					}

					// Centers the fitted size, then insets it by VideoPadding. Example: an 800x600
					// client, a 720x480 video, limits on and padding 3 give position (3+40, 3+60)
					// = (43, 63) and size 714x474.
					mVideoWindow.SetWindowPosition(
						VideoPadding.Left + ( Panel.ClientSize.Width - newWidth ) / 2,
						VideoPadding.Top + ( Panel.ClientSize.Height - newHeight ) / 2,
						newWidth - VideoPadding.Horizontal,
						newHeight - VideoPadding.Vertical
							);
				}
			}
			catch( Exception ) { }
		}

		private GraphicsPath CreateRoundRectanglePath( Graphics g, Rectangle bounds, int radius )
		{
			// Shrinking by one pixel keeps the right and bottom edges inside the bounds, so the
			// anti-aliased outline is not clipped.
			bounds.Width -= 1;
			bounds.Height -= 1;
			GraphicsPath outline = new GraphicsPath();
			// Each corner is an arc in a radius-by-radius square, so radius is the arc's diameter;
			// the path runs clockwise from the top-left, alternating arcs and straight edges.
			outline.AddArc( bounds.Left, bounds.Top, radius, radius, 180, 90 );
			outline.AddLine( bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top );
			outline.AddArc( bounds.Right - radius, bounds.Top, radius, radius, 270, 90 );
			outline.AddLine( bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius );
			outline.AddArc( bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90 );
			outline.AddLine( bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom );
			outline.AddArc( bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90 );
			outline.AddLine( bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius );
			outline.CloseFigure();
			return outline;
		}

		#region Overrides

		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			// The video window is parented to this control's handle, so resizing waits until the
			// handle exists.
			if( IsHandleCreated )
			{
				ResizeVideoWindow();
			}
		}
		/// <summary>
		/// Left empty so the default erase does not run; the background is painted only from
		/// OnPaint.
		/// </summary>
		protected override void OnPaintBackground( PaintEventArgs e )
		{
		}
		protected override void OnPaint( PaintEventArgs e )
		{
			Rectangle fullControlRect = ClientRectangle;
			fullControlRect.Height -= 1;

			// Paints the transparent background from the parent first, then fills the rounded
			// shape with this control's BackColor, so the corners outside the radius stay
			// transparent.
			base.OnPaintBackground( e );
			using( GraphicsPath roundedPath = CreateRoundRectanglePath( e.Graphics, fullControlRect, 8 ) )
			{
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				using( Brush br = new SolidBrush( BackColor ) )
				{
					e.Graphics.FillPath( br, roundedPath );
				}

				if( BorderImage != null )
				{
					// Corner images sit 4 pixels in from the edges. Example: a width of 200
					// becomes 196, so a 16-pixel-wide image on the right starts at 196 - 16 - 4 =
					// 176 and ends 8 pixels from the edge.
					fullControlRect.Width -= 4;
					fullControlRect.Height -= 4;
					e.Graphics.DrawImageUnscaled( BorderImage, new Point( 4, 4 ) );
					e.Graphics.DrawImageUnscaled( BorderImage, new Point( fullControlRect.Width - BorderImage.Width - 4, 4 ) );
					e.Graphics.DrawImageUnscaled( BorderImage, new Point( 4, fullControlRect.Height - BorderImage.Height - 4 ) );
					e.Graphics.DrawImageUnscaled( BorderImage, new Point( fullControlRect.Width - BorderImage.Width - 4, fullControlRect.Height - BorderImage.Height - 4 ) );
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Releases the video window only on explicit disposal, detaching it before
			// base.Dispose destroys the handle.
			if( disposing )
				Cleanup();
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF( 6F, 13F );
			AutoScaleMode = AutoScaleMode.Font;

			base.BackColor = System.Drawing.Color.Transparent;
			Name = "DSOutputControl";

			ResumeLayout( false );

		}
		#endregion



	}
}
