/*
 * Raises ObserverChanged whenever the watched Observer is replaced or its ModifyCount differs from
 * the last value seen. Changes are found by polling: a 500 ms Windows Forms timer, off until
 * EnableWatchTimer is set, compares the counts on each tick. Assigning Observer, even the same
 * instance, runs the same comparison.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace DirectShowLib.Conversion
{
	public class ObserverComponent : Component
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer watchTimer;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.watchTimer = new System.Windows.Forms.Timer( this.components );
			this.watchTimer.Interval = 500;
			this.watchTimer.Tick += new System.EventHandler( this.watchTimer_Tick );
		}

		#endregion

		public ObserverComponent()
		{
			InitializeComponent();
			Init();
		}

		public ObserverComponent( IContainer container )
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add( this );

			InitializeComponent();

			Init();
		}


		private void Init()
		{
			// Starts on Observer.Default with a remembered count of 0, so the first tick raises
			// the event if the default observer's count is already nonzero.
			mObserver = Observer.Default;
			LastModifyCount = 0;
		}

		public event EventHandler ObserverChanged;

		public virtual void OnObserverChanged( EventArgs e )
		{
			if( ObserverChanged != null )
				ObserverChanged( this, e );
		}


		#region Watch Timer
		[DefaultValue( typeof( bool ), "false" )]
		[Browsable( true )]
		public bool EnableWatchTimer
		{
			[DebuggerStepThrough]
			get
			{
				return watchTimer.Enabled;
			}
			set
			{
				watchTimer.Enabled = value;
			}
		}
		private int LastModifyCount;


		private void watchTimer_Tick( object sender, EventArgs e )
		{
			// Example: counts of 0, 3 and 3 on three ticks raise the event once, on the second
			// tick, because LastModifyCount is updated before the event is raised.
			if( Observer != null && Observer.ModifyCount != LastModifyCount )
			{
				LastModifyCount = Observer.ModifyCount;
				OnObserverChanged( EventArgs.Empty );
			}
		}
		#endregion


		private Observer mObserver;
		[DefaultValue( typeof( Observer ), "null" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public Observer Observer
		{
			[DebuggerStepThrough]
			get
			{
				return mObserver;
			}
			set
			{
				if( mObserver != value )
				{
					mObserver = value;
					// A new observer resyncs the remembered count before raising, so its current
					// count does not trigger a second event on the next tick.
					LastModifyCount = mObserver == null ? 0 : mObserver.ModifyCount;
					OnObserverChanged( EventArgs.Empty );
					return;
				}
				// Reassigning the current observer acts as a manual refresh: the event fires only
				// if its count has moved since the last check.
				if( mObserver != null && mObserver.ModifyCount != LastModifyCount )
				{
					LastModifyCount = mObserver.ModifyCount;
					OnObserverChanged( EventArgs.Empty );
				}
			}

		}
	}
}
