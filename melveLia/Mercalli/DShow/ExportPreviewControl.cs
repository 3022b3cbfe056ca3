/*
 * Shows the video of an ExportComponent's graph in an output control that fills this control.
 * Assigning Export closes any open window and moves the GraphChanged subscription to the new
 * component. Each later graph change opens the output window on the new graph's video window, or
 * closes it when no graph remains. There is no Started hook and no overlay, so the window opens
 * and closes only on graph changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.Mercalli.DShow
{
    public class ExportPreviewControl : UserControl
    {
        #region Initialization

        public ExportPreviewControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        [Category("Behavior")]
        public ExportComponent Export
        {
            [DebuggerStepThrough]
            get
            {
                return mExport;
            }
            set
            {
                if (mExport != value)
                {
                    // Closing first means the old graph's window never stays open after the
                    // component is swapped; assigning the same component again changes nothing.
                    Disconnect();

                    if (mExport != null)
                    {
                        mExport.GraphChanged -= Export_GraphChanged;
                    }

                    mExport = value;

                    if (mExport != null)
                    {
                        mExport.GraphChanged += Export_GraphChanged;
                    }
                }
            }
        }

        private void Export_GraphChanged(object sender, EventArgs e)
        {
            if (Export != null && Export.Graph != null)
            {
                Connect();
            }
            else
            {
                Disconnect();
            }
        }

        private void Disconnect()
        {
            dShowOutputControl.CloseDShowWindow();
        }

        private void Connect()
        {
            if (Export != null && Export.Graph != null)
            {
                // The guard above keeps this from running without a graph; the video size is read
                // from the graph once, when the window opens.
                dShowOutputControl.OpenDShowWindow(Export.Graph.IVideoWindow);
                dShowOutputControl.VideoSize = Export.Graph.DisplayVideoSize;
            }
        }
      
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.dShowOutputControl = new DShowOutputControl();

            this.SuspendLayout();
            // 
            // dShowOutputControl
            // 
            this.dShowOutputControl.BackColor = System.Drawing.Color.Transparent;
            this.dShowOutputControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dShowOutputControl.Location = new System.Drawing.Point(0, 0);
            this.dShowOutputControl.Name = "dShowOutputControl";
            this.dShowOutputControl.Size = new System.Drawing.Size(150, 150);
            this.dShowOutputControl.TabIndex = 0;
            this.dShowOutputControl.VideoPadding = new System.Windows.Forms.Padding(3);
            this.dShowOutputControl.VideoSize = new System.Drawing.Size(720, 480);
            this.dShowOutputControl.VideoWindow = null;
            // 
            // ExportPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.dShowOutputControl);
            this.Name = "ExportPreviewControl";
            this.ResumeLayout(false); 
        }

        #endregion

        #endregion

        #region Fields

        private ExportComponent mExport;
        private IContainer components;
        private DShowOutputControl dShowOutputControl;

        #endregion
    }
}
