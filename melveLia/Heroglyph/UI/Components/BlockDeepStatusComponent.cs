/*
 * Keeps up to four Krypton commands' Enabled state in step with the block depth status of a window
 * manager. Setting WindowManager moves the BlockDeepStatusChanged subscription from the previous
 * manager to the new one. Each raised change reads BlockDeepStatus.Current and copies its four
 * flags onto whichever commands are assigned. Setting WindowManagerComponent registers this
 * component with that object through Add and Remove. Commands change only when the event fires, so
 * assigning a command or a manager does not update it at once.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace melveLia.Heroglyph.UI.Components
{
    public class BlockDeepStatusComponent : Component, IWindowManagerRef
    {

        private System.ComponentModel.IContainer components;

        public BlockDeepStatusComponent()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registering with the supplied container ties this component's disposal to the
        /// container's; a null container fails at Add before InitializeComponent runs.
        /// </summary>
        public BlockDeepStatusComponent(System.ComponentModel.IContainer container)
            : base()
        {
            container.Add(this);
            InitializeComponent();
        }

        #region Properties

        private WindowManagerComponent mWindowManagerComponent;
        private WindowManager mWindowManager;
        private ComponentFactory.Krypton.Toolkit.KryptonCommand mBlockToFirstCommand;
        private ComponentFactory.Krypton.Toolkit.KryptonCommand mBlockToLastCommand;
        private ComponentFactory.Krypton.Toolkit.KryptonCommand mBlockToFrontCommand;
        private ComponentFactory.Krypton.Toolkit.KryptonCommand mBlockToBackCommand;


        public ComponentFactory.Krypton.Toolkit.KryptonCommand BlockToFirstCommand
        {
            [DebuggerStepThrough]
            get  { return mBlockToFirstCommand; }
            set { mBlockToFirstCommand = value; }
        }

        public ComponentFactory.Krypton.Toolkit.KryptonCommand BlockToLastCommand
        {
            [DebuggerStepThrough]
            get { return mBlockToLastCommand; }
            set { mBlockToLastCommand = value; }
        }

        public ComponentFactory.Krypton.Toolkit.KryptonCommand BlockToFrontCommand
        {
            [DebuggerStepThrough]
            get { return mBlockToFrontCommand; }
            set { mBlockToFrontCommand = value; }
        }

        public ComponentFactory.Krypton.Toolkit.KryptonCommand BlockToBackCommand
        {
            [DebuggerStepThrough]
            get { return mBlockToBackCommand; }
            set { mBlockToBackCommand = value; }
        }

        /// <summary>
        /// Detaching from the previous manager before replacing it stops the old manager from still
        /// calling the handler. Reassigning the same manager detaches and then reattaches, so the
        /// handler is never attached twice. The commands are not updated here, only on the next
        /// status change.
        /// </summary>
        [Browsable(false)]public WindowManager WindowManager
        {
            [DebuggerStepThrough]
            get
            {
                return mWindowManager;
            }
            set
            {
                if (mWindowManager != null)
                    mWindowManager.BlockDeepStatusChanged -= mWindowManager_BlockDeepStatusChanged;

                mWindowManager = value;

                if (mWindowManager != null)
                    mWindowManager.BlockDeepStatusChanged += mWindowManager_BlockDeepStatusChanged;
            }
        }

        /// <summary>
        /// Moves the registration from the old WindowManagerComponent to the new one; assigning
        /// null only unregisters.
        /// </summary>
        public WindowManagerComponent WindowManagerComponent
        {
            [DebuggerStepThrough]
            get
            {
                return mWindowManagerComponent;
            }
            set
            {
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Remove(this);

                mWindowManagerComponent = value;

                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Add(this);
            }
        }
        #endregion


        /// <summary>
        /// Recomputes the status from the current WindowManager rather than from the event
        /// arguments, then copies each flag onto its command; commands left unassigned are skipped.
        /// </summary>
        private void mWindowManager_BlockDeepStatusChanged(object sender, NotifyArgs e)
        {
            var status = BlockDeepStatus.Current(this.WindowManager);

            if (BlockToFirstCommand != null)
                BlockToFirstCommand.Enabled = status.ToFirstEnabled;

            if (BlockToLastCommand != null)
                BlockToLastCommand.Enabled = status.ToLastEnabled;

            if (BlockToFrontCommand != null)
                BlockToFrontCommand.Enabled = status.ToFrontEnabled;

            if (BlockToBackCommand != null)
                BlockToBackCommand.Enabled = status.ToBackEnabled;

        }

        /// <summary>
        /// Disposes the inner container created by InitializeComponent, then the base component.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

}
