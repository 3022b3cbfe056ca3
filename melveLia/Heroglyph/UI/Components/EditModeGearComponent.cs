/*
 * Keeps up to four Krypton commands in step with a window manager, checking the one that matches
 * the current edit mode and enabling all of them only while a project is created. The
 * WindowManager setter attaches the two event handlers and the WindowManagerComponent setter
 * registers this component, and both setters undo the earlier attachment before taking a new
 * value. Dispose clears both properties, so the handlers are detached and the registration
 * removed. Commands left null are skipped by every handler.
 */
using System.ComponentModel;

using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Components
{
    /// <summary>
    /// A few commands for the edit modi.
    /// </summary>
    public class EditModeGearComponent : System.ComponentModel.Component, IWindowManagerRef
    {
        #region Fields

        /// <summary>
        /// Component this one registers itself with; it is only changed through the
        /// WindowManagerComponent property so that Add and Remove stay paired.
        /// </summary>
        private WindowManagerComponent mWindowManagerComponent;
        /// <summary>
        /// Manager whose EditModeChanged and ProjectStatusChanged events are handled; it is kept so
        /// the handlers can be detached from it when it is replaced or cleared.
        /// </summary>
        private WindowManager mWindowManager;

        #region Commands for a text edit

        /// <summary>
        /// Any of these four commands may stay unassigned; the event handlers test each one for
        /// null before touching it.
        /// </summary>
        private KryptonCommand mGenericCommand;
        private KryptonCommand mTextCommand;
        private KryptonCommand mKerningCommand;
        private KryptonCommand mPathCommand;

        #endregion


        #endregion

        #region Constructors/Destructor

        /// <summary>
        /// Creates a new <see cref="EditModeGearComponent"/>.
        /// </summary>
        public EditModeGearComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates a new <see cref="EditModeGearComponent"/>.
        /// </summary>
        /// <param name="container"><see cref="IContainer"/>.</param>
        public EditModeGearComponent(IContainer container)
        {
            // Adding to the container lets the container dispose this component together with its
            // other members.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning null through the properties rather than the fields runs their setters,
                // which detach the event handlers and remove this component from its
                // WindowManagerComponent, so the manager keeps no reference to a disposed
                // component.
                WindowManager = null;
                WindowManagerComponent = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer created code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Command that is start/stop editing
        /// </summary>
        public KryptonCommand GenericCommand
        {
            get { return mGenericCommand; }
            set { mGenericCommand = value; }
        }

        /// <summary>
        /// Command that is start/stop editing text
        /// </summary>
        public KryptonCommand TextCommand
        {
            get { return mTextCommand; }
            set { mTextCommand = value; }
        }

        /// <summary>
        /// Command that is start/stop editing kerning.
        /// </summary>
        public KryptonCommand KerningCommand
        {
            get { return mKerningCommand; }
            set { mKerningCommand = value; }
        }

        /// <summary>
        /// Command that is start/stop editing path text.
        /// </summary>
        public KryptonCommand PathCommand
        {
            get { return mPathCommand; }
            set { mPathCommand = value; }
        }
        #endregion

        #region Interface IWindowManager

        /// <summary>
        /// Get/Set the <see cref="WindowManager"/>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager
        {
            get { return mWindowManager; }
            set
            {
                // Handlers come off the old manager before the new one is stored, so setting the
                // same manager again still leaves exactly one subscription per event.
                if (mWindowManager != null)
                {
                    mWindowManager.EditModeChanged -= mWindowManager_EditModeChanged;
                    mWindowManager.ProjectStatusChanged -= mWindowManager_ProjectStatusChanged;
                }
                mWindowManager = value;
                if (mWindowManager != null)
                {
                    mWindowManager.EditModeChanged += mWindowManager_EditModeChanged;
                    mWindowManager.ProjectStatusChanged += mWindowManager_ProjectStatusChanged;
                }
            }
        }

        /// <summary>
        /// Get/Set the <see cref="WindowManagerComponent"/>
        /// </summary>
        public WindowManagerComponent WindowManagerComponent
        {
            get { return mWindowManagerComponent;}
            set
            {
                if (mWindowManagerComponent != null)
                {
                    // Unregister from the previous component first, mirroring the event detach in
                    // the WindowManager setter.
                    mWindowManagerComponent.Remove(this);
                }
                mWindowManagerComponent = value;
                if (mWindowManagerComponent != null)
                {
                    mWindowManagerComponent.Add(this);
                }
            }
        }
        #endregion

        #region Eventhandling

        /// <summary>
        /// Each command is checked only if the current mode equals its own mode, so at most one is
        /// checked; for example, in Text mode only TextCommand is checked, and a mode matching none
        /// of the four unchecks all.
        /// </summary>
        private void mWindowManager_EditModeChanged(object sender,NotifyArgs e)
        {
            // The mode is read from the manager, not from the arguments, which lets the project
            // status handler call this with null sender and args.
            EditMode def = EditMode.Current(WindowManager);
            if(GenericCommand != null)
            {
                GenericCommand.Checked = def.Mode == EditMode.Modes.Gereric;
            }
            if (TextCommand != null)
            {
                TextCommand.Checked = def.Mode == EditMode.Modes.Text;
            }
            if (KerningCommand != null)
            {
                KerningCommand.Checked = def.Mode == EditMode.Modes.Kerning;
            }
            if (PathCommand != null)
            {
                PathCommand.Checked = def.Mode == EditMode.Modes.Path;
            }
        }

        private void mWindowManager_ProjectStatusChanged(object sender,NotifyArgs e)
        {
            // The single Created flag enables or disables all four commands together.
            bool projectAvailable = WindowManager.ProjectStatus.Created;
            if(GenericCommand != null)
            {
                GenericCommand.Enabled = projectAvailable;
            }
            if (TextCommand != null)
            {
                TextCommand.Enabled = projectAvailable;
            }
            if (KerningCommand != null)
            {
                KerningCommand.Enabled = projectAvailable;
            }
            if (PathCommand != null)
            {
                PathCommand.Enabled = projectAvailable;
            }
            // Refresh the checked states after the enabled states change, reusing the edit mode
            // handler with null arguments it does not read.
            mWindowManager_EditModeChanged(null, null);
        }
        #endregion
    }
}
