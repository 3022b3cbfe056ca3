/*
 * Shows an attached analysis's recent camera motion as a running path in an embedded amature
 * display. Attaching an AnalysisComponent subscribes to its events. Started fetches the Mercalli
 * filter from the deshaker, resets the frame counter and clears the plot. Each Progress event
 * reads the newest per-frame translations. Stopped or Completed drops the filter, which also
 * releases its COM analysis-details object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI {
    public class AnalysisFlightUpWayAmatureControl : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize {

        private System.ComponentModel.IContainer components;

        private FlighAmatureControl flighAmatureControl;

        /// <summary>
        /// Holds the frame count at the last redraw, so a Progress event that brings no new frames
        /// does no work.
        /// </summary>
        private int LastProcessedFrame; // -- last frame already added

        private bool IsInitializing;

        private AnalysisComponent mAnalysis;

        private IMercalliBaseFilter mMercalli;

        private IMercalliAnalysisDetails mAnalysisDetails;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisFlightUpWayAmatureControl));
            this.flighAmatureControl = new FlighAmatureControl();
            this.SuspendLayout();
            // 
            // flighAmatureControl
            // 
            this.flighAmatureControl.AmatureType = FlighAmatureType.Wind;
            this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
            this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
            this.flighAmatureControl.LabelText = null;
            this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
            this.flighAmatureControl.Name = "flighAmatureControl";
            this.flighAmatureControl.Param1D = new float[5];
            this.flighAmatureControl.Param2D = new System.Drawing.PointF[] {
                ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D"))),
                ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D1"))),
                ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D2"))),
                ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D3"))),
                ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D4")))};
            this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
            this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.Tomato;
            this.flighAmatureControl.Symmetric = false;
            this.flighAmatureControl.TabIndex = 0;
            // 
            // AnalysisFlightUpWayAmatureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flighAmatureControl);
            this.Name = "AnalysisFlightUpWayAmatureControl";
            this.ResumeLayout(false);
        }

        public AnalysisFlightUpWayAmatureControl() {
            InitializeComponent();
        }

        void ISupportInitialize.BeginInit() {
            IsInitializing = true;
        }

        void ISupportInitialize.EndInit() {
            // -- init is done
            IsInitializing = false;
            // Repaints once, after the designer's property assignments have all been applied.
            Invalidate();
        }

        [System.ComponentModel.Category("Linking")]
        public AnalysisComponent Analysis {
            [System.Diagnostics.DebuggerStepThrough]
            get {
                return mAnalysis;
            }
            set {
                if (mAnalysis != value) {
                    if (mAnalysis != null) {
                        // Disconnects before unsubscribing, so the details object taken from the
                        // old analysis's filter is released rather than left held.
                        Disconnect();
                        mAnalysis.Started -= mAnalysis_Started;
                        mAnalysis.Completed -= mAnalysis_Completed;
                        mAnalysis.Progress -= mAnalysis_Progress;
                        mAnalysis.Stoped -= mAnalysis_Stoped;
                    }
                    mAnalysis = value;
                    if (mAnalysis != null) {
                        mAnalysis.Started += mAnalysis_Started;
                        mAnalysis.Completed += mAnalysis_Completed;
                        mAnalysis.Progress += mAnalysis_Progress;
                        mAnalysis.Stoped += mAnalysis_Stoped;
                    }
                }
            }
        }

        void mAnalysis_Stoped(object sender, EventArgs e) {
            Disconnect();
        }

        void mAnalysis_Progress(object sender, EventArgs e) {
            AddValues();
        }

        void mAnalysis_Completed(object sender, EventArgs e) {
            Disconnect();
        }

        void mAnalysis_Started(object sender, EventArgs e) {
            Connect();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IMercalliBaseFilter Mercalli {
            [System.Diagnostics.DebuggerStepThrough]
            get {
                return mMercalli;
            }
            set {
                if (mMercalli != value) {
                    // -- store the filter
                    mMercalli = value;
                    // -- release analysis details
                    AnalysisDetails = null;
                    // -- query analysis details
                    if (mMercalli != null) { 
                        object o = null;
                        mMercalli.get_AnalysisDetails(out o);
                        // The cast throws if the filter returns an object that does not implement
                        // IMercalliAnalysisDetails.
                        AnalysisDetails = (IMercalliAnalysisDetails)o;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IMercalliAnalysisDetails AnalysisDetails {
            [System.Diagnostics.DebuggerStepThrough]
            get {
                return mAnalysisDetails;
            }
            set {
                if (mAnalysisDetails != value) {
                    // -- release analysis details
                    if (mAnalysisDetails != null) {
                        // Only a non-null value that is being replaced is released. Assigning the
                        // same object again changes nothing, so an interface still in use is not
                        // released.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(mAnalysisDetails);
                    }
                    // -- store analysis details
                    mAnalysisDetails = value;
                }
            }
        }

        public FlighAmatureControl AmatureControl {
            get {
                return flighAmatureControl;
            }
        }

        private void Connect() {
            // -- get mercalli
            Mercalli = Analysis.Deshaker.Mercalli;
            // -- reset frame counter
            LastProcessedFrame = 0;
            // -- clear amatures
            AmatureControl.Param2D = null;
        }

        private void Disconnect() {
            // -- reset mercalli
            this.Mercalli = null;
        }

        private void AddValues() {
            // With no details, which is the case before Started or after Stopped, progress events
            // are ignored.
            if (AnalysisDetails == null) { return; }


            // -- query frame count
            int frame_count;
            AnalysisDetails.get_FrameCount(out frame_count);
            // -- exit on same frame count
            if (LastProcessedFrame == frame_count) { return; }
            // -- store fram count
            LastProcessedFrame = frame_count;
            // -- max entries
            long last_entry_amount = Math.Min(20, frame_count);

            // -- calc amatures
            SizeF size=Analysis.VideoResolution;

            // Index 0 holds the newest frame (frame_count - 1), and higher indices step back in
            // time.
            PointF[] amatures = new PointF[last_entry_amount];
            for (int last_entry = 0; last_entry < last_entry_amount; last_entry++) {
                // -- get amount of motion
                float tx, ty, tz; AnalysisDetails.TranslationXYZ(frame_count - 1 - last_entry, out tx, out ty, out tz);
                // -- convert to normalize size
                amatures[last_entry].X = tx / size.Width;
                amatures[last_entry].Y = ty / size.Height;
                // -- sum amatures
                if (last_entry > 0) {
                    // Running sum: point i is the total motion over the newest i + 1 frames. For
                    // example, per-frame X values of 0.01 and 0.02 give points 0.01 and 0.03.
                    amatures[last_entry].X += amatures[last_entry - 1].X;
                    amatures[last_entry].Y += amatures[last_entry - 1].Y;
                }
            }
            // -- set amatures
            AmatureControl.Param2D = amatures;
        }
    }
}
