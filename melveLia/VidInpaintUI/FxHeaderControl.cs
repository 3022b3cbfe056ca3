/*
 * Hosts a single Krypton header, docked to fill the control, and exposes its heading as the
 * control's Text property. InstallHeaderTools adds a plus and a minus button to that header, hooks
 * the caller's handlers to their Click events and hands both buttons back through out parameters.
 * BeginInit and EndInit are present to satisfy ISupportInitialize, and neither has any effect in
 * the shown code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr;

namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;
    /// <summary>
    /// The header field is created in InitializeComponent, so it is ready as soon as the
    /// constructor returns.
    /// </summary>
    public class FxHeaderControl : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
    {
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader header;

        public FxHeaderControl()
        {
            InitializeComponent();
        }

        private void PrvDispose()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (!DesignMode)
            {
                if (Medulla.IsInDesigner)
                {
                }
            }
        }

        [Category("Conf"), DefaultValue("Text")]
        public string Text
        {
            [DebuggerStepThrough]
            get
            {
                // Reads and writes the header's heading, not the UserControl's own text; the
                // "Text" default matches the heading that InitializeComponent sets.
                return header.Values.Heading;
            }
            set
            {
                header.Values.Heading = value;
            }
        }


        /// <summary>
        /// Every call creates a new pair of button specs and appends it, so calling this twice puts
        /// two plus/minus pairs on the header.
        /// </summary>
        public void InstallHeaderTools(out ComponentFactory.Krypton.Toolkit.ButtonSpecAny activateButtonSpecAny,
            out ComponentFactory.Krypton.Toolkit.ButtonSpecAny deactivateButtonSpecAny,
            System.EventHandler add, System.EventHandler rem)
        {
            deactivateButtonSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            activateButtonSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();

            deactivateButtonSpecAny.Image = Properties.Resources.MinusButton16;
            activateButtonSpecAny.Image = Properties.Resources.PlusButton16;

            deactivateButtonSpecAny.Style = PaletteButtonStyle.Button3d;
            activateButtonSpecAny.Style = PaletteButtonStyle.Button3d;

            activateButtonSpecAny.Click += add;
            deactivateButtonSpecAny.Click += rem;

            // Tooltips must be enabled on the header, otherwise the ToolTipBody texts set below
            // are never shown.
            header.AllowButtonSpecToolTips = true;
            activateButtonSpecAny.ToolTipBody = Localize.Standard_Enable_570F74594A184DEEA0DBB8E11722CA0B;
            deactivateButtonSpecAny.ToolTipBody = Localize.Standard_Disable_D1B663DADED04C148425AA50BB7462B6;

            // The buttons are added in the order activate (plus) then deactivate (minus).
            header.ButtonSpecs.AddRange(new ButtonSpecAny[] { activateButtonSpecAny, deactivateButtonSpecAny });

        }

        protected override void Dispose(bool disposing)
        {
            // PrvDispose and components.Dispose run only on explicit disposal with a non-null
            // container, while base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                PrvDispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            header = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            SuspendLayout();
            // 
            // header
            // 
            header.Dock = DockStyle.Fill;
            header.HeaderStyle = HeaderStyle.Form;
            header.Location = new Point(0, 0);
            header.Name = "header";
            header.Size = new Size(93, 28);
            header.TabIndex = 0;
            header.Values.Description = "";
            header.Values.Heading = "Text";
            header.Values.Image = null;
            // 
            // FxHeaderControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(header);
            Name = "FxHeaderControl";
            Size = new Size(93, 28);
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
