/*
 * Links the window manager's mask commands (load file, inverse, delete) to mask design data and
 * keeps two optional Krypton commands enabled and checked to match. Assigning WindowManager
 * subscribes to its mask, font and Execute events. A mask or font change queues an IdelOneShot
 * handler, which calls UpdateCommandStates to read the current mask and cache its inversion in
 * LastInverse. Execute claims the three mask commands when no one else has, builds a
 * MaskDesignInfo from Empty and sends it back through SendAndDispose. The inverse command reads
 * LastInverse, so it relies on a refresh having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using melveLia.Heroglyph.UI;

namespace melveLia.Heroglyph.UI.Components
{
	public class EditMaskGearComponent : global::System.ComponentModel.Component, IWindowManagerRef
	{
		/// <summary>
		/// Inversion state seen by the last UpdateCommandStates call. MaskInverse sends the
		/// opposite of it, so it stays false until the first refresh.
		/// </summary>
		bool LastInverse = false;

		public EditMaskGearComponent()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Init must follow InitializeComponent because it sets the filter on openFileDialog,
			// which InitializeComponent creates.
			Init();
		}
		
		public EditMaskGearComponent(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			
			//
			// The InitializeComponent() call is required for Windows.Forms Class Composition Designer support.
			//
			InitializeComponent();
			// This uses the same order as the parameterless constructor, so the dialog exists
			// before Init touches it.
			Init();
		}

		void Init()
		{
			Disposed += new EventHandler(EditMaskGearComponent_Disposed);
			openFileDialog.Filter = melveLia.UI.Definition.DialogFilter_Images;
		}

		void EditMaskGearComponent_Disposed(object sender, EventArgs e)
		{
			// The handler detaches itself so no subscription to its own Disposed event remains
			// afterwards.
			Disposed -= new EventHandler(EditMaskGearComponent_Disposed);
		}

		WindowManager mWindowManager;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager
		{ 
			get{ 
				return mWindowManager; 
			}
			// Handlers come off the old manager before the new one is stored, so a replaced
			// manager no longer drives this component. Assigning null only detaches.
			set{
				if( mWindowManager != null ) {
					mWindowManager.MaskDesignInfoChanged -= new EventHandler<NotifyArgs>(mWindowManager_MaskDesignInfoChanged);
					mWindowManager.FontInfoChanged -= new EventHandler<NotifyArgs>(mWindowManager_FontInfoChanged);
					mWindowManager.Execute -= new EventHandler<ExecuteArgs>(mWindowManager_Execute);
					mWindowManager.IdelOneShot -= new EventHandler<NotifyArgs>(mWindowManager_IdelOneShot);
				}
				mWindowManager = value;
				if( mWindowManager != null ) {
					mWindowManager.MaskDesignInfoChanged += new EventHandler<NotifyArgs>(mWindowManager_MaskDesignInfoChanged);
					mWindowManager.FontInfoChanged += new EventHandler<NotifyArgs>(mWindowManager_FontInfoChanged);
					mWindowManager.Execute += new EventHandler<ExecuteArgs>(mWindowManager_Execute);
				}
			}
		}

		void mWindowManager_MaskDesignInfoChanged(object sender, NotifyArgs e)
		{
			// Removing before adding keeps a single IdelOneShot subscription, so repeated change
			// events never stack duplicate handlers.
			mWindowManager.IdelOneShot -= new EventHandler<NotifyArgs>(mWindowManager_IdelOneShot);
			mWindowManager.IdelOneShot += new EventHandler<NotifyArgs>(mWindowManager_IdelOneShot);
		}

		void mWindowManager_FontInfoChanged(object sender, NotifyArgs e)
		{
			mWindowManager.IdelOneShot -= new EventHandler<NotifyArgs>(mWindowManager_IdelOneShot);
			mWindowManager.IdelOneShot += new EventHandler<NotifyArgs>(mWindowManager_IdelOneShot);
		}

		void mWindowManager_IdelOneShot(object sender, NotifyArgs e)
		{
			UpdateCommandStates();
		}


		WindowManagerComponent mWindowManagerComponent;
		[DefaultValue(null)]
		[Category("Definition")]
		public WindowManagerComponent WindowManagerComponent
		{ 
			get{ 
				return mWindowManagerComponent; 
			}
			// Registration moves: the component leaves the old WindowManagerComponent and joins
			// the new one. Assigning null only leaves.
			set{
				if( mWindowManagerComponent != null ) {
					mWindowManagerComponent.Remove(this);
				}
				mWindowManagerComponent = value;
				if( mWindowManagerComponent != null ) {
					mWindowManagerComponent.Add(this);
				}
			}
		}

		KryptonCommand mMaskDeleteCommand;
		[Category("Command - Linking")]
		public KryptonCommand MaskDeleteCommand
		{ 
			get{ 
				return mMaskDeleteCommand; 
			}
			set{
				mMaskDeleteCommand = value;
			}
		}

		KryptonCommand mMaskInverseCommand;
		[Category("Command - Linking")]
		public KryptonCommand MaskInverseCommand
		{ 
			get{ 
				return mMaskInverseCommand; 
			}
			set{
				mMaskInverseCommand = value;
			}
		}

		void mWindowManager_Execute(object sender, ExecuteArgs e)
		{
			// Each case acts only if no earlier handler set Handled, and it claims the command
			// before opening any dialog. All other commands are ignored.
			switch( e.Command ) {

			case EnumValues.MaskLoadFile: {
					if( e.Handled == false ){
						e.Handled = true;

						openFileDialog.Title = WindowManager.LocalizedText(EnumTxt.LoadImage);
						// If the dialog is cancelled or the file is not loadable, nothing is sent,
						// although the command stays handled.
						if( openFileDialog.ShowDialog() == DialogResult.OK ) {

							if( LoadableImage.IsFileLoadable( WindowManager, openFileDialog.FileName ) ) {

								MaskDesignInfo data = MaskDesignInfo.Empty(WindowManager);
								data.Type = TextureCategory.Image;
								data.ImageName = openFileDialog.FileName;
								data.SendAndDispose(WindowManager);
							}
						}
					}
				}

				break;

			case EnumValues.MaskInverse: {
					if( e.Handled == false ){
						e.Handled = true;

						MaskDesignInfo data = MaskDesignInfo.Empty(WindowManager);
						// This toggles from the state cached by the last refresh; for example,
						// LastInverse true sends Inverted false.
						data.Inverted = !LastInverse;
						data.SendAndDispose(WindowManager);
					}
				}
				break;

			case EnumValues.MaskDelete: {
					if( e.Handled == false ){
						e.Handled = true;

						MaskDesignInfo data = MaskDesignInfo.Empty(WindowManager);
						data.Type = TextureCategory.Image;
						// An empty ImageName clears the mask image, and the refresh logic treats
						// an empty name as no active mask.
						data.ImageName = "";
						data.SendAndDispose(WindowManager);
					}
				}
				break;

			}
		}

		void UpdateCommandStates()
		{
			MaskDesignInfo m = MaskDesignInfo.Current(WindowManager);

			// A mask counts as active only when it is enabled and names an image. For example,
			// Enabled true with ImageName "" disables both delete and inverse.
			bool activeMask =  (m.Enabled==true && !String.IsNullOrEmpty(m.ImageName));

			LastInverse = m.Inverted;

			// Both commands are optional links, and an unset one is skipped.
			if( MaskDeleteCommand != null ) {
				MaskDeleteCommand.Enabled = activeMask;
			}

			if( MaskInverseCommand != null ) {
				MaskInverseCommand.Enabled = activeMask;
				MaskInverseCommand.Checked = LastInverse;
			}

		}

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Forms Designer generated code
		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		#endregion
	}
}
