/*
 * Holds a list of observer sequences and the currently selected subset, raising SequencesChanged
 * and SelectedSequencesChanged when they change. Replacing the list raises SequencesChanged and
 * then clears the selection. Every selection path funnels into SelectSequences, which turns null
 * into an empty array and raises the selection event only when the contents differ.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace DirectShowLib.Conversion
{
	public class ObserverSequenceListComponent : Component
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
		}

		#endregion

		public ObserverSequenceListComponent()
		{
			InitializeComponent();
		}

		public ObserverSequenceListComponent( IContainer container )
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add( this );

			InitializeComponent();
		}


		public event EventHandler SequencesChanged;
		public event EventHandler SelectedSequencesChanged;

		public virtual void OnSelectedSequencesChanged( EventArgs e )
		{
			if( SelectedSequencesChanged != null )
				SelectedSequencesChanged( this, e );
		}

		public virtual void OnSequencesChanged( EventArgs e )
		{
			if( SequencesChanged != null )
				SequencesChanged( this, e );
		}



		private ObserverSequenceList mSequences;

		[DefaultValue( typeof( ObserverSequenceList ), "null" )]
		[Browsable( true )]
		public ObserverSequenceList Sequences
		{
			[DebuggerStepThrough]
			get
			{
				return mSequences;
			}
			set
			{
				if( mSequences != value )
				{
					mSequences = value;
					OnSequencesChanged( EventArgs.Empty );
					// Clearing the selection raises SelectedSequencesChanged only if something was
					// selected before.
					UnselectSequences();
				}

			}
		}


		private ObserverSequence[] mSelectedSequences;
		[Browsable( true )]
		[DefaultValue( typeof( ObserverSequence[] ), "null" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ObserverSequence[] SelectedSequences
		{
			[DebuggerStepThrough]
			get
			{
				return mSelectedSequences;
			}
			set
			{
				SelectSequences( value );
			}
		}



		public void UnselectSequences()
		{
			SelectedSequences = new ObserverSequence[ 0 ];
		}

		public void SelectAllSequences()
		{
			if( Sequences != null )
			{
				// Selects the array returned by Sequences.ToArray(); with no list set, the
				// selection is left unchanged.
				SelectedSequences = Sequences.ToArray();
			}
		}

		public void SelectSequences( ObserverSequence[] seqs )
		{
			// Going from no selection to no selection, whether null or empty, returns at once
			// without storing anything or raising the event.
			if( ( mSelectedSequences == null || mSelectedSequences.Length == 0 ) )
			{
				if( ( seqs == null || seqs.Length == 0 ) )
				{
					return;
				}
			}

			if( seqs == null )
				seqs = new ObserverSequence[ 0 ];
			if( mSelectedSequences == null )
				mSelectedSequences = new ObserverSequence[ 0 ];


			// The caller's array becomes the stored selection. The flag is set when the lengths
			// differ or any element compares unequal with !=, and only then is the event raised.
			// Example: {A, B} replaced by {A, C} raises it, while a new array {A, B} replacing {A,
			// B} is stored silently.
			if( mSelectedSequences != seqs )
			{
				bool isSame = false;
				if( seqs.Length != mSelectedSequences.Length )
					isSame = true;
				else
				{
					for( int i = 0; i < mSelectedSequences.Length; i++ )
					{
						if( mSelectedSequences[ i ] != seqs[ i ] )
						{
							isSame = true;
							break;
						}
					}
				}

				mSelectedSequences = seqs;
				if( isSame )
					OnSelectedSequencesChanged( EventArgs.Empty );
			}
		}

		public void SelectSequence( ObserverSequence seq )
		{
			// A null sequence clears the selection instead of selecting a one-element array
			// holding null.
			if( seq == null )
			{
				UnselectSequences();
				return;
			}
			SelectSequences( new ObserverSequence[] { seq } );
		}


	}
}
