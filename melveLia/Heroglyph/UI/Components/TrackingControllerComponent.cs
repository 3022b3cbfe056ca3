/*
 * Runs a Krypton tracking controller that opens a parenthesis on the attached window manager when
 * tracking starts and destroys it when tracking closes. The parenthesis uses the configured modify
 * mode. The controller registers itself with a WindowManagerComponent. Both hooks do nothing while
 * WindowManager is null.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;

using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Components
{
	public class TrackingControllerComponent : KryptonTrackingController,
		IWindowManagerRef
	{
		private WindowManagerComponent mWindowManagerComponent;
		private WindowManager mWindowManager;
		private ParenthesisModifyMode	mModifyMode;

		public TrackingControllerComponent()
		{
			InitializeComponent();
		}

		public TrackingControllerComponent( IContainer container )
		{
			container.Add( this );

			InitializeComponent();
		}

		private void InitializeComponent()
		{
		}
		
		protected override void OnOpeningTracking( EventArgs e )
		{
			// The trace line is written even when no window manager is attached.
			Trace.WriteLine( "+++ SetupParenthesis ModifyMode=" + ParenthesisMode.ToString() );
		
			if( WindowManager != null )
				WindowManager.SetupParenthesis( ParenthesisMode );
		}
		
		protected override void OnClosingTracking( EventArgs e )
		{
			Trace.WriteLine( "--- DestroyParenthesis" );
		
			if( WindowManager != null )
				WindowManager.DestroyParenthesis();
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public WindowManager WindowManager
		{
			get { return mWindowManager; }
			set
			{
				// Tracking is cancelled whenever the window manager changes, so any bracket opened
				// on the previous one is closed there.
				if( ( mWindowManager != value ) )
					CancelTracking();
				
				mWindowManager = value;
			}
		}
		
		[Category( "Definition" )]
		[DefaultValue( null )]
		public WindowManagerComponent WindowManagerComponent
		{
			get { return mWindowManagerComponent; }
			// The controller is removed from the old component before it joins the new one, so it
			// is never in two at once. Assigning the same component again removes it and then adds
			// it back.
			set
			{
				if( mWindowManagerComponent != null )
					mWindowManagerComponent.Remove( this );
				
				mWindowManagerComponent = value;
				
				if( mWindowManagerComponent != null )
					mWindowManagerComponent.Add( this );
			}
		}
	
		[Category( "Behavior" )]
		[DefaultValue( typeof( ParenthesisModifyMode ), "Unknown" )]
		public ParenthesisModifyMode ParenthesisMode
		{
			get { return mModifyMode; }
			set { mModifyMode = value; }
		}
	}
}
