/*
 * Binds a Krypton command to one boolean option of a window manager, with the option kept in Tag
 * and exposed as Option. Executing the command writes its Checked state through SetBoolOption.
 * Attaching a manager, and every OptionChanged event it raises afterwards, reads GetBoolOption
 * back into Checked. Disposing clears both references, which drops the event subscription and the
 * WindowManagerComponent registration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using melveLia.UI.Tracking;

namespace melveLia.Heroglyph.UI.Components
{
    public class OptionCommandComponent : ComponentFactory.Krypton.Toolkit.KryptonCommand, IWindowManagerRef
    {

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clearing both references through their setters detaches the OptionChanged handler and
        /// removes this command from its WindowManagerComponent before the base disposal.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                this.WindowManager = null;
                this.WindowManagerComponent = null;
            }

            if (disposing && components != null) 
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public OptionCommandComponent()
            : base()
        {
            InitializeComponent();
        }

        public OptionCommandComponent(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        #region Properties

        private WindowManagerComponent mWindowManagerComponent;
        private WindowManager mWindowManager;

        /// <summary>
        /// Does nothing unless Tag holds an EnumOptions value. It dereferences WindowManager, and
        /// it is only reached with a manager set.
        /// </summary>
        private void UpdateOptionValue()
        {
            if (this.Tag is EnumOptions)
            {
                EnumOptions option = (EnumOptions)this.Tag;
                this.Checked = this.WindowManager.GetBoolOption(option);
            }
        } 

        /// <summary>
        /// Writes the current Checked state to the bound option, which needs a WindowManager set;
        /// with no option in Tag, executing changes nothing.
        /// </summary>
        protected override void OnExecute(EventArgs e)
        {
            if (this.Tag is EnumOptions)
            {
                EnumOptions option = (EnumOptions)this.Tag;
                this.WindowManager.SetBoolOption(option, this.Checked);
            }
        }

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
                    this.WindowManager.OptionChanged -= WindowManager_OptionChanged;

                mWindowManager = value;

                if (mWindowManager != null)
                {
                    this.WindowManager.OptionChanged += WindowManager_OptionChanged;
                    UpdateOptionValue();
                }
            }
        }

        /// <summary>
        /// Reacts to every option change, not only this command's option, and re-reads its own
        /// value each time.
        /// </summary>
        private void WindowManager_OptionChanged(object sender, NotifyArgs e)
        {
            UpdateOptionValue();
        }

        [DefaultValue(null), Category("Definition")]public WindowManagerComponent WindowManagerComponent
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

        /// <summary>
        /// A null Tag reads as Unknown. Setting a new option does not refresh Checked until the
        /// next manager assignment or option change.
        /// </summary>
        [DefaultValue(EnumOptions.Unknown), Category("Definition")]public EnumOptions Option
        {
            [DebuggerStepThrough]
            get
            {
                if (this.Tag == null)
                    return EnumOptions.Unknown;

                return (EnumOptions)this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }

        /// <summary>
        /// Hides Tag from the designer, editors and serialization, so the option is set only
        /// through Option, which stores it here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public new Object Tag
        {
            [DebuggerStepThrough]
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }

        #endregion

    }
}
