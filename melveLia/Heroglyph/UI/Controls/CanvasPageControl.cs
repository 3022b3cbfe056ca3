/*
 * Shows a black, fill-docked Win32 preview above a bottom-docked play bar, passing Win32Ctrl to
 * the preview and WindowManager to the play bar. InitializeComponent sets both to null, so they
 * stay unset until a caller assigns them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using MelveLia.Common.AppControl.Ribbon.Controls;
using melveLia.Heroglyph.UI.Forms;
using melveLia.Heroglyph.UI.Projects;
using melveLia.UI.Controls;
using melveLiaIntuiUiV1;

namespace melveLia.Heroglyph.UI.Controls
{
    public class CanvasPageControl : UserControl
    {
        private IContainer components;
        private Win32Control win32Control;
        private PlayControl playControl;

        public CanvasPageControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which sets the text to "canvasWin32Control"; this
            // overwrites it.
            win32Control.Text = "Canvas";
            // The handler runs on every disposal path, so the play bar's WindowManager is cleared
            // even if no caller resets it first.
            this.Disposed += new EventHandler(TitlePageControl_Disposed);
        }

        void TitlePageControl_Disposed(object sender, EventArgs e)
        {
            // Drops the play bar's reference to the WindowManager when the page goes away.
            this.WindowManager = null;
        }

        public IWin32Control Win32Ctrl
        {
            [DebuggerStepThrough]
            get { return this.win32Control.Win32Ctrl; }
            set { this.win32Control.Win32Ctrl = value; }
        }
        /// <summary>
        /// Only the play bar stores this value; the page keeps no copy, so reads return whatever
        /// the play bar holds.
        /// </summary>
        public WindowManager WindowManager
        {
            [DebuggerStepThrough]
            get { return this.playControl.WindowManager; }
            set { this.playControl.WindowManager = value; }
        }
        public PlayCtrlControl PlayControl
        {
            [DebuggerStepThrough]
            get { return this.playControl; }
        }

        /// <summary>
        /// Only container components are disposed here; the two child controls are disposed by base
        /// disposal as members of Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The play bar is added after the fill-docked preview, so it docks to the bottom first and
        /// the preview takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.win32Control = new melveLia.Heroglyph.UI.Win32Control();
            this.playControl = new melveLia.Heroglyph.UI.Controls.PlayControl();
            this.SuspendLayout();
            // 
            // win32Control
            // 
            this.win32Control.BackColor = System.Drawing.Color.Black;
            this.win32Control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.win32Control.Location = new System.Drawing.Point(0, 0);
            this.win32Control.Margin = new System.Windows.Forms.Padding(0);
            this.win32Control.Name = "win32Control";
            this.win32Control.Size = new System.Drawing.Size(506, 237);
            this.win32Control.TabIndex = 0;
            this.win32Control.Text = "canvasWin32Control";
            this.win32Control.Win32Ctrl = null;
            // 
            // playControl
            // 
            this.playControl.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.playControl.BackColor = System.Drawing.Color.Transparent;
            this.playControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.playControl.Location = new System.Drawing.Point(0, 237);
            this.playControl.Margin = new System.Windows.Forms.Padding(0);
            this.playControl.Name = "playControl";
            this.playControl.Palette = null;
            this.playControl.PaletteBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelCustom1;
            this.playControl.Size = new System.Drawing.Size(506, 47);
            this.playControl.StartPlayCommand = null;
            this.playControl.StepToFirstCommand = null;
            this.playControl.StepToFirstVisible = true;
            this.playControl.StepToLastCommand = null;
            this.playControl.StepToLastVisible = true;
            this.playControl.StopPlayCommand = null;
            this.playControl.TabIndex = 1;
            this.playControl.TimeValue = 0F;
            this.playControl.TimeValueVisible = true;
            this.playControl.VideoTimeFormat = melveLia.UI.VideoTimeFormat.TimeCode30;
            this.playControl.WindowManager = null;
            // 
            // CanvasPageControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.win32Control);
            this.Controls.Add(this.playControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CanvasPageControl";
            this.Size = new System.Drawing.Size(506, 284);
            this.ResumeLayout(false);

        }
    }
}
