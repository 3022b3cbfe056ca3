/*
 * Binds three toggle commands to the window manager's display options: video background,
 * transparency and text-safe borders. Attaching a window manager subscribes to its display-option
 * change event and to each assigned command's Execute. A change event refreshes the checked and
 * enabled state of every assigned command from the current options. Executing a command sends an
 * options object in which only that command's setting is filled in. The command properties must be
 * assigned before WindowManager, because the WindowManager setter is the only place their Execute
 * handlers are attached or detached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using HeroglyphUIControl;

namespace melveLia.Heroglyph.UI.Components
{
    public class DisplayOptionGearComponent : Component, IWindowManagerRef
    {
        private IContainer components;
        private WindowManagerComponent mWindowManagerComponent;
        private WindowManager mWindowManager;
        private KryptonCommand mVideoBackgroundCommand;
        private KryptonCommand mTransparentCommand;
        private KryptonCommand mTextSafeBordersCommand;

        public DisplayOptionGearComponent()
        {
            InitializeComponent();
        }

        public DisplayOptionGearComponent(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Clearing WindowManager first unhooks the handlers from the manager and the commands.
            // Clearing WindowManagerComponent then removes this component from its owner.
            if (disposing)
            {
                WindowManager = null;
                WindowManagerComponent = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region IWindowManagerRef Members

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mWindowManager; }
            set
            {
                // Unsubscribes from the outgoing manager before replacing it. Each command is
                // optional, so a null command is skipped on both detach and attach.
                if (mWindowManager != null)
                {
                    mWindowManager.DisplayOptionChanged -= mWindowManager_DisplayOptionChanged;
                    if (VideoBackgroundCommand != null)
                        VideoBackgroundCommand.Execute -= new EventHandler(VideoBackgroundCommand_Execute);
                    if (TransparentCommand != null)
                        TransparentCommand.Execute -= new EventHandler(TransparentCommand_Execute);
                    if (TextSafeBordersCommand != null)
                        TextSafeBordersCommand.Execute -= new EventHandler(TextSafeBordersCommand_Execute);
                }

                mWindowManager = value;

                // A null value leaves the component detached. UpdateOptions is not called here, so
                // command states only change on the next DisplayOptionChanged.
                if (mWindowManager != null)
                {
                    mWindowManager.DisplayOptionChanged += mWindowManager_DisplayOptionChanged;
                    if (VideoBackgroundCommand != null)
                        VideoBackgroundCommand.Execute += new EventHandler(VideoBackgroundCommand_Execute);
                    if (TransparentCommand != null)
                        TransparentCommand.Execute += new EventHandler(TransparentCommand_Execute);
                    if (TextSafeBordersCommand != null)
                        TextSafeBordersCommand.Execute += new EventHandler(TextSafeBordersCommand_Execute);
                }
            }
        }

        void mWindowManager_DisplayOptionChanged(object sender, NotifyArgs e)
        {
            UpdateOptions();
        }

        #endregion


        [Category("Definition")]
        [DefaultValue((string)null)]
        public WindowManagerComponent WindowManagerComponent
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mWindowManagerComponent; }
            set
            {
                // Removes this component from the previous owner before registering it with the
                // new one, so this property never leaves it registered with both.
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Remove(this);

                mWindowManagerComponent = value;

                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Add(this);
            }
        }

        public KryptonCommand VideoBackgroundCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mVideoBackgroundCommand; }
            set { mVideoBackgroundCommand = value; }
        }

        public KryptonCommand TransparentCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mTransparentCommand; }
            set { mTransparentCommand = value; }
        }

        public KryptonCommand TextSafeBordersCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mTextSafeBordersCommand; }
            set { mTextSafeBordersCommand = value; }
        }

        /// <summary>
        /// Checked mirrors each option's current value and Enabled mirrors whether that option can
        /// be used. For example, an option that is on but unusable ends up checked but disabled.
        /// Commands that are not assigned are skipped.
        /// </summary>
        private void UpdateOptions()
        {
            DisplayOptionInfo info = DisplayOptionInfo.Current(WindowManager);

            if (VideoBackgroundCommand != null)
            {
                VideoBackgroundCommand.Checked = info.VideoBackground;
                VideoBackgroundCommand.Enabled = info.UseVideoBackground;
            }

            if (TransparentCommand != null)
            {
                TransparentCommand.Checked = info.Transparent;
                TransparentCommand.Enabled = info.UseTransparent;
            }

            if (TextSafeBordersCommand != null)
            {
                TextSafeBordersCommand.Checked = info.TextSafeBorders;
                TextSafeBordersCommand.Enabled = info.UseTextSafeBorders;
            }
        }

        #region - Commands

        void VideoBackgroundCommand_Execute(object sender, EventArgs e)
        {
            // Starts from an empty options object and fills in only the video background flag,
            // taken from the command's Checked state. The object is then passed to SendAndDispose
            // with the same manager.
            DisplayOptionInfo info = DisplayOptionInfo.Empty(WindowManager);
            info.VideoBackground = VideoBackgroundCommand.Checked;
            info.SendAndDispose(WindowManager);
        }

        void TransparentCommand_Execute(object sender, EventArgs e)
        {
            // Same pattern as the video background command, carrying only the transparency flag.
            DisplayOptionInfo info = DisplayOptionInfo.Empty(WindowManager);
            info.Transparent = TransparentCommand.Checked;
            info.SendAndDispose(WindowManager);
        }
        
        void TextSafeBordersCommand_Execute(object sender, EventArgs e)
        {
            // Same pattern again, carrying only the text-safe borders flag.
            DisplayOptionInfo info = DisplayOptionInfo.Empty(WindowManager);
            info.TextSafeBorders = TextSafeBordersCommand.Checked;
            info.SendAndDispose(WindowManager);
        }
        #endregion
    }
}
