/*
 * Wraps a DSGraphBuilder in a Windows Forms component that owns the builder's lifetime and reports
 * on it. The private GraphBuilder setter is the single point of change. It moves event
 * subscriptions to the new builder, disposes the old one, raises GraphBuilderChanged and
 * FilterStateChanged, and turns a status timer on only while a builder is held. On each tick the
 * timer asks the builder to refresh its filter state and copies its current time into CurrentTime,
 * which raises CurrentTimeChanged when the value differs. CreateGraphBuilder and CloseGraphBuilder
 * drive the setter, and disposing the component closes the builder through the same path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using DirectShowLib;
using System.Windows.Forms;

namespace DirectShowLib.Conversion
{
    public class DSGraphBuilderComponent : Component
    {
        public DSGraphBuilderComponent()
        {
            InitializeComponent();
            // Disposing the component passes null through the setter, so the held builder is
            // unsubscribed and disposed and the timer is switched off.
            this.Disposed += new EventHandler(DSGraphBuilderComponent_Disposed);
        }

        void DSGraphBuilderComponent_Disposed(object sender, EventArgs e)
        {
            this.GraphBuilder = null;
        }

        /// <summary>
        /// Same setup as the parameterless constructor, but the component first registers with the
        /// container, so disposing the container also disposes this component.
        /// </summary>
        public DSGraphBuilderComponent(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            this.Disposed += new EventHandler(DSGraphBuilderComponent_Disposed);
        }



        #region --- --- logical status --- ---

        /// <summary>
        /// Backing field that changes only through the GraphBuilder setter, which keeps
        /// subscriptions, disposal and the timer in step with it.
        /// </summary>
        private DSGraphBuilder m_mGraphBuilder = null;
        
        public event EventHandler GraphBuilderChanged;
        public virtual void OnGraphBuilderChanged(EventArgs e)
        {
            if (this.GraphBuilderChanged != null)
                this.GraphBuilderChanged(this, e);
        }

        public event EventHandler FilterStateChanged;
        public virtual void OnFilterStateChanged(EventArgs e)
        {
            if (this.FilterStateChanged != null)
                this.FilterStateChanged(this, e);
        }

        /// <summary>
        /// Verkapselt eine aktuelle DGraphBuilder-Instanz.
        /// </summary>
        [Category("Behavior")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public DSGraphBuilder GraphBuilder
        {
            [DebuggerStepThrough]
            get 
            { 
                return this.m_mGraphBuilder; 
            }
            private set
            {
                // Assigning the instance already held does nothing, so it is neither disposed nor
                // announced again.
                if (this.m_mGraphBuilder != value)
                {
                    if (this.m_mGraphBuilder != null)
                    {
                        // Handlers are detached before disposal, so anything the old builder
                        // raises while it is torn down no longer reaches this component.
                        this.m_mGraphBuilder.FilterStateChanged -= new EventHandler(m_mGraphBuilder_FilterStateChanged);
                        this.m_mGraphBuilder.DisposingGraph -= new EventHandler(m_mGraphBuilder_DisposingGraph);
                    }
                        
                    // The component owns the builder: replacing or clearing it disposes the
                    // previous instance, so a caller must not keep using a builder after it has
                    // been swapped out.
                    if (this.m_mGraphBuilder != null)
                        this.m_mGraphBuilder.Dispose();
                    
                    this.m_mGraphBuilder = value;

                    if (this.m_mGraphBuilder != null)
                    {
                        this.m_mGraphBuilder.FilterStateChanged += new EventHandler(m_mGraphBuilder_FilterStateChanged);
                        this.m_mGraphBuilder.DisposingGraph += new EventHandler(m_mGraphBuilder_DisposingGraph);
                    }
                    
                    this.OnGraphBuilderChanged(EventArgs.Empty);
                    // FilterStateChanged is raised on every swap too, because a new or absent
                    // builder changes the state that listeners display.
                    this.OnFilterStateChanged(EventArgs.Empty);
                    // Polling runs only while a builder exists; CurrentTime is not reset here, so
                    // after closing it keeps its last value because no further tick arrives.
                    this.updateStatusTimer.Enabled = (this.m_mGraphBuilder != null);
                }
            }
        }

        /// <summary>
        /// The builder's DisposingGraph and FilterStateChanged both map onto this component's
        /// FilterStateChanged, so listeners need only one subscription.
        /// </summary>
        void m_mGraphBuilder_DisposingGraph(object sender, EventArgs e)
        {
            this.OnFilterStateChanged(EventArgs.Empty);
        }

        void m_mGraphBuilder_FilterStateChanged(object sender, EventArgs e)
        {
            this.OnFilterStateChanged(EventArgs.Empty);
        }

        private decimal m_d64CurrentTime = 0;
        [Category("Status")]
        public decimal CurrentTime
        {
            [DebuggerStepThrough]
            get { return this.m_d64CurrentTime; }
            private set
            {
                // Raising only on a real change keeps CurrentTimeChanged quiet on ticks where the
                // time has not moved.
                if (this.m_d64CurrentTime != value)
                {
                    this.m_d64CurrentTime = value;
                    this.OnCurrentTimeChanged(EventArgs.Empty);
                }
            }
        }
        
        public event EventHandler CurrentTimeChanged;
        
        public virtual void OnCurrentTimeChanged(EventArgs e)
        {
            if (this.CurrentTimeChanged != null)
                this.CurrentTimeChanged(this, e);
        }

        #endregion --- --- logical status --- --- 



        #region --- --- design --- ---

        #region IContainer-support

        private IContainer components;

        #endregion IContainer-support



        #region --- --- IDispose-Pattern --- ---

        /// <summary>
        /// components holds the timer, so the timer is released here before the base class raises
        /// Disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion --- --- IDispose-Pattern --- ---



        #region --- --- direct components (behavior) --- ---
        
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread; no Interval is set, which leaves
        /// the default of 100 ms.
        /// </summary>
        private Timer updateStatusTimer;

        #endregion --- --- components (behavior) --- ---



        #region --- --- Component Designer generated code --- ---

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.updateStatusTimer = new System.Windows.Forms.Timer(this.components);
            this.updateStatusTimer.Tick += new System.EventHandler(this.updateStatusTimer_Tick);
        }
        #endregion --- --- Component Designer generated code --- ---
        
        #endregion ---  design  --- 

        private void updateStatusTimer_Tick(object sender, EventArgs e)
        {
            if (this.GraphBuilder != null)
            {
                // The filter state is refreshed before the time is copied, and the CurrentTime
                // setter drops values that have not changed.
                this.GraphBuilder.UpdateFilterState();
                this.CurrentTime = this.GraphBuilder.CurrentTime;
            }
            else
                this.CurrentTime = 0;
        }

        public void CloseGraphBuilder()
        {
            this.GraphBuilder = null;
        }
        
        public void CreateGraphBuilder()
        {
            // Any existing builder is disposed by the setter before the new graph takes its place.
            this.GraphBuilder = DSGraphBuilder.NewGraph();
        }
    }
}
